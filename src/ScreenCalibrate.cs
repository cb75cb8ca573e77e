/*
 * For the instance whose whichOne is 0, this runs a startup state machine stored in PlayerPrefs
 * under "ScreenSet2" that ends by loading "Scene - Farm" asynchronously. Start writes first-run
 * defaults and resets the state to 0 unless an earlier run reached 3. Update then moves the state
 * from 0 to 2, may run one Google Play connection attempt, reaches 3 and starts the scene load
 * once. Start also fills shared statics (platform flags, the screen-changer object, the music
 * object) and seeds first-level progress when "currentLevel" is missing.
 */
using UnityEngine;
using System.Collections;

public class ScreenCalibrate : MonoBehaviour
{
    public bool isVisible;

    public Camera cam;
    public int whichOne;

    public GameObject BGM;

    public bool justOnce;
    public GameObject screenChanger;

    [System.NonSerialized]
    public static GameObject screenChange;

    public bool iosMode2;
    [System.NonSerialized]
    public static bool iosMode;
    public bool PCMode2;
    [System.NonSerialized]
    public static bool PCMode;
    public bool stopper;

    [System.NonSerialized]
    public static AsyncOperation async;
    // Use this for initialization
    void Start ()
    {
        // Only the instance with whichOne 1 copies its inspector flags into the static iosMode and
        // PCMode; every other instance leaves them unchanged.
        if(whichOne == 1)
        {
            iosMode = iosMode2;
        }
        if (whichOne == 1)
        {
            PCMode = PCMode2;
        }
        screenChange = screenChanger;
        // Keeps the music object alive when load2 replaces the scene.
        DontDestroyOnLoad(BGM);
        Options.bgm = BGM;
        Application.targetFrameRate = 60;

        MainScript.bgm = BGM;

        if (iosMode)
        {
            GameCenterManager.Init();
        }
        if(PlayerPrefs.GetInt ("Res") == 1)
        {
            // When "Res" is 1, the game runs fullscreen at half the stored size, for example
            // 1920×1080 stored becomes 960×540.
            Screen.SetResolution((int)(PlayerPrefs.GetInt("width") * 0.5f), (int)(PlayerPrefs.GetInt("height") * 0.5f), true, 60);
        }
        // Any state other than 3 restarts the sequence at 0 and overwrites the stored volume,
        // screen size and bgm flag with defaults.
        if (PlayerPrefs.GetInt("ScreenSet2") != 3 && whichOne == 0)
        {
            PlayerPrefs.SetInt("ScreenSet2", 0);
            PlayerPrefs.SetFloat("volume", 1);
            PlayerPrefs.SetInt("width", Screen.width);
            PlayerPrefs.SetInt("height", Screen.height);
            PlayerPrefs.SetInt("bgm", 1);
            if (whichOne == 2)
                BGM.SetActive(true);
        }
        // Saved volume is restored only after the sequence has completed in an earlier run.
        if(PlayerPrefs.GetInt("ScreenSet2") == 3 && whichOne == 0)
        {
            AudioListener.volume = PlayerPrefs.GetFloat("volume");
        }
        // GetInt returns 0 for a missing key, so this seeds starting progress on a fresh install.
        if(PlayerPrefs.GetInt("currentLevel") == 0)
        {
            PlayerPrefs.SetInt("currentLevel", 1);
            PlayerPrefs.SetInt("goatUnlocked", 1);
            PlayerPrefs.SetString("lastname", "Mr Goat");
            PlayerPrefs.SetFloat("bouncy", 1.153817f);
            PlayerPrefs.SetInt("TotalUnlocked", 1);
            PlayerPrefs.SetInt("offerCounter", 2);
        }
    }
    void Update()
    {
        // These checks run in order within one Update call, so a state of 0 passes through 1 and
        // reaches 2 in the same frame.
        if (PlayerPrefs.GetInt("ScreenSet2") == 0 && whichOne == 0)
        {
            PlayerPrefs.SetInt("ScreenSet2", 1);
        }
        if (PlayerPrefs.GetInt("ScreenSet2") == 1 && whichOne == 0)
        {
            PlayerPrefs.SetInt("ScreenSet2", 2);
        }
        if (PlayerPrefs.GetInt("ScreenSet2") == 2 && whichOne == 0)
        {
            // justOnce lets loadGoogle start only once, and while it runs no branch fires because
            // loadGoogle sets state 3 itself. If the player is already connected or iosMode is
            // set, the state jumps straight to 3.
            if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED && justOnce == false && iosMode == false)
            {
                StartCoroutine(loadGoogle());
                justOnce = true;
            }
            else if (justOnce == false)
                PlayerPrefs.SetInt("ScreenSet2", 3);
        }
        // stopper stops the scene load from starting again on later frames, since state 3 remains
        // stored.
        if (PlayerPrefs.GetInt("ScreenSet2") == 3 && whichOne == 0 && stopper == false)
        {
            // A connection that succeeded earlier ("connected" is 1) is reopened before the load
            // starts.
            if(PlayerPrefs.GetInt("connected") == 1 && iosMode == false)
            {
                GooglePlayConnection.instance.connect();
                StartCoroutine(load2());
                stopper = true;
            }
            else
            {
                StartCoroutine(load2());
                stopper = true;
            }
        }
    }
    void OnBecameVisible()
    {
        isVisible = true;
    }
    /// <summary>
    /// Waits one second after connect and records success in "connected". It then waits 0.2 seconds
    /// more and sets state 3 whether or not the connection worked, so Update can go on.
    /// </summary>
    public IEnumerator loadGoogle()
    {
        GooglePlayConnection.instance.connect();
        yield return new WaitForSeconds(1);
        if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            PlayerPrefs.SetInt("connected", 1);
        }
        yield return new WaitForSeconds(0.2f);
        PlayerPrefs.SetInt("ScreenSet2", 3);
    }
    public IEnumerator load2()
    {
        yield return new WaitForSeconds(0.5f);
        // The operation is kept in the static async, where any script can read it.
        async = Application.LoadLevelAsync("Scene - Farm");
        yield return async;
    }
}
