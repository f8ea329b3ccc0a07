/*
 * Moves an item pickup to the right at speed units per second once Movement is called, and when
 * the player touches it, plays the item sound, applies the item to the player and destroys itself.
 */
using UnityEngine;

public class ItemController : MonoBehaviour
{
    public ItemType itemType;
    public float speed;

    private Transform m_Transform;


    public bool checkMove;
    // Start is called before the first frame update
    void Start()
    {
        m_Transform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (checkMove)
        {
            m_Transform.Translate(Vector3.right * speed * Time.deltaTime);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            SoundManager.instance.SoundItem();
            PlayerController.instance.EatItem(itemType);
            Destroy(gameObject);
        }
    }

    public void Movement()
    {
        checkMove = true;
    }
}
