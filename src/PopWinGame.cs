using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The win popup; it shows the stars earned and the score of the level just won.
/// </summary>
public class PopWinGame : MonoBehaviour
{
    public static PopWinGame instance;
    public GameObject[] star;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void SetUpStar()
    {
        int score = GamePlay.instance.score;
        LevelParameter levelParameter = GameManager.instance.levelParam[GameManager.instance.currentLevel - 1];
        // The same thresholds as Level.updateStar, so the level map later shows the same stars.
        if (score >= levelParameter.scoreStar3)
        {
            for (int i = 0; i < 3; i++)
            {
                star[i].SetActive(true);
            }
        }
        else if (score >= levelParameter.scoreStar2)
        {
            star[0].SetActive(true);
            star[1].SetActive(true);
        }
        else if (score >= levelParameter.scoreStar1)
        {
            star[0].SetActive(true);
        }
        UIManager.instance.textScoreWin.GetComponent<Text>().text = string.Empty + score;
    }
}
