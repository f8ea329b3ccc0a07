/*
 * A box that pays one coin per Player trigger hit and bounces its parent up and back. After
 * numberStar hits it hides imageStone and ignores any further hits. checkMove blocks new hits
 * until the bounce tween finishes, so each bounce counts once.
 */
using UnityEngine;
using DG.Tweening;

public class BoxCoinStone : MonoBehaviour
{
    public GameObject imageStone;
    public int numberStar;
    bool checkDone;
    bool checkMove;
    int countStar;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player" && !checkDone && !checkMove)
        {
            countStar++;
            // With numberStar 3, the third accepted hit sets checkDone; a numberStar of 0 or less
            // finishes on the first hit.
            if(countStar >= numberStar)
            {
                imageStone.SetActive(false);
                checkDone = true;
            }
            checkMove = true;
            InstanCoin();
            // The parent rises 0.15 over 0.2 seconds, then returns, because the second tween reads
            // the raised position and subtracts the same 0.15.
            transform.parent.DOMoveY(transform.parent.position.y + 0.15f, 0.2f).OnComplete(() =>
           {
               transform.parent.DOMoveY(transform.parent.position.y - 0.15f, 0.2f).OnComplete(() =>
              {
                  checkMove = false;
              });
           });
        }
    }

    void InstanCoin()
    {
        SoundManager.instance.SoundCoin();
        GamePlay.instance.AddCoin();
        GameObject coin = Instantiate(GameManager.instance.coinPrefab, new Vector3(transform.parent.position.x, transform.parent.position.y, -0.4f), Quaternion.identity);
        coin.transform.DOMoveY(coin.transform.position.y + 1f, 0.4f).OnComplete(() =>
        {
            coin.transform.DOMoveY(coin.transform.position.y - 0.5f, 0.4f).OnComplete(() =>
           {
               Destroy(coin);
           });
        });
    }
}
