/*
 * Bounces its parent 0.15 up and back when the Player enters the trigger, unless checkNoMove is
 * set; checkMoveDone ignores new hits until the second tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class BoxStone : MonoBehaviour
{
    public bool checkNoMove; 

    bool checkMoveDone;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && !checkMoveDone && !checkNoMove)
        {
            checkMoveDone = true;
            transform.parent.DOMoveY(transform.parent.position.y + 0.15f, 0.2f).OnComplete(() =>
            {
                transform.parent.DOMoveY(transform.parent.position.y - 0.15f, 0.2f).OnComplete(() =>
                {
                    checkMoveDone = false;
                });
            });
        }
    }
}
