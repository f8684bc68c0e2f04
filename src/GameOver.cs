/*
 * Shows the level result from the PlayerPrefs string GameOver, either LevelCompleted or Failed. A
 * completed level can raise UnlockedLevel and enables Next only below level 10. Escape and every
 * button show the loading screen, call an AdsLoader hook and then load a scene; restart reloads
 * the played level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public GameObject loading;

    public GameObject next;

    public GameObject restart;

    public GameObject menu;

    public GameObject level_Completed;

    public GameObject level_Failed;

    public AudioSource source;

    public AudioClip clip;

    private int unlockpref;
    private int levelpref;


    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        unlockpref = PlayerPrefs.GetInt("UnlockedLevel");
        levelpref = PlayerPrefs.GetInt("Level");

        if (PlayerPrefs.GetString("GameOver") == "LevelCompleted")//complete
        {
            level_Completed.SetActive(true);
            // A level unlocks only when the level just played is the highest unlocked one.
            // Example: UnlockedLevel 3 with Level 3 becomes 4, but Level 2 leaves it at 3.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);

            }
            level_Completed.SetActive(true);

            // levelpref is read before the increment, so finishing level 10 disables Next.
            if (levelpref < 10)
            {
                next.GetComponent<Button>().interactable = true;
                next.GetComponent<bubbleEffect>().enabled = true;

            }
            else
            {
                next.GetComponent<Button>().interactable = false;
                next.GetComponent<bubbleEffect>().enabled = false;
            }
        }
        if (PlayerPrefs.GetString("GameOver") == "Failed")//failed
        {
            level_Failed.SetActive(true);
            restart.GetComponent<bubbleEffect>().enabled = true;
            level_Failed.SetActive(true);
        }

    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            loading.SetActive(true);

            AdsLoader.instance.GameOverHome_Ads();
            LoadingManager.instance.LoadLevel("Level Selection");

        }
    }

    public void MenuFun()
    {
            loading.SetActive(true);

            AdsLoader.instance.GameOverHome_Ads();
            LoadingManager.instance.LoadLevel("Level Selection");

        
    }

    /// <summary>
    /// Next goes back to the selection scene rather than straight into the following level.
    /// </summary>
    public void Next()
    {
            loading.SetActive(true);

            AdsLoader.instance.GameOverNext_Ads();
            LoadingManager.instance.LoadLevel("Level Selection");

    }

    public void GORestartFun()
    {
          // Time scale is reset in case gameplay left it paused.
          Time.timeScale = 1;
        

        AdsLoader.instance.GameOverRestart_Ads();

        loading.SetActive(true);
        // Example: a stored Level of 4 reloads the scene named Level4.
        LoadingManager.instance.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));

       }
}
