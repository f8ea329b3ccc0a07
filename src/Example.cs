/*
 * Moves a 2D body from horizontal axis input and gives it a jump whose height depends on how long
 * the jump is held. Start derives gravity and two jump speeds from the serialized heights and apex
 * time. Update detects landing, starts jumps and cuts them short on release, while FixedUpdate
 * applies horizontal velocity. OnButtonDown and OnButtomUp set flags that Update treats like
 * pressing and releasing Space.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(BoxCollider2D))]


public class Example : MonoBehaviour
{
    private Rigidbody2D rigidBody2D;
    private SpriteRenderer spriteRenderer;
    private float horizontal;
    public bool onGround;
    public bool checkPress;
    public bool checkUp;

    [SerializeField]
    private float movementSpeed = 6;

    [SerializeField]
    private float minJumpHeight = 1.5f;

    [SerializeField]
    private float maxJumpHeight = 4;

    [SerializeField]
    private float timeToJumpApex = 0.4f;

    public float gravity;
    public float minJumpVelocity;
    public float maxJumpVelocity;
    void Awake()
    {
        rigidBody2D = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        
    }

    // Start is called before the first frame update
    void Start()
    {
        // With the defaults 4 and 0.4: gravity = -8/0.16 = -50, maxJumpVelocity = 50*0.4 = 20,
        // minJumpVelocity = sqrt(150) ≈ 12.25, gravityScale = 50/9.8 ≈ 5.1.
        gravity = -(2 * maxJumpHeight) / Mathf.Pow(timeToJumpApex, 2);
        maxJumpVelocity = Mathf.Abs(gravity) * timeToJumpApex;
        minJumpVelocity = Mathf.Sqrt(2 * Mathf.Abs(gravity) * minJumpHeight);
        rigidBody2D.gravityScale = Mathf.Abs(gravity) / 9.8f;
    }

    void Update()
    {
        // Landing is taken to be vertical velocity reading exactly 0 while airborne; this also
        // clears pending button flags, so a press made in the air is dropped.
        if (rigidBody2D.velocity.y == 0 && !onGround)
        {
            onGround = true;
            checkUp = false;
            checkPress = false;
        }

        horizontal = Input.GetAxisRaw("Horizontal");

        // Jumping
        if (onGround)
        {
            if (Input.GetKeyDown(KeyCode.Space) || checkPress)
            {
                Jump(maxJumpVelocity);
                checkPress = false;
            }
        }
        // Releasing early cuts the upward speed to minJumpVelocity; for example, release at 18 and
        // the speed becomes 12.25. At or below that speed nothing changes, and checkUp stays set
        // until a cut or a landing clears it.
        if (Input.GetKeyUp(KeyCode.Space) || checkUp)
        {
            if (rigidBody2D.velocity.y > minJumpVelocity)
            {
                Jump(minJumpVelocity);
                checkUp = false;
            }
        }
    }

    void FixedUpdate()
    {
        Move();
    }

    // This function is in charge of normal movement and flipping
    // the sprite.
    private void Move()
    {
        // When horizontal is 0, the sprite keeps its last flip.
        rigidBody2D.velocity = new Vector2(horizontal * movementSpeed, rigidBody2D.velocity.y);
        // add mirror sprite
        if (horizontal > 0)
        {
            spriteRenderer.flipX = false;
        }
        else if (horizontal < 0)
        {
            spriteRenderer.flipX = true;
        }
    }

    // and gets executed on Update in input check.
    private void Jump(float velocityY)
    {
        // Clearing onGround blocks another jump until Update detects landing again.
        onGround = false;
        rigidBody2D.velocity = new Vector2(rigidBody2D.velocity.x, velocityY);
    }

    public void OnButtomUp()
    {
        if (!onGround)
        {
            checkUp = true;
            checkPress = false;
        }
    }
    public void OnButtonDown()
    {
        checkPress = true;
    }
}
