/*
 * Drives an enemy with a circle collider and a blinking death. Walkers move by Movement and frogs
 * jump every 3 seconds from JumpFrog, while Update acts only while GamePlay is Playing or Revival.
 * checkDirMove tracks the facing: columns flip it together with curentForceFrog.x, and it sets
 * this object's own rotation. Die and DieFall set speed to 0, start AnimationDie to blink the
 * sprite, award score and stop frog jumps. Die also destroys the object after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController2 : MonoBehaviour
{
    private Transform m_Transform;
    private Rigidbody2D m_Rigidbody2D;
    private Animator anim;
    private CircleCollider2D box;
    private SpriteRenderer spriteRenderer;
    public StateEnemy stateEnemy;
    public SpeciesEnemy speciesEnemy;
    public int life;
    public float speed;
    public Vector2 forceFrog;
    public bool checkSpriteEnemy;

    GameObject objColumn;

    public float speedMovement;
    public Vector2 curentForceFrog ;
    bool checkForce;
    Coroutine corou;
    /// <summary>
    /// Facing sign, -1 or +1; it starts at -1, and +1 gets the flipped rotation.
    /// </summary>
    int checkDirMove;
    // Start is called before the first frame update
    void Start()
    {
        box = GetComponent<CircleCollider2D>();
        m_Transform = transform;
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Starts at -1 to match the unrotated facing.
        checkDirMove = -1;
        switch(speciesEnemy)
        {
            case SpeciesEnemy.Mushroom:
                speedMovement = -speed;
                break;
            case SpeciesEnemy.Snail:
                speedMovement = -speed;
                break;
            case SpeciesEnemy.Frog:
                speedMovement = 0;
                curentForceFrog = new Vector2(-forceFrog.x,forceFrog.y);
                corou = StartCoroutine(JumpFrog());
                break;
            case SpeciesEnemy.BossSpider:
                speedMovement = -speed;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(GamePlay.instance.gameState == GameState.Playing || GamePlay.instance.gameState == GameState.Revival)
        {
            switch(stateEnemy)
            {
                case StateEnemy.Movement:
                    switch(speciesEnemy)
                    {
                        case SpeciesEnemy.Mushroom:
                            Movement();
                            break;
                        case SpeciesEnemy.Snail:
                            Movement();
                            break;
                        case SpeciesEnemy.Frog:
                            break;
                        case SpeciesEnemy.BossSpider:
                            Movement();
                            break;
                    }
                break;
                case StateEnemy.Die:
                    break;
            }
        }
    }

    public void Movement()
    {
        // Uses speed rather than speedMovement. Translate moves in local space, so the rotation
        // set by the column handlers also decides the world direction. Die and DieFall stop it by
        // setting speed to 0.
        transform.Translate(new Vector3(-speed, 0, 0) * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision) {

        if(stateEnemy == StateEnemy.Movement)
        {
            // Here only "ColumnEnemy" triggers reverse the enemy, and never twice in a row from
            // the same object.
            if(collision.gameObject.tag == "ColumnEnemy")
            {
                if(objColumn != collision.gameObject)
                {
                    objColumn = collision.gameObject;
                    checkDirMove = -checkDirMove;
                    curentForceFrog.x = -curentForceFrog.x;
                    if(checkDirMove > 0)
                    {
                        m_Transform.localRotation = new Quaternion(0, 180, 0, 0);
                    }
                    else if(checkDirMove < 0)
                    {
                        m_Transform.localRotation = Quaternion.identity;
                    }
                }
            }
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(stateEnemy == StateEnemy.Movement)
        {
            // Solid "Column" collisions reverse the enemy without the repeat check, but record the
            // column for the trigger check.
            if(collision.gameObject.tag == "Column")
            {
                objColumn = collision.gameObject;
                curentForceFrog.x = -curentForceFrog.x;
                checkDirMove = -checkDirMove;
                if(checkDirMove > 0)
                {
                    m_Transform.localRotation = new Quaternion(0, 180, 0, 0);
                }
                else if(checkDirMove < 0)
                {
                    m_Transform.localRotation = Quaternion.identity;
                }
            }
            if(collision.gameObject.tag == "BoxStone" && stateEnemy != StateEnemy.Die)
            {
                // A BoxStone hit always launches the enemy toward positive x.
                DieFall(false);
            }
        }
        
    }


    /// <summary>
    /// Kills the enemy in place: sound, blinking, a trigger collider that is then disabled, and
    /// velocity and speed zeroed. A Frog also loses gravity and stops jumping, BossSpider adds 3000
    /// and calls WinBoss, and the others play EnemyIdle. Destruction after 1 s also ends the
    /// blinking coroutine.
    /// </summary>
    public void Die()
    {
        SoundManager.instance.SoundEnemyDie();
        StartCoroutine(AnimationDie());
        box.isTrigger = true;
        m_Rigidbody2D.velocity = Vector2.zero;
        speed = 0;
        box.enabled = false;
        // The kill's 100 counts before the boss's WinBoss saves the score and opens the win popup.
        GamePlay.instance.AddScore(100);
        switch(speciesEnemy)
        {
            case SpeciesEnemy.Frog:
                anim.Play("Idle02" );
                m_Rigidbody2D.gravityScale = 0;
                curentForceFrog = Vector2.zero;
                StopCoroutine(corou);
                break;
            case SpeciesEnemy.BossSpider:
                GamePlay.instance.AddScore(3000);
                GamePlay.instance.WinBoss();
                break;
            default:
                anim.Play("EnemyIdle");
                break;
        }
        Destroy(gameObject, 1);
        
    }

    /// <summary>
    /// Sets Fall, which Update and the contact handlers ignore, then launches the enemy at (-3,3)
    /// when checkLeft is true or (3,3) otherwise, with gravity scale 1. The box becomes a trigger,
    /// the tag is cleared and 100 points are added.
    /// </summary>
    public void DieFall(bool checkLeft)
    {
        Debug.Log("EnemyFall");
        SoundManager.instance.SoundEnemyDie();
        stateEnemy = StateEnemy.Fall;
        StartCoroutine(AnimationDie());
        box.isTrigger = true;
        gameObject.tag = "Untagged";
        speed = 0;
        curentForceFrog = Vector2.zero;
        GetComponent<Rigidbody2D>().gravityScale = 1;
        if(checkLeft == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-3,3);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(3,3);
        }
        switch (speciesEnemy)
        {
            case SpeciesEnemy.Frog:
                StopCoroutine(corou);
            break;
        }
        GamePlay.instance.AddScore(100);
    }

    /// <summary>
    /// Every 0.1 s, shows or hides the sprite from checkSpriteEnemy and then inverts the flag, so
    /// it alternates. Example: starting false, the sprite is hidden at 0.1 s and shown at 0.2 s. It
    /// runs until the object is destroyed or disabled.
    /// </summary>
    IEnumerator AnimationDie()
    {
        while (true)
        {
            
            yield return new WaitForSeconds(0.1f);
            spriteRenderer.enabled = checkSpriteEnemy;
            if (!checkSpriteEnemy)
            {
                checkSpriteEnemy = true;
            }
            else
            {
                checkSpriteEnemy = false;
            }
        }
    }

    public void DesTroyForce()
    {
        m_Rigidbody2D.velocity = Vector2.zero;
    }

    /// <summary>
    /// Every 3 s, plays Walk and applies curentForceFrog as an impulse; after death the force is
    /// zero.
    /// </summary>
    IEnumerator JumpFrog()
    {
        while(true){
            yield return new WaitForSeconds(3);
            anim.Play("Walk",0,0f);
            m_Rigidbody2D.AddForce(curentForceFrog, ForceMode2D.Impulse);
        }
    }

    IEnumerator CheckForce()
    {
        yield return new WaitForSeconds(3f);
        checkForce = false;
    }

    /// <summary>
    /// Each hit zeroes velocity and removes one life; Die runs on the hit that brings life to
    /// exactly 0.
    /// </summary>
    public void HitBoss()
    {
        DesTroyForce();
        life--;
        if(life == 0)
        {
            Die();
        }
    }
}
