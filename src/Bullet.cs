/*
 * A projectile that moves along its local x at 6 units per second. It ends in a pooled explosion
 * effect either 1.5 seconds after Start or when it hits something. SetUp turns it to face left,
 * and EndCoroutine stops the timeout coroutine on impact. Enemy hits kill or damage the enemy, and
 * hits on land, columns or stone boxes use the wall effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    float force = 6f;
    Coroutine cor;
    Transform m_Transform;
    Rigidbody2D rig;
    Vector2 rigid;

    public bool checkDirLeft;
    // Start is called before the first frame update
    void Start()
    {
        m_Transform = transform;
        rig = GetComponent<Rigidbody2D>();
        cor = StartCoroutine(DestroyBullet());
    }

    // Update is called once per frame
    void Update()
    {
        // Translate works in local space by default, so the Y flip from SetUp makes this same
        // positive step move the bullet left.
        m_Transform.Translate(new Vector3(force, 0f, 0f) * Time.deltaTime);
    }

    public void SetUp(bool checkLeft)
    {
        checkDirLeft = checkLeft;
        if (checkLeft)
        {
            transform.rotation = new Quaternion(0, 180, 0, 0);
        }
    }

    IEnumerator DestroyBullet()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject effect = PoolObject.instance.GetObject(SpeciesEffect.EffectBoom);
        // The boom effect faces opposite the bullet, while the wall effect in EndCoroutine uses
        // the bullet's own facing.
        if (checkDirLeft)
        {
            effect.transform.rotation = new Quaternion(0, 0, 0, 0);
        }
        else
        {
            effect.transform.rotation = new Quaternion(0, 180, 0, 0);
        }
        effect.transform.position = transform.position;
        effect.SetActive(true);
        Destroy(gameObject);
    }

    /// <summary>
    /// checkWall picks the wall effect and its facing; otherwise the same boom effect as the
    /// timeout is shown. Then the timeout is stopped and the bullet destroyed.
    /// </summary>
    public void EndCoroutine(bool checkWall)
    {
        GameObject effect;
        if (checkWall)
        {
            effect = PoolObject.instance.GetObject(SpeciesEffect.EffectBoomWall);
            if (checkDirLeft)
            {
                effect.transform.rotation = new Quaternion(0, 180, 0, 0);
            }
            else
            {
                effect.transform.rotation = new Quaternion(0, 0, 0, 0);
            }
        }
        else
        {
            effect = PoolObject.instance.GetObject(SpeciesEffect.EffectBoom);
            if (checkDirLeft)
            {
                effect.transform.rotation = new Quaternion(0, 0, 0, 0);
            }
            else
            {
                effect.transform.rotation = new Quaternion(0, 180, 0, 0);
            }
        }
        
        effect.transform.position = transform.position;
        effect.SetActive(true);
        StopCoroutine(cor);
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy" || collision.tag == "EnemyDie")
        {
            EndCoroutine(false);
            // Enemy and EnemyDie objects are expected to carry EnemyController2. A BossSpider
            // takes a hit instead of dying, and other enemies fall on the side given by the
            // bullet's direction.
            if (collision.gameObject.GetComponent<EnemyController2>().speciesEnemy == SpeciesEnemy.BossSpider)
            {
                collision.gameObject.GetComponent<EnemyController2>().HitBoss();
            }
            else
            if (checkDirLeft)
            {
                collision.gameObject.GetComponent<EnemyController2>().DieFall(true);
            }
            else
            {
                collision.gameObject.GetComponent<EnemyController2>().DieFall(false);
            }
        }

        if (collision.tag == "RoseEnemy")
        {
            EndCoroutine(false);
            collision.gameObject.GetComponent<EnemyRose>().Die();
        }

        if(collision.tag == "Land" || collision.tag == "Column" || collision.tag == "BoxStone")
        {
            EndCoroutine(true);
        }

        if(collision.tag == "Die")
        {
            EndCoroutine(false);
        }
    }
}
