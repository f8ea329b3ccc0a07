/*
 * A trigger zone that destroys anything entering it except objects tagged Player, Wood,
 * ColumnEnemy, BoxWood or Land.
 */
using UnityEngine;

public class BoxDie : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "Player":
            case "Wood":
            case "ColumnEnemy":
            case "BoxWood":
            case "Land":
                break;
            default:
                Destroy(collision.gameObject);
                break;
        }
    }
}
