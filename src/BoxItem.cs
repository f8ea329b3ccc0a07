/*
 * A box the Player hits through its trigger child. Item boxes spawn one random item prefab once,
 * while coin boxes pay a coin per hit until numberStar hits. Hint boxes start with their parent
 * and star sprites hidden when GameManager.checkHintBox is 0 or less, and are revealed on the
 * first hit. Each hit bounces the parent up and back, and checkMove ignores further hits until
 * that bounce ends.
 */
using UnityEngine;
using DG.Tweening;

public class BoxItem : MonoBehaviour
{
    public GameObject starIcon;
    public int numberStar;
    public bool checkItem;
    public bool checkHint;

    bool checkDone;

    bool checkMove;

    int countStar;

    private void Start()
    {
        // The renderers are hidden only here at start; the hit handler turns both back on.
        if(checkHint && GameManager.instance.checkHintBox <= 0)
        {
            GetComponentInParent<SpriteRenderer>().enabled = false;
            starIcon.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && !checkDone && !checkMove)
        {
            if (checkHint)
            {
                GetComponentInParent<SpriteRenderer>().enabled = true;
                starIcon.GetComponent<SpriteRenderer>().enabled = true;
            }
            checkMove = true;
            if (checkItem)
            {
                checkDone = true;
                starIcon.SetActive(false);
                // Random.Range with ints excludes the upper bound, so this yields 1, 2 or 3, and
                // InstanItem subtracts 1 to index itemPrefab entries 0 to 2.
                InstanItem(Random.Range(1, 4));
            }
            else
            {
                countStar++;
                if (countStar >= numberStar)
                {
                    checkDone = true;
                    starIcon.SetActive(false);
                }
                InstanCoin();
            }
            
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
        GameObject coin = Instantiate(GameManager.instance.coinPrefab, transform.parent.position, Quaternion.identity);
        coin.transform.DOMoveY(coin.transform.position.y + 1f, 0.4f).OnComplete(() =>
        {
            coin.transform.DOMoveY(coin.transform.position.y - 0.5f, 0.4f).OnComplete(() =>
           {
               Destroy(coin);
           });
        });
    }

    void InstanItem(int number)
    {
        SoundManager.instance.SoundCoin();
        GameObject item = Instantiate(GameManager.instance.itemPrefab[number - 1], transform.parent.position, Quaternion.identity);
        // The item rises 1.1 and then settles 0.2, ending 0.9 above the box; unlike coins, it is
        // not destroyed here.
        item.transform.DOMoveY(item.transform.position.y + 1.1f, 0.4f).OnComplete(() =>
        {
            item.transform.DOMoveY(item.transform.position.y - 0.2f, 0.4f).OnComplete(() =>
            {
            });
        });
    }
}
