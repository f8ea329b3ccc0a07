using UnityEngine;

/// <summary>
/// The player's items, death and revival, what its touches do, and its shot.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController instance;
    public StatePlayer statePlayer;
    public StateItemPlayer stateItemPlayer;
    public GameObject bullet;

    Transform m_Transform;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        m_Transform = transform;
    }

    public void EatItem(ItemType itemType)
    {
        switch (itemType)
        {
            case ItemType.Lives:
                stateItemPlayer = StateItemPlayer.Lives;
                break;
            case ItemType.Armor:
                stateItemPlayer = StateItemPlayer.Armor;
                break;
            case ItemType.Bullet:
                GamePlay.instance.checkAttack = true;
                break;
        }
    }

    public void Die(bool timeout)
    {
        // A dead player cannot die twice, so the revival popup opens once.
        if (statePlayer == StatePlayer.Die)
        {
            return;
        }
        // A shield or a spare life takes one hit for the player, but it cannot stop the clock.
        if (!timeout && (stateItemPlayer == StateItemPlayer.Armor || stateItemPlayer == StateItemPlayer.Lives))
        {
            stateItemPlayer = StateItemPlayer.Normal;
            return;
        }
        statePlayer = StatePlayer.Die;
        SoundManager.instance.PlayerDie();
        GamePlay.instance.gameState = GameState.Revival;
        UIManager.instance.OpenRevival(timeout);
    }

    public void Revival()
    {
        statePlayer = StatePlayer.Idle;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        CheckTouch(collision.gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        CheckTouch(collision.gameObject);
    }

    private void CheckTouch(GameObject other)
    {
        if (statePlayer == StatePlayer.Die)
        {
            return;
        }
        EnemyDie enemyDie = other.GetComponent<EnemyDie>();
        // The hit zone sits on top of its enemy, so touching it is a stomp.
        if (enemyDie != null)
        {
            // A stomp takes one of the boss's lives, as a bullet does.
            bool boss = enemyDie.speciesEnemy == SpeciesEnemy.BossSpider;
            EnemyController enemy = enemyDie.parent.GetComponent<EnemyController>();
            if (enemy != null)
            {
                if (boss)
                {
                    enemy.HitBoss();
                }
                else if (enemy.speciesEnemy == SpeciesEnemy.Snail && enemy.stateEnemy == StateEnemy.Movement)
                {
                    enemy.EnemySleep();
                }
                else if (enemy.stateEnemy == StateEnemy.Sleep)
                {
                    // The side the player stands on decides which way the shell is kicked.
                    enemy.MoveDestroy(m_Transform.position.x < enemyDie.parent.transform.position.x);
                }
                else
                {
                    enemy.Die();
                }
            }
            else if (boss)
            {
                enemyDie.parent.GetComponent<EnemyController2>().HitBoss();
            }
            else
            {
                enemyDie.parent.GetComponent<EnemyController2>().Die();
            }
            return;
        }
        switch (other.tag)
        {
            case "Win":
                // The flag lets the win run once, however often the flag is touched.
                if (!GamePlay.instance.checkWinFlag)
                {
                    GamePlay.instance.checkWinFlag = true;
                    GamePlay.instance.WinGame();
                }
                break;
            case "Enemy":
            case "RoseEnemy":
            case "EnemyDie":
            // The kill zone below the level.
            case "Die":
                Die(false);
                break;
        }
    }

    public void Attack()
    {
        if (GamePlay.instance.checkAttack)
        {
            GameObject shot = Instantiate(bullet, m_Transform.position, Quaternion.identity);
            // flipX is true while the player faces left, so the shot leaves the way it faces.
            shot.GetComponent<Bullet>().SetUp(GetComponent<SpriteRenderer>().flipX);
            SoundManager.instance.SoundBullet();
        }
    }
}
