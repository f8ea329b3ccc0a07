/*
 * On any 2D collision, calls Die(false) on a Player-tagged object, then destroys itself 0.01
 * seconds later.
 */
using UnityEngine;

public class Boom : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<PlayerController>().Die(false);
        }
        Destroy(gameObject, 0.01f);
    }
}
