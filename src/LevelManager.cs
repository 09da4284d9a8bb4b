using UnityEngine;

/// <summary>
/// The level-select menu hooks one shared click handler to every level and mission button.
/// </summary>
public class LevelManager : MonoBehaviour
{

    public GameObject Buttonlevel_1;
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
        // Every level button, 1 to 10, is wired here; the lock objects get no handler.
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


        // Level 3 mission buttons are registered a second time, so each click on them calls
        // myclick twice.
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

    }

    /// <summary>
    /// Shared handler for all buttons wired in Start; a button is identified by the GameObject it
    /// passes in.
    /// </summary>
    public void myclick(GameObject btn)
    {




    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
