/*
 * Runs the level-select screen. Start wires the ten level buttons and twenty mission buttons to
 * myclick and shows a lock over each level from 2 to 10 that the LeveltoUnlock pref has not yet
 * reached. myclick checks that pref before acting on a level button: it opens a mission panel for
 * levels 1 to 4 and starts levels 5 to 10 directly. StartLevel stores the chosen number in the
 * LevelNumber pref and loads scene 1, which GameplayUIController reads back as its level before it
 * later raises LeveltoUnlock.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{

    public GameObject Buttonlevel_1;
    /// <summary>
    /// Each of levels 1 to 4 has a mission panel with five mission buttons, and all five start the
    /// same level.
    /// </summary>
    public GameObject MissionPanel_L1;
    public GameObject Button_L1M1;
    public GameObject Button_L1M2;
    public GameObject Button_L1M3;
    public GameObject Button_L1M4;
    public GameObject Button_L1M5;

    public GameObject Buttonlevel_2;
    public GameObject MissionPanel_L2;
    public GameObject Button_L2M1;
    public GameObject Button_L2M2;
    public GameObject Button_L2M3;
    public GameObject Button_L2M4;
    public GameObject Button_L2M5;

    public GameObject Buttonlevel_3;
    public GameObject MissionPanel_L3;
    public GameObject Button_L3M1;
    public GameObject Button_L3M2;
    public GameObject Button_L3M3;
    public GameObject Button_L3M4;
    public GameObject Button_L3M5;

    public GameObject Buttonlevel_4;
    public GameObject MissionPanel_L4;
    public GameObject Button_L4M1;
    public GameObject Button_L4M2;
    public GameObject Button_L4M3;
    public GameObject Button_L4M4;
    public GameObject Button_L4M5;

    public GameObject Buttonlevel_5;

    public GameObject Buttonlevel_6;

    public GameObject Buttonlevel_7;

    public GameObject Buttonlevel_8;

    public GameObject Buttonlevel_9;

    public GameObject Buttonlevel_10;


    /// <summary>
    /// Lock overlays for levels 2 to 10; level 1 has none.
    /// </summary>
    public GameObject Locklevel_2;

    public GameObject Locklevel_3;

    public GameObject Locklevel_4;

    public GameObject Locklevel_5;

    public GameObject Locklevel_6;

    public GameObject Locklevel_7;

    public GameObject Locklevel_8;

    public GameObject Locklevel_9;

    public GameObject Locklevel_10;


    // Use this for initialization
    void Start()
    {
        // All buttons share myclick, which tells them apart by name, so each needs a unique
        // GameObject name.
        UIEventListener.Get(Buttonlevel_1).onClick += myclick;
        UIEventListener.Get(Buttonlevel_2).onClick += myclick;
        UIEventListener.Get(Buttonlevel_3).onClick += myclick;
        UIEventListener.Get(Buttonlevel_4).onClick += myclick;
        UIEventListener.Get(Buttonlevel_5).onClick += myclick;
        UIEventListener.Get(Buttonlevel_6).onClick += myclick;
        UIEventListener.Get(Buttonlevel_7).onClick += myclick;
        UIEventListener.Get(Buttonlevel_8).onClick += myclick;
        UIEventListener.Get(Buttonlevel_9).onClick += myclick;
        UIEventListener.Get(Buttonlevel_10).onClick += myclick;

        UIEventListener.Get(Button_L1M1).onClick += myclick;
        UIEventListener.Get(Button_L1M2).onClick += myclick;
        UIEventListener.Get(Button_L1M3).onClick += myclick;
        UIEventListener.Get(Button_L1M4).onClick += myclick;
        UIEventListener.Get(Button_L1M5).onClick += myclick;


        UIEventListener.Get(Button_L2M1).onClick += myclick;
        UIEventListener.Get(Button_L2M2).onClick += myclick;
        UIEventListener.Get(Button_L2M3).onClick += myclick;
        UIEventListener.Get(Button_L2M4).onClick += myclick;
        UIEventListener.Get(Button_L2M5).onClick += myclick;

        UIEventListener.Get(Button_L3M1).onClick += myclick;
        UIEventListener.Get(Button_L3M2).onClick += myclick;
        UIEventListener.Get(Button_L3M3).onClick += myclick;
        UIEventListener.Get(Button_L3M4).onClick += myclick;
        UIEventListener.Get(Button_L3M5).onClick += myclick;


        UIEventListener.Get(Button_L4M1).onClick += myclick;
        UIEventListener.Get(Button_L4M2).onClick += myclick;
        UIEventListener.Get(Button_L4M3).onClick += myclick;
        UIEventListener.Get(Button_L4M4).onClick += myclick;
        UIEventListener.Get(Button_L4M5).onClick += myclick;

        // A first run has no unlock progress yet, so only level 1 is open. Each lock shows until
        // gameplay unlocks its level.
        if (PlayerPrefs.GetInt("LeveltoUnlock") == 0)
        {
            PlayerPrefs.SetInt("LeveltoUnlock", 1);
        }
        // With LeveltoUnlock at 4, for example, locks 2-4 hide and locks 5-10 show.
        Locklevel_2.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 2);
        Locklevel_3.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 3);
        Locklevel_4.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 4);
        Locklevel_5.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 5);
        Locklevel_6.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 6);
        Locklevel_7.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 7);
        Locklevel_8.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 8);
        Locklevel_9.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 9);
        Locklevel_10.SetActive(PlayerPrefs.GetInt("LeveltoUnlock") < 10);

    }

    public void myclick(GameObject btn)
    {
        // A locked level's button does nothing. Levels 1-4 open their mission panel, and each
        // mission button starts its level; levels 5-10 start at once.
        int unlocked = PlayerPrefs.GetInt("LeveltoUnlock");

        // Level 1 is checked against no unlock value, so its panel always opens.
        if (btn.gameObject.name == Buttonlevel_1.name)
        {
            MissionPanel_L1.SetActive(true);
        }
        else if (btn.gameObject.name == Buttonlevel_2.name && unlocked >= 2)
        {
            MissionPanel_L2.SetActive(true);
        }
        else if (btn.gameObject.name == Buttonlevel_3.name && unlocked >= 3)
        {
            MissionPanel_L3.SetActive(true);
        }
        else if (btn.gameObject.name == Buttonlevel_4.name && unlocked >= 4)
        {
            MissionPanel_L4.SetActive(true);
        }
        else if (btn.gameObject.name == Buttonlevel_5.name && unlocked >= 5)
        {
            StartLevel(5);
        }
        else if (btn.gameObject.name == Buttonlevel_6.name && unlocked >= 6)
        {
            StartLevel(6);
        }
        else if (btn.gameObject.name == Buttonlevel_7.name && unlocked >= 7)
        {
            StartLevel(7);
        }
        else if (btn.gameObject.name == Buttonlevel_8.name && unlocked >= 8)
        {
            StartLevel(8);
        }
        else if (btn.gameObject.name == Buttonlevel_9.name && unlocked >= 9)
        {
            StartLevel(9);
        }
        else if (btn.gameObject.name == Buttonlevel_10.name && unlocked >= 10)
        {
            StartLevel(10);
        }
        else if (btn.gameObject.name == Button_L1M1.name || btn.gameObject.name == Button_L1M2.name || btn.gameObject.name == Button_L1M3.name || btn.gameObject.name == Button_L1M4.name || btn.gameObject.name == Button_L1M5.name)
        {
            StartLevel(1);
        }
        else if (btn.gameObject.name == Button_L2M1.name || btn.gameObject.name == Button_L2M2.name || btn.gameObject.name == Button_L2M3.name || btn.gameObject.name == Button_L2M4.name || btn.gameObject.name == Button_L2M5.name)
        {
            StartLevel(2);
        }
        else if (btn.gameObject.name == Button_L3M1.name || btn.gameObject.name == Button_L3M2.name || btn.gameObject.name == Button_L3M3.name || btn.gameObject.name == Button_L3M4.name || btn.gameObject.name == Button_L3M5.name)
        {
            StartLevel(3);
        }
        else if (btn.gameObject.name == Button_L4M1.name || btn.gameObject.name == Button_L4M2.name || btn.gameObject.name == Button_L4M3.name || btn.gameObject.name == Button_L4M4.name || btn.gameObject.name == Button_L4M5.name)
        {
            StartLevel(4);
        }
    }

    /// <summary>
    /// Stores the chosen level for the gameplay scene, then loads it.
    /// </summary>
    void StartLevel(int level)
    {
        PlayerPrefs.SetInt("LevelNumber", level);
        Application.LoadLevel(1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
