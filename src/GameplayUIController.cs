/*
 * Runs the in-game HUD and menus for a gameplay scene. Start freezes time, shows the level's
 * mission text and wires each button to MyClick or MyPress; the mission panel's OK button sets the
 * game running. Each frame, Update refreshes the enemy counters, the music, the zoom slider and
 * the Escape quit window, and re-reads LevelNumber from PlayerPrefs. Time.timeScale is the shared
 * pause state: gameplay buttons act only at 1, and the pause, quit, fail and level-up panels set
 * it to 0. LevelFail and LevelUP open their panel after a delay, and the level-up buttons raise
 * the LevelNumber and LeveltoUnlock prefs that the level-select screen reads.
 */
using System;
using UnityEngine;

public class GameplayUIController : MonoBehaviour
{
    //Enemy Left
    int EnemiesLeft;

    //TheMusicController
    private AudioSource BackgroundMusic;

    //UiButton
    public GameObject ShootButton;
    public GameObject ZoomButton;
    public GameObject PauseButton;

    public GameObject ChangeWeaponButton;


    public GameObject GameManager;
    /// <summary>
    /// Cached from GameManager in Start; Next_LevelUP sets its Next_Level flag.
    /// </summary>
    playerPositionHoldar _GameManagerScript;

    //UISlider
    public UISlider ScrollValue;

    //ForZoomSlider
    public GameObject ZoomSlider;

    ///Stage_Complete_Panel_Text
    public bool LevelFailbool;
    public bool LevelUpBool;

    //GunHanddle
    GunHanddle gunHanddle;


    FPSController FPSmotor;
    public GameObject PlayerObj;



    ///Gun
    public Gun[] Guns;
    public bool Fire;

    //LevelFailPanelText
    public UILabel _levelfailAlert;

   //MissionPanel
    public GameObject MissionPanel;
    public UILabel MissionLabel;
    public GameObject OkButton;



    //PanelOptions

    //PausePanel
    public GameObject PausePanel;
    public GameObject Home_pause;
    public GameObject Resume_pause;
    public GameObject replay_pause;

    //Level_UP
    public GameObject levelUpPanel;
    public GameObject Home_LevelUP;
    public GameObject Next_LevelUP;
    public GameObject Replay_LevelUP;

    //Levelfail
    public GameObject levelFailPanel;
    public GameObject Home_LevelFail;
    public GameObject Retry_LevelFail;

    //LoadingScreen

    AsyncOperation AsyOp;
    public GameObject LoadingPanel;

    public GameObject As_ActionCamera;

    /// <summary>
    /// Read from PlayerPrefs in Start and again every frame. Next_LevelUP relies on it still
    /// holding the finished level when it compares unlock progress.
    /// </summary>
    public int LevelNumber;




    //RainEffect
    public GameObject Raineffect;

    int TotalEnemies;
    int RemainingEnemies;

    public UILabel _TotalEnemies;
    public UILabel _RemianingEnemies;

    /// <summary>
    /// False until the first Update counts the enemy-tagged objects, so TotalEnemies is the count
    /// at that first frame and is never taken again.
    /// </summary>
    bool totalEnemiesCounted;

    //QuitGameWindow
    public GameObject QuitWindow;
    public GameObject YesButton;
    public GameObject NoButton;

    public GameObject CounterPanel;

    public GameObject Game1Button;
    public GameObject Game2Button;


    void Start()
    {

        _GameManagerScript = GameManager.GetComponent<playerPositionHoldar>();

        BackgroundMusic = gameObject.GetComponent<AudioSource>();

        // Must be read before MissionsCallMethod, which picks the mission text from it.
        LevelNumber = PlayerPrefs.GetInt("LevelNumber");

        // The gameplay buttons act only at scale 1, so they stay inert until the mission panel's
        // OK button restores the time scale.
        Time.timeScale = 0;
        MissionsCallMethod();

        // The shoot button uses onPress so that MyPress gets the press state. Every other button
        // goes through MyClick, which tells buttons apart by GameObject name, so each wired button
        // needs a distinct name.
        UIEventListener.Get(ShootButton).onPress += MyPress;
        UIEventListener.Get(ZoomButton).onClick+= MyClick;
        UIEventListener.Get(ChangeWeaponButton).onClick += MyClick;
        UIEventListener.Get(PauseButton).onClick += MyClick;

        FPSmotor = PlayerObj.GetComponent<FPSController>();
       
        gunHanddle = PlayerObj.GetComponent<GunHanddle>();

        ScrollValue.value = 0;

       

        //PausePanel
        
        UIEventListener.Get(Resume_pause).onClick += MyClick;
        UIEventListener.Get(replay_pause).onClick += MyClick;
        UIEventListener.Get(Home_pause).onClick += MyClick;
        //LevelFail
        UIEventListener.Get(Retry_LevelFail).onClick += MyClick;
        UIEventListener.Get(Home_LevelFail).onClick += MyClick;
        //QuitGame
        UIEventListener.Get(YesButton).onClick += MyClick;
        UIEventListener.Get(NoButton).onClick += MyClick;

        //LevelUp
        UIEventListener.Get(Next_LevelUP).onClick += MyClick;
        UIEventListener.Get(Replay_LevelUP).onClick += MyClick;
        UIEventListener.Get(Home_LevelUP).onClick += MyClick;

        //ExternalLinks
        UIEventListener.Get(Game1Button).onClick+= MyClick;
        UIEventListener.Get(Game2Button).onClick+= MyClick;
        UIEventListener.Get(OkButton).onClick += MyClick;

        // A nonzero DontRepeate flag is used once: it is cleared and unlock progress is reset to
        // level 1.
        if (PlayerPrefs.GetInt("DontRepeate")!=0)
        {
            PlayerPrefs.SetInt("DontRepeate", 0);
     
            PlayerPrefs.SetInt("LeveltoUnlock", 1);
        }

        // Levels 5 and above switch the rain effect on; lower levels leave it as the scene has it.
        if(LevelNumber>=5)
        {
            Raineffect.SetActive(true);
        }

    }

    /// <summary>
    /// Shows the loading panel and starts loading scene index 1 in the background, keeping the
    /// handle in AsyOp. Both replay buttons use it.
    /// </summary>
    public void Loadlevel()
    {
        LoadingPanel.SetActive(true);
        AsyOp =Application.LoadLevelAsync(1);

    }

    public void LeftEnemy()
    {
        EnemiesLeft += 1;
    }

    void Update()
    {
       

        if(totalEnemiesCounted==false)
        {
            totalEnemiesCounted = true;
            TotalEnemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
        }

        RemainingEnemies  =  GameObject.FindGameObjectsWithTag("Enemy").Length;

    
        // Concatenating with "" turns the int into its text.
        _TotalEnemies.text = "" + TotalEnemies;
        _RemianingEnemies.text = "" + EnemiesLeft;

        // The enemy counter panel shows only while time runs, so it is hidden behind each pausing
        // panel.
        if (Time.timeScale > 0)
        {

            CounterPanel.SetActive(true);
         

        }
        else
        {
            CounterPanel.SetActive(false);
        }


        // Music plays only while "Music" and "Sound" are 0 and time runs; it stops when "Music" is 1, when
        // paused, or when "Sound" is 1.
        if (PlayerPrefs.GetInt("Music") == 0 && Time.timeScale > 0 && PlayerPrefs.GetInt("Sound") == 0)
        {
            if (BackgroundMusic.isPlaying == false)
            {
                BackgroundMusic.Play();

            }
        }
        else if (PlayerPrefs.GetInt("Music") == 1 || Time.timeScale <= 0 || PlayerPrefs.GetInt("Sound") == 1)
        {
            if (BackgroundMusic.isPlaying == true)
            {
                BackgroundMusic.Stop();
            }
        }

        // Re-reading every frame keeps the field in step with the pref, for example after
        // Next_LevelUP raises it.
        LevelNumber = PlayerPrefs.GetInt("LevelNumber");

        







           //foe the Zoom Slider For Gun
        int Index = (int)(ScrollValue.value * 10);

        // Index truncates value times ten: 0.45 gives 4, and 0.8 gives 8, which is clamped to 6.
        if(Index>6)
        {
            Index = 6;
        }


        // Every gun writes to the same slider in turn, so the last gun whose test matches decides
        // its state for the frame. && binds tighter than ||, so the second test reads as (not
        // zooming and active) or paused, and any paused frame hides the slider and zeroes the
        // scroll value.
        for (int i = 0; i < Guns.Length; i++)
        {
            Guns[i].IndexZoom = Index;

            if (Guns[i].Zooming == true&&Time.timeScale==1)
            {
                ZoomSlider.SetActive(true);

            }
            if (Guns[i].Zooming == false && Guns[i].Active == true || Time.timeScale == 0)
            {
                ZoomSlider.SetActive(false);
                ScrollValue.value = 0;
            }

         
            
        }

    
            // Escape acts only while time runs. It opens the quit window, pauses the game, calls
            // AdsScript's interstitial, and hides the gameplay controls, which NoButton brings
            // back.
            if(Input.GetKeyDown(KeyCode.Escape)&&Time.timeScale!=0)
            {
                QuitWindow.SetActive(true);
            if(Time.timeScale!=0)
            {
                Time.timeScale = 0;
                AdsScript.AdsScriptIns._ADInterstitialShow();
            }
               

                ShootButton.SetActive(false);
                ChangeWeaponButton.SetActive(false);
                ZoomButton.SetActive(false);
                ZoomSlider.SetActive(false);
                PauseButton.SetActive(false);
                As_ActionCamera.SetActive(false);
            }


    }

    /// <summary>
    /// Compares the clicked object's name with each known button in order, and the first match
    /// wins. Zoom, weapon change and pause are matched only at time scale 1, so they do nothing
    /// while a pausing panel is up.
    /// </summary>
    public void MyClick(GameObject btn)
    {
        if(btn.gameObject.name==ZoomButton.name && Time.timeScale == 1)
        {
            gunHanddle.Zoom();
        }
       else if (btn.gameObject.name == ChangeWeaponButton.name&& Time.timeScale == 1)
        {
            gunHanddle.SwitchGun();
        }
        else if (btn.gameObject.name == PauseButton.name&&Time.timeScale == 1)
        {
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
            }
            // Pausing hides the same set of controls that Resume_pause shows again.
            PausePanel.SetActive(true);
            ShootButton.SetActive(false);
            ZoomButton.SetActive(false);
            ZoomSlider.SetActive(false);
            PauseButton.SetActive(false);
            ChangeWeaponButton.SetActive(false);
            As_ActionCamera.SetActive(false);
            AdsScript.AdsScriptIns._ADInterstitialShow();

        }
        else if (btn.gameObject.name == Resume_pause.name)
        {
            // Resume also shows the zoom slider, and Update re-decides it from the guns' zoom
            // state on the next frame.
            Time.timeScale = 1;
            PausePanel.SetActive(false);
            ShootButton.SetActive(true);
            ZoomButton.SetActive(true);
            ZoomSlider.SetActive(true);
            PauseButton.SetActive(true);
            ChangeWeaponButton.SetActive(true);
            As_ActionCamera.SetActive(true);

        }
        else if (btn.gameObject.name == Home_pause.name)
        {
            // Returns to scene 0 with MainMenuePanleActive set to 1 and calls AdsScript's
            // _ADUnityShow; the statements after LoadLevel still run in this call.
            Application.LoadLevel(0);
            PlayerPrefs.SetInt("MainMenuePanleActive", 1);
            AdsScript.AdsScriptIns._ADUnityShow();
        }
        else if (btn.gameObject.name == replay_pause.name)
        {
            // Replay goes through Loadlevel and leaves LevelNumber as it is, so the same level
            // restarts.
            Loadlevel();
            PausePanel.SetActive(false);
        }
        else if (btn.gameObject.name == Retry_LevelFail.name)
        {
            Loadlevel();
            levelFailPanel.SetActive(false);
        }
        else if (btn.gameObject.name == Home_LevelFail.name)
        {
            PlayerPrefs.SetInt("MainMenuePanleActive", 1);
            Application.LoadLevel(0);
            AdsScript.AdsScriptIns._ADUnityShow();

        }
        else if (btn.gameObject.name == Replay_LevelUP.name)
        {
            Loadlevel();
            levelUpPanel.SetActive(false);
        }
        else if (btn.gameObject.name == Home_LevelUP.name)
        {
            Application.LoadLevel(0);
            // Home still records progress: with LevelNumber 3 and LeveltoUnlock 3, the unlock
            // value becomes 4, and a value already past the level stays as it is.
            if(PlayerPrefs.GetInt("LeveltoUnlock")<=LevelNumber)
            {
                PlayerPrefs.SetInt("LeveltoUnlock", PlayerPrefs.GetInt("LeveltoUnlock") + 1);
            }
            AdsScript.AdsScriptIns._ADUnityShow();
        }
        else if (btn.gameObject.name == Next_LevelUP.name)
        {
            PlayerPrefs.SetInt("MainMenuePanleActive", 0);
            // The pref is raised before the check, but the check reads the field, which still
            // holds the finished level until the next Update. For example, finishing level 3 with
            // LeveltoUnlock 3 stores LevelNumber 4 and LeveltoUnlock 4.
            PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);

            if (PlayerPrefs.GetInt("LeveltoUnlock") <= LevelNumber)
            {
                PlayerPrefs.SetInt("LeveltoUnlock", PlayerPrefs.GetInt("LeveltoUnlock") + 1);
            }
                
            // Reloads scene 1, which reads the new LevelNumber; the lines after this call still
            // run on the current objects.
            Application.LoadLevel(1);
            levelUpPanel.SetActive(false);

            _GameManagerScript.Next_Level = true;

          

        }
        else if (btn.gameObject.name == OkButton.name )
        {
            // Leaves the frozen start set up by Start: time goes back to 1 and the action camera
            // hidden by MissionsCallMethod returns.
            if (Time.timeScale <= 0)
            {
                Time.timeScale = 1;

            }
            MissionPanel.SetActive(false);
            As_ActionCamera.SetActive(true);

        }
        else if (btn.gameObject.name == YesButton.name)
        {
            QuitWindow.SetActive(false);
            // Time.timeScale is global and lasts across scene loads, so it is set back to 1 before
            // returning to scene 0.
            Time.timeScale = 1;
            Application.LoadLevel(0);

        }
        else if (btn.gameObject.name == NoButton.name)
        {
            // Undoes what the Escape handler did: controls back, window closed, time running.
            ShootButton.SetActive(true);
            ChangeWeaponButton.SetActive(true);
            ZoomButton.SetActive(true);
            ZoomSlider.SetActive(true);
            PauseButton.SetActive(true);
            As_ActionCamera.SetActive(true);
            QuitWindow.SetActive(false);
            Time.timeScale = 1;
        }
        else if (btn.gameObject.name == Game1Button.name)
        {
            // Opens an external page through Application.OpenURL.
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.EvneLio.rangerforcesimulator3d");

        }

        else if (btn.gameObject.name == Game2Button.name)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.evnelio.AA2016");

        }

    }

    /// <summary>
    /// Called with true on press and false on release. Only a press while time runs at scale 1
    /// calls Shoot once and sets Fire.
    /// </summary>
    public void MyPress(GameObject btn,bool IsPressed)
    {
        if(IsPressed==true&&Time.timeScale==1)
        {
           
            if (btn.gameObject.name == ShootButton.name)
            {
              
                gunHanddle.Shoot();
                Fire = true;

            }

        }

    }

    /// <summary>
    /// Marks the round as failed and, unless a level-up was already reported, opens the fail panel
    /// three seconds later. Invoke counts scaled time, so the delay stalls while the game is
    /// paused, and it looks the method up by name, so renaming LevelFailPanelActive would stop it
    /// from being found.
    /// </summary>
    public void LevelFail()
    {
        Debug.Log("Fail Method Is Called");
        LevelFailbool = true;
        if (LevelUpBool == false)
        {
            Invoke("LevelFailPanelActive",3);
        }
        else
        {
            return;
        }

    }

    /// <summary>
    /// Freezes time, fills the fail alert for the current level, swaps the gameplay controls for
    /// the fail panel, and calls AdsScript's interstitial.
    /// </summary>
    public void LevelFailPanelActive()
    {
        Time.timeScale = 0;

        // In each of cases 1-10 a SenderName of "Civilian" takes priority: it shows the civilian
        // message and resets the pref to "NonCivi", so the next failure is not blamed on it.
        // Otherwise the level's own message shows, and levels outside 1-10 leave the label text
        // unchanged.
        switch (LevelNumber)
        {

            case 1:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "Wild Lion Killed Innocent Civilian.Be Careful Next Time";
                }
                break;


            case 2:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "Wild Lion Killed Innocent Civilian.Be Careful Next Time";
                }
                break;


            case 3:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "You Are Acountable For The Death Of Foreign Tourists";
                }
                break;

            case 4:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "City Is In Lions Control You Failed To Kill Them";
                }
                break;

            case 5:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "Be careful Wild Lion Killed Civilian";
                }
                break;
            case 6:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "City Is In Lions Control You Failed To Kill Them";
                }
                break;
            case 7:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "You Failed:Rhinoceros Killed The Passengers";
                }
                break;
            case 8:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "Crocodile Killed Civilian, Don't Let Him Do This Next Time";
                }
                break;
            case 9:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "Oh No! Wild Rhinoceros Killed Civilian";
                }
                break;
            case 10:
                if (PlayerPrefs.GetString("SenderName") == "Civilian")
                {
                    PlayerPrefs.SetString("SenderName", "NonCivi");
                    _levelfailAlert.text = "You Killed Innocent Civilian, Don't Do That Again";
                }
                else
                {
                    _levelfailAlert.text = "What Was That? Lions Spread Out In The City";
                }
                break;



            default:


                break;
        }




        levelFailPanel.SetActive(true);
        ShootButton.SetActive(false);
        ZoomButton.SetActive(false);
        ZoomSlider.SetActive(false);
        PauseButton.SetActive(false);
       
        As_ActionCamera.SetActive(false);
        ChangeWeaponButton.SetActive(false);

        AdsScript.AdsScriptIns._ADInterstitialShow();

    }


    /// <summary>
    /// Mirrors LevelFail: it records the win and, unless a failure was already reported, opens the
    /// level-up panel after three seconds of scaled time, calling LevelUPPanelActive by name.
    /// </summary>
    public void LevelUP()
    {
        Debug.Log("This Code is Working");
        LevelUpBool = true;
        if (LevelFailbool == false)
        {
            Invoke("LevelUPPanelActive", 3);
        }

        else
        {
            return;
        }
    }

    /// <summary>
    /// Freezes time and replaces the gameplay controls with the level-up panel. Unlock progress is
    /// recorded later by the Next or Home buttons, not here.
    /// </summary>
    public void LevelUPPanelActive()
    {
        Time.timeScale = 0;
        ShootButton.SetActive(false);
        ZoomButton.SetActive(false);
        ZoomSlider.SetActive(false);
        PauseButton.SetActive(false);
      
        levelUpPanel.SetActive(true);
        As_ActionCamera.SetActive(false);
        ChangeWeaponButton.SetActive(false);
        AdsScript.AdsScriptIns._ADUnityShow();
    }



    /// <summary>
    /// Opens the mission panel, hides the action camera until OK is pressed, and sets the briefing
    /// text from LevelNumber. Level 11 has its own text, and any other value outside 1-11 leaves
    /// the label as it was.
    /// </summary>
    public void MissionsCallMethod()
    {
        MissionPanel.SetActive(true);
        As_ActionCamera.SetActive(false);
        switch (LevelNumber)
        {
            case 1:
              
                   MissionLabel.text = "Save Mr. Smith And His Friend Jhonsen From Wild Lions Attack";
                    

                break;
            case 2:

                MissionLabel.text = "Wild Lions Are On The Run, Protect Passengers From Their Attack";

                break;
            case 3:

               
                    MissionLabel.text = "Save Foreign Tourists From Crocodile Atttack";
               


                break;
            case 4:

                
                    MissionLabel.text = "Wild Lions Are Out Of Control, Don't Let Them Kill Innocent Passengers";

             
                break;
            case 5:

              
                    MissionLabel.text = "Shoot Angry Lions Before They Tear Apart Civilians In Parking";

                break;
            case 6:

              
                    MissionLabel.text = "Civilians are In City Park.Don't Let Them Become Prey of Wild Lions";

                break;
            case 7:

                
                    MissionLabel.text = "Shoot Wild Rhinoceros Before They Kill City Passengers";

                break;
            case 8:

                 
                    MissionLabel.text = "Families Are Enjoying Lake Side. Save Them From Crocodile Attack";
               

                break;
            case 9:

                 
                    MissionLabel.text = "Civilian are Enjoying In Park Save Them From Wild Rhinoceros";
               

                break;
            case 10:

                
                   MissionLabel.text = "Lions Just Escaped From Zoo. Kill them Before They Spread Out In City";

                break;

            case 11:

                MissionLabel.text = "Comming Soon";

                break;
            default:
               


                break;
        }

    }

}
