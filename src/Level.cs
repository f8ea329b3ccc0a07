/*
 * Level-select button: on start it labels itself with its number, decides from PlayerPrefs whether
 * it is unlocked, and shows stars or a boss icon from GameManager's level table. A level with a
 * saved high score is unlocked with stars, the level equal to HighLevel is unlocked without stars,
 * and others are locked. Play stores the level as current and loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    public int level;
    public GameObject imageLock;
    public GameObject imageUnlock;
    public GameObject starLock;
    public GameObject iconBoss;
    public GameObject[] star;
    public Text text_Level;

    public bool stateUnlock;

    private int score;
    // Start is called before the first frame update
    void Start()
    {
        text_Level.text = "" + level;
        CheckUnlock();
        CheckBoss();
    }

    public void updateStar()
    {
        starLock.SetActive(true);
        // Stars follow the best score against three thresholds: with scoreStar2 1000 and
        // scoreStar3 2000, a score of 1500 lights two stars.
        if (score >= GameManager.instance.levelParam[level - 1].scoreStar3)
        {
            for (int i = 0; i < 3; i++)
            {
                star[i].SetActive(true);
            }
        }
        else if (score >= GameManager.instance.levelParam[level - 1].scoreStar2)
        {
            star[0].SetActive(true);
            star[1].SetActive(true);
        }
        else if (score >= GameManager.instance.levelParam[level - 1].scoreStar1)
        {
            star[0].SetActive(true);
        }
    }

    public void CheckUnlock()
    {
        score = PlayerPrefs.GetInt("HighScoreLevel_" + level, 0);
        if (score > 0)
        {

            stateUnlock = true;
            imageLock.SetActive(false);
            imageUnlock.SetActive(true);
            updateStar();

            GetComponent<Button>().interactable = true;

        }
        else
        {
            // HighLevel marks the next playable level, which has no saved score yet.
            if (level == PlayerPrefs.GetInt("HighLevel", 1))
            {

                stateUnlock = true;
                imageLock.SetActive(false);
                imageUnlock.SetActive(true);
                starLock.SetActive(false);
                GetComponent<Button>().interactable = true;
            }
            else
            {
                GetComponent<Button>().interactable = false;
                imageLock.SetActive(true);
                imageUnlock.SetActive(false);
            }
        }
    }

    public void CheckBoss()
    {
        if (GameManager.instance.levelParam[level - 1].checkBoss)
        {
            iconBoss.SetActive(true);
            text_Level.gameObject.SetActive(false);

            
        }
    }

    public void Play()
    {
        GameManager.instance.currentLevel = level;
        Application.LoadLevel("GamePlay");
    }
}
