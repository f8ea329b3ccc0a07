/*
 * Shop entry that forwards purchases to ShopManager by item number and shows the remaining stock,
 * read from PlayerPrefs, for item numbers 3 to 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShop : MonoBehaviour
{
    public int numberItem;
    public int price;

    public Text textCount;
    // Start is called before the first frame update
    void Start()
    {
        SetTextCount();
    }

    public void Buying()
    {
        ShopManager.instance.BuyingItem(numberItem);
    }

    public void SetTextCount()
    {
        // Numbers outside 3 to 6 leave the label unchanged.
        switch (numberItem)
        {
            case 3:
                textCount.text = "Rest :" + PlayerPrefs.GetInt("Shield", 0);
                break;
            case 4:
                textCount.text = "Rest :" + PlayerPrefs.GetInt("Bullet", 0); ;
                break;
            case 5:
                textCount.text = "Rest :" + PlayerPrefs.GetInt("Life", 0); ;
                break;
            case 6:
                textCount.text = "Rest :" + PlayerPrefs.GetInt("HintBox", 0); ;
                break;
        }
    }
}
