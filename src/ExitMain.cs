/*
 * Runs an exit-confirmation panel: Start routes clicks on both buttons to myclick, which either
 * quits or hides the panel and shows the button panel again.
 */
using UnityEngine;

public class ExitMain : MonoBehaviour
{
    public GameObject YesButton;
    public GameObject NoButton;
    public GameObject ExitPanel;
    public GameObject ButtonPanel;

    // Use this for initialization
    void Start ()
    {
        UIEventListener.Get(YesButton).onClick += myclick;
        UIEventListener.Get(NoButton).onClick += myclick;
    }

    public void myclick(GameObject btn)
    {
        // Buttons are matched by name, so if both share a name the Yes branch always wins.
        if (btn.gameObject.name == YesButton.name)
        {
            Application.Quit();
            ExitPanel.SetActive(false);
            ButtonPanel.SetActive(true);
        }
        else if (btn.gameObject.name == NoButton.name)
        {
            ExitPanel.SetActive(false);
            ButtonPanel.SetActive(true);
            // Only the No branch resets normal game speed.
            Time.timeScale = 1f;
        }

    }
    // Update is called once per frame
    void Update ()
    {
    }
}
