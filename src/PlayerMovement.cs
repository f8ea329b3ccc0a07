using UnityEngine;

/// <summary>
/// Moves the player from the on-screen buttons: walking, jumping, and the walk to the win target.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class PlayerMovement : MonoBehaviour
{
    private Rigidbody2D rigidBody2D;
    private SpriteRenderer spriteRenderer;
    public Animator animator;
    private float horizontal;
    public bool onGround;
    public bool checkWin;

    [SerializeField]
    private float movementSpeed = 6;

    [SerializeField]
    private float jumpVelocity = 12;

    void Awake()
    {
        rigidBody2D = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        // After the win the tween in GamePlay.WinGame moves the player, so the buttons stop here.
        if (GamePlay.instance.gameState == GameState.Playing && !checkWin)
        {
            rigidBody2D.velocity = new Vector2(horizontal * movementSpeed, rigidBody2D.velocity.y);
            // flipX also tells PlayerController.Attack which way to shoot.
            if (horizontal > 0)
            {
                spriteRenderer.flipX = false;
            }
            else if (horizontal < 0)
            {
                spriteRenderer.flipX = true;
            }
        }
    }

    public void MoveLeft()
    {
        if (!checkWin)
        {
            horizontal = -1;
        }
    }

    public void MoveRight()
    {
        if (!checkWin)
        {
            horizontal = 1;
        }
    }

    /// <summary>
    /// Lifting the finger from either move button stops the walk.
    /// </summary>
    public void ResetHorizontal()
    {
        horizontal = 0;
    }

    public void Jump()
    {
        if (onGround && !checkWin && GamePlay.instance.gameState == GameState.Playing)
        {
            onGround = false;
            rigidBody2D.velocity = new Vector2(rigidBody2D.velocity.x, jumpVelocity);
            SoundManager.instance.PlayerJump();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only touching "Land" gives back the jump.
        if (collision.gameObject.tag == "Land")
        {
            onGround = true;
        }
    }

    public void MoveWin()
    {
        checkWin = true;
        horizontal = 0;
        animator.Play("Move");
    }

    public void IdleAnimation()
    {
        animator.Play("Idle");
    }
}
