/*
 * Drives the main-menu panel. On start it measures the background rect, scales its buttons and
 * logo from a 960 by 640 reference layout, restores the saved sound setting and plays a chained
 * entrance animation for four bug sprites. Button handlers first check Main.instance's touch lock,
 * then use Invoke delays or iTween completion callbacks to switch sibling panels under the shared
 * parent (GamePlay, Reset-Dialog, Help, No-InternetDialog). The static flags isDialog, isHelp and
 * noInternet record which overlay is open, so Update's Escape handling knows what to close. A
 * banner ad is requested whenever the panel is enabled and hidden when it is disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Sun-ray image under this panel, found in Start and turned a little every frame in Update.
    /// </summary>
    private GameObject ray;
    private GameObject bug_purple;
    private GameObject bug_red;
    private GameObject bug_yellow;
    private GameObject bug_black;
    private Sprite soundOn, soundOff;
    /// <summary>
    /// Shared statics. isHelp, isDialog and noInternet mark the open overlay for Escape handling,
    /// and isTrue carries the reset dialog's Yes/No answer into FromDialog.
    /// </summary>
    public static bool isHelp, isTrue, noInternet = false, isDialog;
    /// <summary>
    /// Size of BackGround's rect, written in Start and used as the scale base for every element in
    /// SettingLayout.
    /// </summary>
    public static float screen_width, screen_height;
    /// <summary>
    /// Assigned in OnEnable, which Unity runs before Start and before any click, so the Show and
    /// Hide calls in the help handlers find it set.
    /// </summary>
    private BannerView banner;

    void Start()
    {
        // These must be measured before SettingLayout runs; unset static floats are 0 and would
        // collapse every position and size to zero.
        screen_width = transform.FindChild("BackGround").GetComponent<RectTransform>().rect.width;
        screen_height = transform.FindChild("BackGround").GetComponent<RectTransform>().rect.height;

        Main.gameStack = 1;
        ray = transform.FindChild("Ray").gameObject;
        // Starts the bug chain. Each bug's MoveTo completion spawns the next one, in the order
        // red, yellow, purple, black.
        BugRed();
        // The sprite assigned in the scene is kept as the "on" icon, so the toggle can restore it
        // after swapping in soundOff.
        soundOn = transform.FindChild("Btn-Sound").GetComponent<Image>().sprite;
        // Resources.Load returns null if this path is missing, which would leave the muted icon
        // blank.
        soundOff = Resources.Load<Sprite>("Buttons/Sound-off-button");

        // A missing key reads as 1, so sound starts on for a first launch; writing the value back
        // stores that default explicitly.
        if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            Main.isSoundPlaying = false;
            PlayerPrefs.SetInt("sound", 0);
            // Mutes the parent's AudioSource and hides the sibling Audio Button. This matches the
            // state SoundButtonClick sets for the same choice.
            transform.parent.GetComponent<AudioSource>().mute = true;
            transform.parent.FindChild("Audio Button").gameObject.SetActive(false);
            transform.FindChild("Btn-Sound").GetComponent<Image>().sprite = soundOff;
        }
        else
        {
            Main.isSoundPlaying = true;
            PlayerPrefs.SetInt("sound", 1);
            transform.parent.GetComponent<AudioSource>().mute = false;
            transform.parent.FindChild("Audio Button").gameObject.SetActive(true);
            transform.FindChild("Btn-Sound").GetComponent<Image>().sprite = soundOn;
        }

        SettingLayout();

        // Main counts the launch before this is read. The ad runs when the stored count mod 3 is 2
        // (2, 5, 8 …), so it never runs on a first launch.
        if (PlayerPrefs.GetInt("GameLaunch", 0) % 3 == 2)
        {
            // The coroutine is started by name, so the method must keep the exact name
            // showInterstitial.
            StartCoroutine("showInterstitial");
        }
    }

    /// <summary>
    /// Converts a 960x640 reference layout to the measured screen: each x is screen_width*x/960 and
    /// each y is screen_height*y/640. Example: on a 1920x1280 rect, Btn-More gets position (164,
    /// -88) and size (280, 152). Because screen_width is a float, the products are floats and the
    /// division does not truncate.
    /// </summary>
    void SettingLayout()
    {
        //MORE 
        transform.FindChild("Btn-More").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * 82 / 960, screen_height * -44 / 640, 0);
        transform.FindChild("Btn-More").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 140 / 960, screen_height * 76 / 640);

        //HELP
        transform.FindChild("Btn-Help").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * 94 / 960, screen_height * 208 / 640, 0);
        transform.FindChild("Btn-Help").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 112 / 960, screen_height * 84 / 640);

        //RATE US
        transform.FindChild("Btn-RateUs").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * -84 / 960, screen_height * -20 / 640, 0);
        transform.FindChild("Btn-RateUs").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 112 / 960, screen_height * 81 / 640);

        //SOUND
        transform.FindChild("Btn-Sound").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * -84 / 960, screen_height * -110 / 640, 0);
        transform.FindChild("Btn-Sound").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 112 / 960, screen_height * 84 / 640);

        //CONTINUE
        transform.FindChild("Btn-Continue").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * 0 / 960, screen_height * -100 / 640, 0);
        transform.FindChild("Btn-Continue").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 228 / 960, screen_height * 92 / 640);

        //NEW GAME
        transform.FindChild("Btn-NewGame").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * 0 / 960, screen_height * 7 / 640, 0);
        transform.FindChild("Btn-NewGame").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 228 / 960, screen_height * 92 / 640);

        //LOGO
        transform.FindChild("Logo").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
           new Vector3(screen_width * 0 / 960, screen_height * 184 / 640, 0);
        transform.FindChild("Logo").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 439 / 960, screen_height * 236 / 640);

        //FACEBOOK
        transform.FindChild("Btn-Fb").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * -170 / 960, screen_height * 60 / 640, 0);
        transform.FindChild("Btn-Fb").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 92 / 960, screen_height * 76 / 640);

        //TWITTER
        transform.FindChild("Btn-Tw").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * -70 / 960, screen_height * 60 / 640, 0);
        transform.FindChild("Btn-Tw").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 92 / 960, screen_height * 76 / 640);

        //MAIL
        transform.FindChild("Btn-Mail").gameObject.GetComponent<RectTransform>().anchoredPosition3D =
            new Vector3(screen_width * 30 / 960, screen_height * 60 / 640, 0);
        transform.FindChild("Btn-Mail").gameObject.GetComponent<RectTransform>().sizeDelta =
         new Vector2(screen_width * 92 / 960, screen_height * 76 / 640);
    }

    /// <summary>
    /// Escape closes whichever overlays are flagged. The three checks are independent, so one press
    /// can close more than one. The ray turns a fixed 0.25 degrees clockwise per frame, so its
    /// speed follows the frame rate.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isDialog)
            {
                isDialog = false;
                // Slides the reset dialog back up to y = 12, and FromDialogBack then hides it.
                // Unlike Yes or No, this path never opens GamePlay.
                iTween.MoveTo(transform.parent.FindChild("Reset-Dialog").FindChild("Dialog_Back").gameObject, iTween.Hash("x", 0, "y", 12f,
                       "easeType", iTween.EaseType.linear, "time", 0.3f, "onComplete", "FromDialogBack"
                       , "onCompleteTarget", gameObject));
            }
            if (isHelp)
            {
                HelpBackClick();
            }
            if (noInternet)
            {
                DisableNoInternet();
            }
        }
        //SUN RAY
        ray.transform.Rotate(0, 0, -0.25f);
    }
    /// <summary>
    /// iTween completion callback. It deactivates the reset dialog only after the slide-out has
    /// finished.
    /// </summary>
    void FromDialogBack()
    {
        transform.parent.FindChild("Reset-Dialog").gameObject.SetActive(false);
    }
    /// <summary>
    /// Spawns the red bug from Resources as a child of this menu. The scale is reset after
    /// SetParent because SetParent keeps world scale by default. The bug then grows in and moves,
    /// and its completion callback YellowBug continues the chain.
    /// </summary>
    void BugRed()
    {
        bug_red = (GameObject)Instantiate(Resources.Load("Bug_Red"));
        bug_red.name = "Bug_Red";
        bug_red.transform.SetParent(transform);
        bug_red.transform.localScale = new Vector3(1, 1, 1);
        bug_red.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-200f, -50, 0);
        // ScaleFrom starts the bug at 4x and animates it down to the 1x just set.
        iTween.ScaleFrom(bug_red, iTween.Hash("x", 4f, "y", 4f, "delay", 0.1f, "easeType", iTween.EaseType.linear, "time", 0.3f));
        // MoveTo's x and y are iTween world coordinates by default, not the anchored UI units set
        // a few lines above.
        iTween.MoveTo(bug_red, iTween.Hash("x", -5.5f, "y", 1f, "easeType", iTween.EaseType.linear, "delay", 0.1f, "time", 0.3f
             , "onComplete", "YellowBug"
             , "onCompleteTarget", gameObject));
    }
    /// <summary>
    /// Second link of the chain, with the same spawn-and-animate steps and no start delay. Its
    /// completion starts PurpleBug.
    /// </summary>
    void YellowBug()
    {
        bug_yellow = (GameObject)Instantiate(Resources.Load("Bug_Yellow"));
        bug_yellow.name = "Bug_Yellow";
        bug_yellow.transform.SetParent(transform);
        bug_yellow.transform.localScale = new Vector3(1, 1, 1);
        bug_yellow.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(200f, 100, 0);
        iTween.ScaleFrom(bug_yellow, iTween.Hash("x", 4f, "y", 4f, "easeType", iTween.EaseType.linear, "time", 0.3f));
        iTween.MoveTo(bug_yellow, iTween.Hash("x", 4.6f, "y", 3.4f, "easeType", iTween.EaseType.linear, "time", 0.3f
           , "onComplete", "PurpleBug"
             , "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Third link of the chain; its completion starts BlackBug.
    /// </summary>
    void PurpleBug()
    {
        bug_purple = (GameObject)Instantiate(Resources.Load("Bug_Purple"));
        bug_purple.name = "Bug_Purple";
        bug_purple.transform.SetParent(transform);
        bug_purple.transform.localScale = new Vector3(1, 1, 1);
        bug_purple.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-200f, 100, 0);
        iTween.ScaleFrom(bug_purple, iTween.Hash("x", 4f, "y", 4f, "easeType", iTween.EaseType.linear, "time", 0.3f));
        iTween.MoveTo(bug_purple, iTween.Hash("x", -4.2f, "y", 3.4f, "easeType", iTween.EaseType.linear, "time", 0.3f
           , "onComplete", "BlackBug"
             , "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Final link of the chain. Its MoveTo has no onComplete, so nothing further is spawned.
    /// </summary>
    void BlackBug()
    {
        bug_black = (GameObject)Instantiate(Resources.Load("Bug_Black"));
        bug_black.name = "Bug_Black";
        bug_black.transform.SetParent(transform);
        bug_black.transform.localScale = new Vector3(1, 1, 1);
        bug_black.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(200f, -100, 0);
        iTween.ScaleFrom(bug_black, iTween.Hash("x", 4f, "y", 4f, "easeType", iTween.EaseType.linear, "time", 0.3f));
        iTween.MoveTo(bug_black, iTween.Hash("x", 6, "y", 1.5, "easeType", iTween.EaseType.linear, "time", 0.3f
           ));
    }

    /// <summary>
    /// Waits 2 s, then checks AdMobController every 0.7 s, up to six times. It shows the
    /// interstitial on the first check that finds one loaded. If none loads within about 6.2 s (2 +
    /// 6 × 0.7), no ad is shown.
    /// </summary>
    IEnumerator showInterstitial()
    {
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(0.7f);
            if (AdMobController.instance.interstitialLoaded)
            {
                AdMobController.instance.ShowInterstitial();
                break;
            }
        }
    }

    /// <summary>
    /// Locks touch for 0.4 s so repeated taps are ignored. The load runs after 0.2 s, while the
    /// lock is still active.
    /// </summary>
    public void NewGameButton()
    {

        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            Invoke("GamePlayLoad", 0.2f);
        }
    }

    /// <summary>
    /// Any saved level other than 1 means progress exists, so the reset dialog asks first;
    /// otherwise GamePlay opens directly and the menu deactivates. Example: current_level 3 opens
    /// the dialog, while a missing key reads as 1 and goes straight in.
    /// </summary>
    void GamePlayLoad()
    {
        if (PlayerPrefs.GetInt("current_level", 1) != 1)
        {
            isDialog = true;
            transform.parent.FindChild("Reset-Dialog").gameObject.SetActive(true);
            transform.parent.FindChild("Reset-Dialog").FindChild("Dialog_Back").gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);

            // Fades the dialog backdrop from clear to 90% black through OnFadeOut while the panel
            // drops in from y = 12 to the origin set above.
            iTween.ValueTo(gameObject, iTween.Hash("time", 0.3f, "from", new Color(0f, 0f, 0f, 0f), "to", new Color(0f, 0f, 0f, 0.9f), "onupdate", "OnFadeOut"));
            iTween.MoveFrom(transform.parent.FindChild("Reset-Dialog").FindChild("Dialog_Back").gameObject, iTween.Hash("x", 0, "y", 12f,
                "easeType", iTween.EaseType.linear, "time", 0.3f));
        }
        else
        {
            transform.parent.FindChild("GamePlay").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
    void OnFadeOut(Color progress)
    {
        // iTween onupdate callback that writes each tweened colour to the reset dialog's backdrop
        // Image.
        transform.parent.FindChild("Reset-Dialog").gameObject.GetComponent<Image>().color = progress;
    }
    /// <summary>
    /// Sets isTrue before the slide-out starts, so FromDialog sees it when the animation completes
    /// and resets progress.
    /// </summary>
    public void YesButtonClick()
    {
        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            isTrue = true;
            iTween.MoveTo(transform.parent.FindChild("Reset-Dialog").FindChild("Dialog_Back").gameObject, iTween.Hash("x", 0, "y", 12f,
                       "easeType", iTween.EaseType.linear, "time", 0.3f, "onComplete", "FromDialog"
                       , "onCompleteTarget", gameObject));
        }
    }
    /// <summary>
    /// Shared completion for both Yes and No. Both paths close the dialog and open GamePlay, but
    /// only a Yes (isTrue) sets score to 0 and current_level to 1 before the menu deactivates.
    /// </summary>
    void FromDialog()
    {
        isDialog = false;
        transform.parent.FindChild("Reset-Dialog").gameObject.SetActive(false);
        transform.parent.FindChild("GamePlay").gameObject.SetActive(true);
        if (isTrue)
        {
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("current_level", 1);
        }
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears isTrue so FromDialog skips the reset and saved progress is kept.
    /// </summary>
    public void NoButtonClick()
    {
        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            isTrue = false;
            iTween.MoveTo(transform.parent.FindChild("Reset-Dialog").FindChild("Dialog_Back").gameObject, iTween.Hash("x", 0, "y", 12f,
                       "easeType", iTween.EaseType.linear, "time", 0.3f, "onComplete", "FromDialog"
                       , "onCompleteTarget", gameObject));
        }
    }
    /// <summary>
    /// Uses the same 0.4 s lock and 0.2 s delay as New Game, but opens GamePlay without checking
    /// the saved level.
    /// </summary>
    public void ContinueGameButton()
    {
        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            Invoke("ContinueGame", 0.2f);
        }
    }
    void ContinueGame()
    {
        transform.parent.FindChild("GamePlay").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    public void RateUsButtonClick()
    {
        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            Invoke("RateUsLink", 0.2f);
        }
    }
    /// <summary>
    /// Opens the store page every time, but marks RateUs as given only when Main reports a network
    /// connection at that moment.
    /// </summary>
    void RateUsLink()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.game&hl=en");
        if (Main.isInternetAvailable())
        {
            PlayerPrefs.SetString("RateUs", "given");
        }
    }
    /// <summary>
    /// Same touch lock and 0.2 s delay before the developer page opens.
    /// </summary>
    public void MoreAppsButtonCLick()
    {
        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            Invoke("MoreAppLink", 0.2f);
        }

    }
    /// <summary>
    /// Shows the no-connection overlay for 2 s. The backdrop fades to 60% black in 0.4 s and back
    /// out after 1.6 s. The inner Image fades in after 0.1 s and out after 1.7 s. DisableNoInternet
    /// hides the overlay at 2 s, and Escape can hide it sooner through noInternet.
    /// </summary>
    void NoInternet()
    {
        noInternet = true;
        transform.parent.FindChild("No-InternetDialog").gameObject.SetActive(true);

        iTween.ValueTo(gameObject, iTween.Hash("time", 0.4f, "from", new Color(0f, 0f, 0f, 0f), "to", new Color(0f, 0f, 0f, 0.6f), "onupdate", "OnFadeIn"));
        iTween.ValueTo(gameObject, iTween.Hash("delay", 1.6f, "time", 0.4f, "from", new Color(0f, 0f, 0f, 0.6f), "to", new Color(0f, 0f, 0f, 0f), "onupdate", "OnFadeIn"));

        iTween.ValueTo(gameObject, iTween.Hash("delay", 0.1f, "time", 0.3f, "from", new Color(0f, 0f, 0f, 0f), "to", new Color(255f, 255f, 255f, 0.9f), "onupdate", "OnFadeIn2"));
        iTween.ValueTo(gameObject, iTween.Hash("delay", 1.7f, "time", 0.3f, "from", new Color(255f, 255f, 255f, 1f), "to", new Color(0f, 0f, 0f, 0f), "onupdate", "OnFadeIn2"));
        Invoke("DisableNoInternet", 2f);

    }
    /// <summary>
    /// Clears the flag first so Update stops treating the overlay as open. Both the 2 s timer and
    /// Escape call this.
    /// </summary>
    void DisableNoInternet()
    {
        noInternet = false;
        transform.parent.FindChild("No-InternetDialog").gameObject.SetActive(false);
    }
    void MoreAppLink()
    {
        Application.OpenURL("https://store.example/apps/dev?id=example-developer&hl=en");
    }
    /// <summary>
    /// onupdate targets for NoInternet's tweens: OnFadeIn colours the overlay backdrop and
    /// OnFadeIn2 colours its child Image.
    /// </summary>
    void OnFadeIn(Color progress)
    {
        transform.parent.FindChild("No-InternetDialog").gameObject.GetComponent<Image>().color = progress;
    }
    void OnFadeIn2(Color progress)
    {
        transform.parent.FindChild("No-InternetDialog/Image").gameObject.GetComponent<Image>().color = progress;
    }
    /// <summary>
    /// Hides the banner, activates Help, pops it in from zero scale after 0.2 s and fades its
    /// backdrop to 80% black. isHelpDialog stays true until HelpClick runs, so HelpBackClick skips
    /// its close animation while the pop-in is still playing.
    /// </summary>
    public void HelpButtonClick()
    {
        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            banner.Hide();
            transform.parent.FindChild("Help").gameObject.SetActive(true);
            SetHelpBoard.instance.isHelpDialog = true; iTween.ScaleFrom(transform.parent.FindChild("Help").gameObject, iTween.Hash
                ("x", 0f, "y", 0f, "easeType", iTween.EaseType.easeOutBack, "delay", 0.2f, "time", 0.4f
                 , "onComplete", "HelpClick"
             , "onCompleteTarget", gameObject));
            iTween.ValueTo(gameObject, iTween.Hash("delay", 0.2f, "time", 0.4f, "from", new Color(0f, 0f, 0f, 0f), "to", new Color(0f, 0f, 0f, 0.8f), "onupdate", "OnFadeInHelp"));
        }

    }
    /// <summary>
    /// Runs when the pop-in finishes. It clears SetHelpBoard's isHelpDialog flag, marks help as
    /// open for Escape, and starts the help text at step 1 along with its bugs.
    /// </summary>
    void HelpClick()
    {
        SetHelpBoard.instance.isHelpDialog = false;
        isHelp = true;
        SetHelpBoard.instance.text_btnClick = 1;
        SetHelpBoard.instance.SetTextSequence();
        SetHelpBoard.instance.LoadHelpBugs();
    }
    /// <summary>
    /// onupdate target that colours the Help panel's backdrop during both the fade-in and the
    /// fade-out.
    /// </summary>
    void OnFadeInHelp(Color progress)
    {
        transform.parent.FindChild("Help").gameObject.GetComponent<Image>().color = progress;
    }
    /// <summary>
    /// Acts only while an object named MainMenu exists and touch is free. If the help pop-in has
    /// not finished, the close animation is skipped, but banner.Show still runs.
    /// </summary>
    public void HelpBackClick()
    {
        if (GameObject.Find("MainMenu") != null)
        {
            if (Main.instance.isTouchAvailable())
            {
                Main.instance.DisableTouchForDelay(0.4f);
                if (!SetHelpBoard.instance.isHelpDialog)
                {
                    SetHelpBoard.instance.ClearBugs();
                    iTween.ScaleTo(transform.parent.FindChild("Help").gameObject, iTween.Hash("x", 0f, "y", 0f, "easeType",
                        iTween.EaseType.easeInBack, "delay", 0.2f, "time", 0.4f
                    ));
                    // The fade-out's completion calls BackHelp, which scales Help back to 1.
                    // Without that reset, the next ScaleFrom would animate from 0 to 0.
                    iTween.ValueTo(gameObject, iTween.Hash("delay", 0.2f, "time", 0.4f, "from", new Color(0, 0, 0, 0.8f), "to", new Color(0, 0, 0, 0f),
                        "onupdate", "OnFadeInHelp", "onComplete", "BackHelp", "onCompleteTarget", gameObject
                        ));
                }
                banner.Show();
            }
        }
    }
    /// <summary>
    /// Clears isHelp, resets Main's shared count, and restores Help's scale before deactivating it.
    /// </summary>
    void BackHelp()
    {
        isHelp = false;
        Main.count = 0;
        transform.parent.FindChild("Help").transform.localScale = new Vector3(1, 1, 1);
        transform.parent.FindChild("Help").gameObject.SetActive(false);
    }

    /// <summary>
    /// Flips between the two sound states. Each branch writes the same four things as Start, so the
    /// saved pref, the mute, the Audio Button and the icon stay in step.
    /// </summary>
    public void SoundButtonClick()
    {
        if (Main.instance.isTouchAvailable())
        {
            Main.instance.DisableTouchForDelay(0.4f);
            if (Main.isSoundPlaying)
            {
                Main.isSoundPlaying = false;
                PlayerPrefs.SetInt("sound", 0);
                transform.parent.GetComponent<AudioSource>().mute = true;
                transform.parent.FindChild("Audio Button").gameObject.SetActive(false);
                transform.FindChild("Btn-Sound").GetComponent<Image>().sprite = soundOff;

            }
            else
            {
                Main.isSoundPlaying = true;
                PlayerPrefs.SetInt("sound", 1);
                transform.parent.GetComponent<AudioSource>().mute = false;
                transform.parent.FindChild("Audio Button").gameObject.SetActive(true);
                transform.FindChild("Btn-Sound").GetComponent<Image>().sprite = soundOn;

            }
        }
    }
    /// <summary>
    /// RequestBanner is called on every enable, including each return from GamePlay, and the new
    /// banner is shown at once.
    /// </summary>
    void OnEnable()
    {
        banner = AdMobController.instance.RequestBanner(new AdSize(320, 50), AdPosition.BottomLeft);

        banner.Show();
    }
    /// <summary>
    /// Hides the banner whenever the menu deactivates, for example when GamePlay opens.
    /// </summary>
    void OnDisable()
    {
        banner.Hide();
    }
}
