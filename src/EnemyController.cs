/*
 * Drives a ground enemy whose behaviour depends on speciesEnemy and stateEnemy. Start gives
 * walkers a signed horizontal speed and frogs a repeating jump impulse, and Update moves the enemy
 * only while GamePlay reports Playing or Revival. Column contacts flip the sign of both
 * speedMovement and curentForceFrog.x and turn enemy_Transform to match. A snail can be stopped
 * with EnemySleep and then kicked with MoveDestroy. After the kick it slides in the Die state and
 * its tag becomes "EnemyDie", so other moving enemies that touch it call DieFall. Die and DieFall
 * stop motion, play a sound, add score and end a frog's jump coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    private Transform m_Transform;
    /// <summary>
    /// Last column that reversed this enemy; the trigger handler ignores repeat entries from the
    /// same object.
    /// </summary>
    private GameObject objColumn;
    private Rigidbody2D m_Rigidbody2D;
    public StateEnemy stateEnemy;
    public SpeciesEnemy speciesEnemy;
    public int life;
    public float speed;
    public float speedSnailDie;
    public Vector2 forceFrog;
    public GameObject wallLeft;
    public GameObject wallRight;
    public Transform enemy_Transform;
    public Animator enemyAnim;
    public bool checkSnailSleep;
    public BoxCollider2D box;

    /// <summary>
    /// Signed horizontal speed in units per second used by Movement; its sign is the walking
    /// direction, and each column reversal flips it.
    /// </summary>
    float speedMovement;
    /// <summary>
    /// Slide speed of a kicked snail; Start leaves it at 0 for the other species.
    /// </summary>
    float curentSpeedSnailDie;
    /// <summary>
    /// Handle to the EndSleep coroutine, kept so MoveDestroy can cancel the wake-up.
    /// </summary>
    Coroutine coroutine;

    /// <summary>
    /// Frog jump impulse; Start negates forceFrog.x and column contacts negate it again, so its x
    /// sign follows the facing.
    /// </summary>
    Vector2 curentForceFrog;
    bool checkForce;

    /// <summary>
    /// Handle to the JumpFrog loop, which Die and DieFall stop for frogs.
    /// </summary>
    Coroutine corou;
    // Start is called before the first frame update
    void Start()
    {
        box = GetComponent<BoxCollider2D>();
        m_Transform = transform;
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        // Example: with speed 2, a walker starts at speedMovement -2. A Frog with forceFrog (3,5)
        // gets speedMovement 0 and curentForceFrog (-3,5), so all its motion comes from impulses.
        switch(speciesEnemy)
        {
            case SpeciesEnemy.Mushroom:
                speedMovement = -speed;
                curentSpeedSnailDie = 0;
                break;
            case SpeciesEnemy.Snail:
                speedMovement = -speed;
                curentSpeedSnailDie = speedSnailDie;
                break;
            case SpeciesEnemy.Frog:
                speedMovement = 0;
                curentSpeedSnailDie = 0;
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
        // Enemies freeze in any game state other than Playing or Revival.
        if(GamePlay.instance.gameState == GameState.Playing || GamePlay.instance.gameState == GameState.Revival)
        {
            // Frogs aren't translated here; they move only by JumpFrog impulses. Sleep and Fall
            // have no case, so the enemy holds still or just follows physics.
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
                    if(speciesEnemy == SpeciesEnemy.Snail)
                    {
                        // A kicked snail keeps sliding at curentSpeedSnailDie, whose sign the
                        // layer-8 column bounces flip.
                        transform.Translate(new Vector3(curentSpeedSnailDie,0,0) * Time.deltaTime);
                    }
                    break;
            }
        }
    }

    public void Movement()
    {
        // Translate with no Space argument moves along this object's local x axis, and scaling by
        // frame time makes speedMovement a per-second speed.
        transform.Translate(new Vector3(speedMovement, 0, 0) * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision) {

        switch (stateEnemy)
        {
            case StateEnemy.Movement:
                if(collision.tag == "Column")
                {
                    // A column entered again with no other column in between doesn't reverse the
                    // enemy a second time.
                    if(objColumn != collision.gameObject)
                    {
                        objColumn = collision.gameObject;
                        speedMovement = -speedMovement;
                        curentForceFrog.x = -curentForceFrog.x;
                        // For a given species only one of the two values is nonzero: walkers have
                        // a zero curentForceFrog and frogs have a zero speedMovement, so the test
                        // reads whichever is in use. Example: a mushroom at -2 hits a column, goes
                        // to +2 and gets the flipped rotation.
                        if(speedMovement > 0 || curentForceFrog.x > 0)
                        {
                            enemy_Transform.localRotation = new Quaternion(0, 180, 0, 0);
                        }
                        else if(speedMovement < 0 || curentForceFrog.x < 0)
                        {
                            enemy_Transform.localRotation = Quaternion.identity;
                        }
                    }
                }
                // Touching a kicked snail, which carries the EnemyDie tag, knocks this enemy out.
                if(collision.tag == "EnemyDie" && stateEnemy != StateEnemy.Die)
                {
                   DieFall();
                }
            break;
            case StateEnemy.Sleep:
                break;
            case StateEnemy.Die:
                if(speciesEnemy == SpeciesEnemy.Snail)
                {
                    // Water makes the sliding snail fall with gravity scale 2 and turns its box
                    // collider back on.
                    if(collision.tag == "Water")
                    {
                        GetComponent<Rigidbody2D>().gravityScale = 2;
                        box.enabled = true;
                    }
                    // Only columns on layer 8 bounce the slide; the speed sign and the facing flip
                    // together.
                    if(collision.tag == "Column" && collision.gameObject.layer == 8)
                    {
                        curentSpeedSnailDie = -curentSpeedSnailDie;
                        if(curentSpeedSnailDie > 0)
                        {
                            enemy_Transform.localRotation = new Quaternion(0, 180, 0, 0);
                        }
                        else
                        {
                            enemy_Transform.localRotation = Quaternion.identity;
                        }
                    }
                    
                }
                break;
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Same reversal as the trigger handler but without the objColumn check; it still records
        // the column, so a following trigger from that column is ignored.
        if(stateEnemy == StateEnemy.Movement)
        {
            if(collision.gameObject.tag == "Column")
            {
                objColumn = collision.gameObject;
                speedMovement = -speedMovement;
                curentForceFrog.x = -curentForceFrog.x;
                if(speedMovement > 0 || curentForceFrog.x > 0)
                {
                    enemy_Transform.localRotation = new Quaternion(0, 180, 0, 0);
                }
                else if(speedMovement < 0 || curentForceFrog.x < 0)
                {
                    enemy_Transform.localRotation = Quaternion.identity;
                }
            }
            // Landing on or being hit by a BoxStone knocks the enemy out.
            if(collision.gameObject.tag == "BoxStone" && stateEnemy != StateEnemy.Die)
            {
                DieFall();
            }
        }
        
    }


    /// <summary>
    /// Kills the enemy in place: the box becomes a trigger and is then disabled, velocity and both
    /// motion values are zeroed, and 100 points are added. BossSpider adds 3000 more and calls
    /// WinBoss. stateEnemy is left unchanged, and the object is destroyed one second later.
    /// </summary>
    public void Die()
    {
        box.isTrigger = true;
        m_Rigidbody2D.velocity = Vector2.zero;
        SoundManager.instance.SoundEnemyDie();
        speedMovement = 0;
        curentForceFrog = Vector2.zero;    
        box.enabled = false;
        GamePlay.instance.AddScore(100);
        switch (speciesEnemy)
        {
            case SpeciesEnemy.Mushroom:
                enemyAnim.Play("Die01",0,0f);
                break;
            case SpeciesEnemy.Snail:
            break;
            case SpeciesEnemy.Frog:
                enemyAnim.Play("Die",0,0f);
                m_Rigidbody2D.gravityScale = 0;
                curentForceFrog = Vector2.zero ;
                GetComponent<CapsuleCollider2D>().enabled = false;
                // Ends the periodic jumps; curentForceFrog has already been zeroed.
                StopCoroutine(corou);
                break;
            case SpeciesEnemy.BossSpider:
                enemyAnim.Play("Die",0,0f);
                GamePlay.instance.AddScore(3000);
                GamePlay.instance.WinBoss();
                break;

        }
        Destroy(gameObject, 1);
        
    }

    /// <summary>
    /// Sets Fall, which Update and both contact handlers ignore, so from here the enemy only
    /// follows physics. Its box becomes a trigger, gravity scale is set to 1 and it is launched at
    /// (3,3), toward positive x. The tag is cleared and 100 points are added.
    /// </summary>
    public void DieFall()
    {
        box.isTrigger = true;
        SoundManager.instance.SoundEnemyDie();
        gameObject.tag = "Untagged";
        Debug.Log("EnemyFall");
         stateEnemy = StateEnemy.Fall;
        switch (speciesEnemy)
        {
            case SpeciesEnemy.Mushroom:
                enemyAnim.Play("Die01",0,0f);
            break;
            case SpeciesEnemy.Snail:
            break;
            case SpeciesEnemy.Frog:
                enemyAnim.Play("Die",0,0f);
                GetComponent<CapsuleCollider2D>().enabled = false;
                StopCoroutine(corou);
            break;
        }
        
        speedMovement = 0;
        curentForceFrog = Vector2.zero ;  
        GamePlay.instance.AddScore(100);
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<Rigidbody2D>().velocity = new Vector2(3,3);
    }

    /// <summary>
    /// Zeroes the rigidbody velocity only; gravity and later impulses still act.
    /// </summary>
    public void DesTroyForce()
    {
        m_Rigidbody2D.velocity = Vector2.zero;
    }

    /// <summary>
    /// Puts a snail to sleep: the signed walking speed is saved into speed, overwriting the
    /// inspector value, and speedMovement becomes 0. Both walls are activated and EndSleep is
    /// started. Example: a snail walking at +2 stores 2, and EndSleep restores it, so it resumes in
    /// the same direction.
    /// </summary>
    public void EnemySleep()
    {
        checkSnailSleep = true;
        enemyAnim.Play("Cover",0,0f);
        stateEnemy = StateEnemy.Sleep;
        speed = speedMovement;
        speedMovement = 0;
        wallLeft.SetActive(true);
        wallRight.SetActive(true);
        coroutine = StartCoroutine(EndSleep());
    }

    /// <summary>
    /// Kicks the enemy into the Die state unless it is already there. It zeroes velocity, hides
    /// both walls, enables the box as a trigger, moves the object to layer 0, adds 100 points and
    /// cancels the pending wake-up.
    /// </summary>
    public void MoveDestroy(bool checkWallLeft)
    {
        if(stateEnemy != StateEnemy.Die)
        {
            DesTroyForce();
            wallRight.SetActive(false);
            wallLeft.SetActive(false);
            box.enabled = true;
            box.isTrigger = true;
            gameObject.tag = "Untagged";
            stateEnemy = StateEnemy.Die;
            gameObject.layer = 0;
            GamePlay.instance.AddScore(100);
            // Example with speedSnailDie 8: true keeps +8 and gives enemy_Transform the flipped
            // rotation, while false turns the speed to -8 and leaves the rotation.
            if(checkWallLeft == true)
            {
                enemy_Transform.localRotation = new Quaternion(0, 180, 0, 0);
            }
            else
            {
                curentSpeedSnailDie = -curentSpeedSnailDie;
            }
            StopCoroutine(coroutine);
            // The tag becomes EnemyDie only after 0.05 s, so until then other enemies' trigger
            // checks don't treat this snail as a killer.
            StartCoroutine(SetTagSnail());
        }
    }

    IEnumerator SetTagSnail()
    {
        yield return new WaitForSeconds(0.05f);
        this.gameObject.tag = "EnemyDie";
    }

    public void CheckDestroy()
    {
        // Destroys the enemy once its x is more than 10 units from the main camera's x on either
        // side. Example: camera at 20, enemy at 9 gives 11, so it is destroyed.
        if(Mathf.Abs(m_Transform.position.x - GamePlay.instance.mainCamera.transform.position.x) > 10)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// After 3 seconds, wakes the enemy only if it is still in Sleep. It restores speedMovement
    /// from the saved speed, re-enables the box and hides the walls. It also clears objColumn, so
    /// the next column can reverse it even if it is the same one as before.
    /// </summary>
    IEnumerator EndSleep()
    {

        yield return new WaitForSeconds(3);
        if(stateEnemy == StateEnemy.Sleep)
        {
            enemyAnim.Play("Move",0,0f);
            stateEnemy = StateEnemy.Movement;
            box.enabled = true;
            wallLeft.SetActive(false);
            wallRight.SetActive(false);
            speedMovement = speed;
            checkSnailSleep = false;
            objColumn = null;
        }
    }

    /// <summary>
    /// Applies one impulse on demand, the same step that JumpFrog repeats.
    /// </summary>
    public void Jump()
    {
        enemyAnim.Play("Move",0,0f);
        m_Rigidbody2D.AddForce(curentForceFrog, ForceMode2D.Impulse);
    }

    /// <summary>
    /// Runs outside Update, so the game-state check there doesn't pause it. It waits 3 s before
    /// each jump, including the first.
    /// </summary>
    IEnumerator JumpFrog()
    {
        while(true){
            yield return new WaitForSeconds(3);
            enemyAnim.Play("Move",0,0f);
            m_Rigidbody2D.AddForce(curentForceFrog, ForceMode2D.Impulse);
        }
    }

    IEnumerator CheckForce()
    {
        yield return new WaitForSeconds(3f);
        checkForce = false;
    }

    /// <summary>
    /// Each hit zeroes velocity and takes one life, and Die runs on the hit that brings life to
    /// exactly 0. Example: life 3 dies on the third hit.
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
