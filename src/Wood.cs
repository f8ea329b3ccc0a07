/*
 * Moving platform that translates itself each frame by its current speeds and moves a touching
 * Player by the same step. UpDown pieces start falling at once when loop is set, or otherwise wait
 * until a Player lands; LeftRight pieces move sideways from the start. A BoxWood trigger reverses
 * both speeds, and leaving a Die trigger sends a looping piece to y = 6 or puts a non-looping
 * piece back at its start, at rest.
 */
using UnityEngine;

public class Wood : MonoBehaviour
{
    Transform m_Transform ;
    public WoodType woodType;
    public bool loop;
    public bool startleft;
    public float speedX;
    public float speedY;
    Vector3 posStart;
    Vector3 posTop;
    float curentSpeedX;
    float curentSpeedY;
    void Start()
    {
        m_Transform = transform;
        posStart = m_Transform.position;
        // Looping pieces respawn here: the start x and z, with y set to 6.
        posTop = new Vector3(m_Transform.position.x, 6, m_Transform.position.z);
        switch (woodType)
        {
            case WoodType.UpDown:
            curentSpeedX = 0;
            if(loop){
                curentSpeedY = -speedY;
            }
            break;
            case WoodType.LeftRight:
            // Zeroes the speedY field itself, not only the current vertical speed.
            speedY = 0;
            if(startleft){
                curentSpeedX = -speedX;
            }else{
                curentSpeedX = speedX;
            }
            break;
            
        }
    }

   
    void Update()
    {
        Movement();
    }
    void Movement(){
        // Speeds are in units per second, scaled by deltaTime, and Translate moves along the
        // object's own axes.
        m_Transform.Translate(new Vector3(curentSpeedX, curentSpeedY, 0) * Time.deltaTime);
    }
    private void OnTriggerExit2D(Collider2D collision) {
        
        if(collision.tag == "Die"){
            if(loop){
                m_Transform.position = posTop;
            }
            else{
                curentSpeedY = 0;
                m_Transform.position = posStart;
            }            
        }
    }
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.tag == "BoxWood"){
            curentSpeedX = - curentSpeedX;
            curentSpeedY = -curentSpeedY;
        }
    }
    /// <summary>
    /// A non-looping UpDown piece starts falling at speedY once a Player hits it; for example,
    /// speedY 2 gives curentSpeedY -2.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {

       
        if(collision.gameObject.tag == "Player"){
             if(woodType == WoodType.UpDown && !loop){
            curentSpeedY = -speedY;
        }
        }

    }
    /// <summary>
    /// Moves the Player by the platform's own step on each contact, so it rides along.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision) {
        if(collision.gameObject.tag == "Player"){
            collision.gameObject.transform.Translate(new Vector3(curentSpeedX, curentSpeedY, 0) * Time.deltaTime);
        }
    }
}
