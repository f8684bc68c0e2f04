/*
 * Runs a level-selection screen that shows one level preview at a time, keeps the main camera
 * gliding behind the selected target, and steps activeObjectIdx with left and right buttons.
 * Progress comes from the PlayerPrefs key UnlockedLevel, which Awake forces to at least 1 before
 * Start uses it to choose the first index. Choosing a level at or below that number stores it and
 * loads its scene; a higher level slides a lock notice in and out. Three flags track the rate-us,
 * shop and free-cash overlays, and Escape either closes the matching overlay or returns to the
 * main menu.
 */
using TMPro;
using ToastPlugin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarChange : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awoken instance.
    /// </summary>
    public static CarChange instance;
    public Text objectiveText;
    public Text missionNum;

    public Text number;
    public TextMeshProUGUI earning;
    /// <summary>
    /// Indexed by activeObjectIdx: one objective text per selectable level.
    /// </summary>
    public string[] messages;

    public GameObject rightButton;
    public GameObject unlockit;
    public GameObject leftButton;
    public GameObject loading;
    public GameObject nextbtn;
    public GameObject rateUs;
    public GameObject lockImage;
    public GameObject freeCashPanel;
    public GameObject shopPanel;


    /// <summary>
    /// Each entry's parent object is the level preview that gets shown, and the entry itself is the
    /// point the camera aims at.
    /// </summary>
    public Transform[] cameraTargets;

    /// <summary>
    /// isShop, isFreeCash and isRateUS record which overlay is open, and together they decide what
    /// Escape does in Update.
    /// </summary>
    bool isShop = false;
    bool isFreeCash = false;

    
    [Header("Sounds Effects")]
    public AudioClip click;


    private Camera mainCamera;  
    private bool isLocked;                    
    private int unlockLevelNum;
  
    private AudioSource source;
    private int activeObjectIdx;
    public Vector3 cameraOffset;

    bool isRateUS = false;

    private void Awake()
    {
        instance = this;
        // GetInt returns 0 for a missing key, so the first run stores 1 and level 1 can always be
        // selected.
        if (PlayerPrefs.GetInt("UnlockedLevel")==0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            unlockLevelNum= PlayerPrefs.GetInt("UnlockedLevel");
        }

        // ShowRateUsPanel acts as a one-shot flag: it is cleared after whichever branch runs, so
        // the prompt is considered once each time the flag is set.
        if(PlayerPrefs.GetInt("ShowRateUsPanel", 0)==1)
        {
            if(PlayerPrefs.GetInt("RateUs",0)== 0)//not rated on play store yet
            {
                Invoke("RateUsPanelShow", 0.5f);
                isRateUS = true;
            }
            else if(PlayerPrefs.GetInt("RateUs", 0) == 1&& unlockLevelNum%2==0)//even level and rated on play store then apper every two level
            {
                Invoke("RateUsPanelShow", 0.5f);
                isRateUS = true;
            }
            PlayerPrefs.SetInt("ShowRateUsPanel", 0);
        }

        PlayerPrefs.SetInt("Vehicle1", 1);

    }

    void Start()
    {
        foreach(Transform t in cameraTargets)
            t.transform.parent.gameObject.SetActive(false);

        AudioListener.volume = 1;
        Time.timeScale = 1;
        
        mainCamera = Camera.main;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        source = Camera.main.GetComponent<AudioSource>();
        isLocked = false;

        // Example: 12 unlocked with 10 targets gives index 9, and 1 unlocked gives index 0.
        activeObjectIdx = Mathf.Min(unlockLevelNum - 1, cameraTargets.Length - 1);

        cameraTargets[activeObjectIdx].transform.parent.gameObject.SetActive(true);
        objectiveText.GetComponent<Typing1>().Typer(messages[activeObjectIdx], 0.2f);
    }

    private void Update()
    {
        earning.text = "$ " + PlayerPrefs.GetInt("TotalEarning");
        // The goal point is the target, plus 15 units back along the camera's current forward,
        // plus cameraOffset. Lerping by deltaTime*5 each frame closes a share of the remaining
        // gap, which gives an eased glide, while the rotation is copied at once.
        mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, cameraTargets[activeObjectIdx].transform.position + -mainCamera.transform.forward * 15 + cameraOffset, Time.deltaTime * 5);
        mainCamera.transform.rotation = cameraTargets[activeObjectIdx].transform.rotation;
        setLeftRightButtons(activeObjectIdx, 0, cameraTargets.Length - 1);

        // The denominator is fixed text and is not derived from cameraTargets.Length.
        missionNum.text = (activeObjectIdx + 1).ToString()+"/10";
        number.text = (activeObjectIdx + 1).ToString()+"/10";


        // Each Escape branch needs an exact combination of the three flags, so at most one runs.
        // If two flags were true at the same time, none would match.
        if (Input.GetKeyDown(KeyCode.Escape)&&!isRateUS&&!isShop&&!isFreeCash)
        {
            loading.SetActive(true);
            LoadingManager.instance.LoadLevel("Main Menu");
        }
        else if(Input.GetKeyDown(KeyCode.Escape) && isRateUS&&!isShop && !isFreeCash)        
        {
            rateUs.SetActive(false);
            isRateUS = false;
        }
        else if(Input.GetKeyDown (KeyCode.Escape)&&!isRateUS && isShop&&!isFreeCash)
        {          
            isShop = false;
            shopPanel.SetActive(false);
        }

        else if(Input.GetKeyDown (KeyCode.Escape)&&!isRateUS && !isShop && isFreeCash)
        {
            // Closing free cash falls back to the shop state, as OnFreeCashBack does.
            isFreeCash = false;
            isShop = true;
            freeCashPanel.SetActive(false);
        }
    }

    public void LeftFun()
    {
        // The index is not clamped here; this relies on setLeftRightButtons having made the left
        // button non-interactable at index 0.
        activeObjectIdx--;                 

        foreach (Transform t in cameraTargets)
            t.transform.parent.gameObject.SetActive(false);

        cameraTargets[activeObjectIdx].transform.parent.gameObject.SetActive(true);

        // Level n sits at index n-1, so it is open when unlockLevelNum is at least n. With 3
        // unlocked, indices 0 to 2 are open.
        if (unlockLevelNum >= activeObjectIdx + 1)
        {
            objectiveText.GetComponent<Typing1>().Typer(messages[activeObjectIdx], 0.2f);
            nextbtn.GetComponent<BubbleFast>().enabled = true;
            lockImage.SetActive(false);
            
        }
        else
        {
            objectiveText.text = "Unlock It First";
            lockImage.SetActive(true);

            nextbtn.GetComponent<BubbleFast>().enabled = false;
        }
    }

    public void RightFun()
    {
        // The index is not clamped here; this relies on the right button being non-interactable at
        // the last index.
        activeObjectIdx++;                  

        foreach (Transform t in cameraTargets)
            t.transform.parent.gameObject.SetActive(false);

            cameraTargets[activeObjectIdx].transform.parent.gameObject.SetActive(true);

        if (unlockLevelNum >= activeObjectIdx + 1)
        {
            objectiveText.GetComponent<Typing1>().Typer(messages[activeObjectIdx], 0.2f);
            nextbtn.GetComponent<BubbleFast>().enabled = true;
            lockImage.SetActive(false);
        }
        else
        {
            objectiveText.text = "Unlock It First";
            lockImage.SetActive(true);

            nextbtn.GetComponent<BubbleFast>().enabled = false;
        }
    }

    public void TopGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Lanrazo");
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanrazo.construction.simulator");
    }

    void setLeftRightButtons(int number, int min, int max)
    {      
        // With a single target, min equals max, so both later checks run and the last one wins:
        // right is disabled and left is enabled.
        if (number != min && number != max)
        {
            rightButton.GetComponent<Button>().interactable = true;
            leftButton.GetComponent<Button>().interactable = true;
        }
        if (number == min)
        {
            rightButton.GetComponent<Button>().interactable = true;
            leftButton.GetComponent<Button>().interactable = false;
        }
        if (number == max)
        {
            rightButton.GetComponent<Button>().interactable = false;
            leftButton.GetComponent<Button>().interactable = true;
        }
    }

    public void NextBtnFun()
    {
        if (unlockLevelNum >= activeObjectIdx + 1)
        {
            loading.SetActive(true);
            // GameOver reads this key to restart the level or to decide whether to unlock the next
            // one.
            PlayerPrefs.SetInt("Level", activeObjectIdx + 1);
            // Example: index 2 loads the scene named Level3.
            LoadingManager.instance.LoadLevel("Level" + (activeObjectIdx + 1));
        }
        else
        {
            // For a locked level, the unlock notice slides in while ignoring time scale, and Go
            // slides it off-screen two seconds later.
            LeanTween.move(unlockit.GetComponent<RectTransform>(), new Vector3(-176, 0, 0), 0.5f).setEaseSpring().setIgnoreTimeScale(true);
            LeanTween.delayedCall(2f, Go);
        }
    }
   
    public void BackFun()
    {
        loading.SetActive(true);
        LoadingManager.instance.LoadLevel("Main Menu");
    }
    void Go()
    {
        LeanTween.move(unlockit.GetComponent<RectTransform>(), new Vector3(-2000, 0, 0), 0.5f).setEaseSpring().setIgnoreTimeScale(true);
    }

    void RateUsPanelShow()
    {
        rateUs.SetActive(true);
        // Clears any invoke of this method that is still pending.
        CancelInvoke("RateUsPanelShow");
    }

    public void Later()
    {
        rateUs.SetActive(false);
        isRateUS = false;
    }
    //shop functions

    public void OnShop()
    {
        isShop = true;
        shopPanel.SetActive(true);
    }
    public void OnShopBack()
    {
        isShop = false;
        shopPanel.SetActive(false);
    }

    public void OnFreeCashPanel()
    {
        // Clearing isShop while setting isFreeCash lets Escape reach its free-cash branch.
        isShop =false;
        isFreeCash = true;
        freeCashPanel.SetActive(true);

        iTween.PunchScale(freeCashPanel.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
    }

    public void OnFreeCashBack()
    {
        isShop = true;
        isFreeCash = false;
        freeCashPanel.SetActive(false);
    }

    public void OnWatchVideo()
    {
       // When the device reports no network, a toast is shown instead of requesting the reward ad.
       if(Application.internetReachability==NetworkReachability.NotReachable)
        {
            ToastHelper.ShowToast("No Internet Connection", false);
        }
       else
        {
            AdsLoader.instance.FreeCash();
        }
    }

    public void OnPurchase(string id)
    {
        PurchasingScript.Instance.BuyProductID(id);
    }
}
