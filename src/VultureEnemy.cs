/*
 * Moves an enemy 10 units left over 6 seconds and back over 6 seconds in an endless DOTween loop,
 * turning it at each end, and spawns the boom prefab at posBoom every 4.5 seconds starting at
 * once.
 */
using DG.Tweening;
using UnityEngine;

public class VultureEnemy : MonoBehaviour
{
    Transform m_Transform ;
    public GameObject boom; 
    public Animator animator;
    public Transform posBoom;
    float startX;
    void Start()
    {
        m_Transform = transform;
        // The starting x fixes the patrol range, so the enemy always runs between startX and
        // startX - 10.
        startX = m_Transform.position.x;
        MovementVulture();
        InvokeRepeating("InstanBoom", 0, 4.5f);
    }
    void MovementVulture(){
        m_Transform.rotation = Quaternion.identity;
        m_Transform.DOMoveX(startX-10, 6).OnComplete(()=>{
            m_Transform.rotation = new Quaternion(0, 180, 0, 0);
            m_Transform.DOMoveX(startX, 6).OnComplete(()=>{
             MovementVulture();   
            });
        });
    }  
    void InstanBoom(){
       Instantiate(boom, posBoom.position, Quaternion.identity);

    }
    
}
