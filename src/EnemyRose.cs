/*
 * Moves a floating enemy vertically with DOTween, choosing the pattern once in Start from
 * speciesEnemy. Rose rises and sinks by 1 unit every 8 seconds through InvokeRepeating. Spider,
 * Bee and Ghost loop by restarting their pair of tweens from the final completion callback. Die
 * disables the collider, kills the tweens and destroys the object after 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class EnemyRose : MonoBehaviour
{
    Transform m_Transform;
    Animator rose_Animation;
    SpriteRenderer sprite;
    bool checkSpriteEnemy;
    public SpeciesEnemy speciesEnemy;
    /// <summary>
    /// World y at Start; the Bee swings around it.
    /// </summary>
    float startY;
    // Start is called before the first frame update
    void Start()
    {
        rose_Animation = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        m_Transform = transform;
        startY = m_Transform.position.y;
        switch (speciesEnemy)
        {
            case SpeciesEnemy.Rose:
                InvokeRepeating("MovementRose", 0, 8);
                break;
            case SpeciesEnemy.Spider:
                MovementSpider();
                break;
            case SpeciesEnemy.Bee:
                MovementBee();
                break;
            case SpeciesEnemy.Ghost:
                MovementGhost();
                break;
        }
    }

    /// <summary>
    /// Moves up 1 over 2.5 s, then down 1 from wherever it ended over 3.5 s. That makes a 6 s cycle
    /// followed by 2 s at rest before the next invoke.
    /// </summary>
    void MovementRose()
    {
        m_Transform.DOMoveY(m_Transform.position.y + 1, 2.5f).OnComplete(() => {
            m_Transform.DOMoveY(m_Transform.position.y - 1, 3.5f);
        });
    }

    /// <summary>
    /// Spider moves between absolute world y -2 and 3, each leg taking 2.5 s, whatever its starting
    /// height.
    /// </summary>
    void MovementSpider()
    {
        m_Transform.DOMoveY(-2, 2.5f).OnComplete(() => {
            m_Transform.DOMoveY(3, 2.5f).OnComplete(() => {
                MovementSpider();
            });
        });
    }

    /// <summary>
    /// After the first rise of 1 unit, each leg covers 2 units between startY-1 and startY+1,
    /// rising in 2.5 s and falling in 5 s.
    /// </summary>
    void MovementBee()
    {
        m_Transform.DOMoveY(startY + 1, 2.5f).OnComplete( () => {
            m_Transform.DOMoveY(startY - 1, 5).OnComplete( () => {
                MovementBee();
            });
        });
    }

    void MovementGhost()
    {
        // Ghost moves between absolute world y 3 and -6, each leg taking 2.5 s.
        m_Transform.DOMoveY(3, 2.5f).OnComplete(() => {
            m_Transform.DOMoveY(-6, 2.5f).OnComplete(() => {
                MovementGhost();
            });
        });
    }

    public void Die()
    {
        GetComponent<CircleCollider2D>().enabled = false;
        switch(speciesEnemy)
        {
            case SpeciesEnemy.Rose:
                rose_Animation.Play("Idle");
                break;
            case SpeciesEnemy.Spider:
                break;
            case SpeciesEnemy.Bee:
                break;
            case SpeciesEnemy.Ghost:
                break;
        }
        // The tweens stop first, so no completion callback starts a move on the destroyed object.
        m_Transform.DOKill();
        Destroy(gameObject, 0.2f);
    }


    IEnumerator AnimationDie()
    {
        while (true)
        {
            
            yield return new WaitForSeconds(0.1f);
            sprite.enabled = checkSpriteEnemy;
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
}
