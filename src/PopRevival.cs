using UnityEngine;

/// <summary>
/// The revival popup; it tells the player whether time ran out or they were killed.
/// </summary>
public class PopRevival : MonoBehaviour
{
    public static PopRevival instance;
    public GameObject noticeTimeOut, noticeDie;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void SetTextNotice(bool timeout)
    {
        // Exactly one of the two notices shows.
        noticeTimeOut.SetActive(timeout);
        noticeDie.SetActive(!timeout);
    }
}
