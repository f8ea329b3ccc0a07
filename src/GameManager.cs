/*
 * Keeps one GameManager alive across scene loads: the first instance persists, and any later one
 * destroys itself in Awake. Start reads the saved HintBox value. Replay and Next both load
 * SceneTest, and SelectLevel loads SelectLevel.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public GameObject coinPrefab;
    public List<GameObject> itemPrefab;
    public int currentLevel;
    public List<LevelParameter> levelParam;

    public int checkHintBox;
    private void Awake() {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        // Falls back to 0 when nothing has been saved under HintBox.
        checkHintBox = PlayerPrefs.GetInt("HintBox",0); 
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void Replay()
    {
        Application.LoadLevel("SceneTest");
    }

    public void Next()
    {
        Application.LoadLevel("SceneTest");
    }

    public void SelectLevel()
    {
        Application.LoadLevel("SelectLevel");
    }
}
