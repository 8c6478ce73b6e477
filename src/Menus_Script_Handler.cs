/*
 * Runs the main menu and level-selection screens of one scene. Start and Main_menu_ads share the
 * same ad check, driven by PlayerPrefs flags that mark a return to the menu. inLevelSelection is
 * set by playButton, cleared by backButton, and decides what Escape does in Update. Purchases go
 * through handlerIAPItem with this object as the event receiver, and PurchaseSuccessful handles a
 * bought SKU: SKUs[0] removes ads and SKUs[1] unlocks all levels. Unlock progress is the
 * unlockLevel PlayerPrefs count, which levelCheck reads each time level selection opens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TorlaRa;
using SelteMex;
using DG.Tweening;

public class Menus_Script_Handler : MonoBehaviour, IinAppPurchaseEvents
{
    public GameObject PlayButton;						//Should be visible only in MainMenu
    public GameObject arrows;							//Arrows which are positioned below robots play button
    public GameObject panel;							//Panel which contain "Rate us" , "More games" , "Remove Ad" , etc..
    public GameObject inAppSheet;						
    public GameObject RemoveAdsButton;					//Should be visible in Main Menu
    public GameObject loadingScreenObject;				
    public GameObject main_menu_screen;					
    public GameObject level_selection;
    public GameObject unlockAllButton;
    public Sprite arrow_down;							//Arrow pointing downwards on Robot's main menu play button
    public Sprite arrow_up;								//Arrow pointing upwards on Robot's main menu play button
    /// <summary>
    /// Counts presses of the robot's play button: 1 means the panel is open, and the second press
    /// closes it and resets the count to 0.
    /// </summary>
    public int movement_up_down;						
    public GameObject[] level;							//Level buttons which become visible and interactable when unlocked
    int playerPrefUnlockValue;							//For checking user unlock value
    Color aplhaValue;
    Image img;
    public bool inLevelSelection;

    public AndroidInAppPurchases aiap;

    // Use this for initialization
    void Start()
    {
        // WaitForSeconds in the coroutines below scales with timeScale, so this keeps them running
        // even if a previous scene left time stopped or scaled.
        Time.timeScale = 1;
        Application.targetFrameRate = 100;

        // The ChartBoastPart key marks a return to the menu; when it is not 1 this is a plain
        // visit and only the screen is logged.
        if (PlayerPrefs.GetInt("ChartBoastPart") != 1)
        {
            TenlogixAds.logScreen("Showing Main Menu");
        }
        // if the Remove ads are purchased then do not display the Remove ads button
        if (TenlogixAds.areAllAdsRemoved())
        {
            RemoveAdsButton.SetActive(false);
        }

        if (PlayerPrefs.GetInt("ChartBoastPart") == 1)

        {

            TenlogixAds.logScreen("User came back to Main Menu");
            // MM_Ad_Call alternates the interstitial placement across returns: 0 requests
            // "MainMenu" and stores 1, while 1 requests "BackToMenu" and stores 0.
            if (PlayerPrefs.GetInt("MM_Ad_Call") == 0)
            {
                TenlogixAds.getInterestitial("MainMenu");
                Debug.Log("MM AD HZ");
                PlayerPrefs.SetInt("MM_Ad_Call", 1);
            }
            else
            {
                TenlogixAds.getInterestitial("BackToMenu");
                Debug.Log("MM AD Unity");
                PlayerPrefs.SetInt("MM_Ad_Call", 0);
            }
            // Clears the return flag so the interstitial is requested once per return, not again
            // on the next plain visit.
            PlayerPrefs.SetInt("ChartBoastPart", 0);
        }

    }

    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        for (int i = 0; i < loadingScreenObject.transform.childCount; i++)
        {
            loadingScreenObject.transform.GetChild(i).gameObject.SetActive(true);

            yield return new WaitForSeconds(0.2f);
        }
        loadingScreenObject.SetActive(false);
    }


   // Update is called once per frame
    void Update()
    {
        // On the main menu Escape shows the exit ad; in level selection it acts as the back
        // button.
        if (inLevelSelection == false)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                TenlogixAds.getExitAd("MainMenu");
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backButton();
            }
        }
    }

    public void movement_of_other_Buttons()					//these are the buttons shown on Robots Play Button
    {
        // A first press gives 1 and opens the panel; a second press gives 2, closes it and resets
        // the count to 0.
        movement_up_down++;

        if (movement_up_down == 1)
        {
            arrows.GetComponent<Image>().sprite = arrow_down;
            panel.SetActive(true);
            panel.GetComponent<Animator>().SetBool("pop_up", true);
        }

        if (movement_up_down == 2)
        {
            arrows.GetComponent<Image>().sprite = arrow_up;
            panel.SetActive(true);
            panel.GetComponent<Animator>().SetBool("pop_down", true);
            panel.GetComponent<Animator>().SetBool("pop_up", false);
            // The panel stays active for the pop-down animation and is hidden one second later by
            // turn_off.
            StartCoroutine(turn_off());  
            movement_up_down = 0;
        }

    }

    IEnumerator turn_off()
    {
        yield return new WaitForSeconds(1);
        // If the button was pressed again within that second, the count is back to 1 and the panel
        // stays visible. For example, presses that give counts 1, 0, 1 fail this check.
        if (movement_up_down == 0)
            panel.SetActive(false);
    }

    public void rateUSButton()
    {
        TenlogixAds.logScreen("Rate us Cliked");
        Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);       
    }

    public void moreAppsButton()
    {
        TenlogixAds.logScreen("More apps Clicked");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void PurchaseSuccessful(string Id) //Purchase success function for Remove Ads and Unlock All Levels
    {
        // Both checks run on every call; an Id matching neither SKU changes nothing.
        if (Id.Equals(aiap.SKUs[0]))
        {
            TenlogixAds.logScreen("In App For Remove Ads was Purchased Successfully");
            RemoveAdsButton.SetActive(false);
            TenlogixAds.removeAllAds();
        }
        if (Id.Equals(aiap.SKUs[1]))
        {
            TenlogixAds.logScreen("In App For Unlock All Levels was Purchased Successfully");
            // Stores the full level count so later visits treat every level as unlocked. The loop
            // below then enables every button at once.
            PlayerPrefs.SetInt("unlockLevel", level.Length);
            unlockAllButton.SetActive(false);
            for (int i = 0; i < PlayerPrefs.GetInt("unlockLevel"); i++)
            {
                // Keeps each button's RGB and sets alpha to 1, making the button fully opaque.
                level[i].GetComponent<Image>().color = new Color(level[i].GetComponent<Image>().color.r, level[i].GetComponent<Image>().color.g, level[i].GetComponent<Image>().color.b, 1);
                level[i].GetComponent<Button>().interactable = true;
            }
        }
    }

    public void RemoveAdsButtonPressed() //Remove Ads button call
    {
        TenlogixAds.logScreen("User pressed Remove ads button");
        handlerIAPItem(aiap.SKUs[0]);
    }

    #region In App Purchases
    public void handlerIAPItem(string id)
    {
        // Passes this object so purchase results come back to this handler.
        AndroidInAppPurchases.PurchaseItem(id, this);
    }
    #endregion In App Purchases

    public void playButton() //play button call
    {
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        // Must be set so that Escape in Update goes back instead of showing the exit ad.
        inLevelSelection = true;
        level_selection_initaliztion();
    }


    public void RestoreButtonClick()
    {
    }

    public void inviteFreinds()
    {
        // call the function to show sharing of the text "Invite your freinds!"
        TenlogixAds.sendAppInvite(
            "Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT,
            "Hello I am playing this amazing new game. Come and join me"
        );
    }

    #region SDK Functions
    private void OnApplicationQuit()
    {
        TenlogixAds.onApplicationQuit();
    }

    private void OnApplicationPause(bool isPaused)
    {
        TenlogixAds.onApplicationPause(isPaused);
    }

    private void onApplicationResume(bool isPaused)
    {
        if (isPaused)
            TenlogixAds.onApplicationResume();
    }
    #endregion //SDK Functions

    //level selection functions

    public void level_selection_initaliztion()
    {
        Time.timeScale = 1;

        // Once the stored count covers every level, there is nothing left to buy, so the
        // unlock-all button is hidden.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
        }

        TenlogixAds.logScreen("Showing : " + Application.loadedLevelName);

        levelCheck(); //checks the playerprefs for which levels are unlocked
    }

    public void levelCheck() //check the unlocked levels in levelselection screen
    {
        // Defaults to 1 when no progress is saved, so the first level is open on a fresh install.
        // A stored 3 enables level[0] to level[2].
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);

        for (int i = 0; i < playerPrefUnlockValue; i++)
        {
            level[i].GetComponent<Image>().color = new Color(level[i].GetComponent<Image>().color.r, level[i].GetComponent<Image>().color.g, level[i].GetComponent<Image>().color.b, 1);
            level[i].GetComponent<Button>().interactable = true;
        }

    }

    public void PlayLevel(int levelNum)
    {
        // Scene names follow "Level" plus the number, so PlayLevel(3) loads "Level3".
        Application.LoadLevel("Level" + levelNum);
    }

    public void backButton()
    {
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;
        // Going back does not reload the scene, so Start's ad and Remove Ads button logic is rerun
        // here.
        Main_menu_ads();
        TenlogixAds.logScreen("Showing Main Menu");
    }
    /// <summary>
    /// Repeats Start's logic step for step, including the MM_Ad_Call alternation and clearing the
    /// return flag. Changes to one copy need the same change in the other.
    /// </summary>
    public void Main_menu_ads()

    {
        print("in main menu ad's funcation ");
        if (PlayerPrefs.GetInt("ChartBoastPart") != 1)
        {
            TenlogixAds.logScreen("Showing Main Menu");
        }
        // if the Remove ads are purchased then do not display the Remove ads button
        if (TenlogixAds.areAllAdsRemoved())
        {
            RemoveAdsButton.SetActive(false);
        }

        if (PlayerPrefs.GetInt("ChartBoastPart") == 1)

        {

            TenlogixAds.logScreen("User came back to Main Menu");
            if (PlayerPrefs.GetInt("MM_Ad_Call") == 0)
            {
                TenlogixAds.getInterestitial("MainMenu");
                Debug.Log("MM AD HZ");
                PlayerPrefs.SetInt("MM_Ad_Call", 1);
            }
            else
            {
                TenlogixAds.getInterestitial("BackToMenu");
                Debug.Log("MM AD Unity");
                PlayerPrefs.SetInt("MM_Ad_Call", 0);
            }
            PlayerPrefs.SetInt("ChartBoastPart", 0);
        }
    }

    public void unlockAllButtonPressed() //Unlock All button call
    {
        TenlogixAds.logScreen("User pressed unlock all levels button");
        // SKUs[1] is the unlock-all item, matching the second check in PurchaseSuccessful.
        handlerIAPItem(aiap.SKUs[1]);
    }
}
