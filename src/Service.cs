/*
 * Bridges the game to the Android activity: each Call method fetches the current activity from
 * UnityPlayer and invokes a named Java method on it, and the matching Get methods take a result as
 * a string, parse it and apply it. Pending requests live in static order numbers where 99 means
 * none: a purchase, video or review call stores its number, and the callback uses it to pick a
 * reward and resets it to 99 only on success. Rewards are written to PlayerPrefs (Coin and the
 * TheRecordNumber array), to GlobalValue, or to in-game objects such as player health and vehicle
 * lives.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class Service : MonoBehaviour
{
    /// <summary>
    /// Pending purchase number; set by the CallPay methods or by GetBudanCallback and read by
    /// GetPayCallback.
    /// </summary>
    private static int order_num = 99;
    /// <summary>
    /// Pending video request read by GetVideoCallback; 99 when none is pending.
    /// </summary>
    public static int order_num1 = 99;
    /// <summary>
    /// Pending review request read by GetCmCallback; 99 when none is pending.
    /// </summary>
    public static int order_num2 = 99;

    /// <summary>
    /// Recorded by CallVideoSuper and passed to the native side; no callback in this class reads
    /// them.
    /// </summary>
    public static int gameID = 99;
    public static int rewardID = 99;

    public static Service instance;
    public static Action  _UpdateUI;
    GameObject _ShopVideoBtn;


    /// <summary>
    /// While false, which is its default, Awake asks the native side whether the video and review
    /// buttons should show.
    /// </summary>
    public static bool UnityEditor;
    /// <summary>
    /// Holds new coin totals, not stars, in GetPayCallback and GetCmCallback.
    /// </summary>
    int _Star;
    int _Coin;
    GameObject BackBtn;
    int timenum;

    void Awake()
    {
        // Indices 0 and 6 of this array are written later by the purchase and review callbacks, so
        // the loaded array needs at least seven entries.
        GlobalValue.TheRecordNumber = PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10);

        // Seeds Star with 50 only on first launch; an existing value is kept.
        if (!PlayerPrefs.HasKey("Star"))
        {
            PlayerPrefs.SetInt("Star", 50);
        }

        // Restores normal speed in case time was left at 0, as Citizen's failure flow sets it.
        Time.timeScale = 1;

        if (!UnityEditor)
        {
            CallVideoAppeared();
            CallCommentAppeared();
        }
    }

    public void SharkPhone()
    {
        // UnityPlayer.currentActivity is the running Android activity; every Call method below
        // repeats this lookup, and AndroidJavaClass works only in an Android player.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("show_Phone_Vibrator");
    }

    public void CallPay1(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Each CallPay method passes the item index through unchanged plus its own fixed order
        // number, which GetPayCallback later uses to choose the reward.
        order_num = 1;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay2(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 2;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay3(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 3;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay4(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 4;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay5(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 5;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay9(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // GetPayCallback has no branch for 9, so a successful order 9 grants nothing there and
        // only resets order_num.
        order_num = 9;
        jo.Call("SDKPay", index, order_num);
    }

    public void GetPayCallback(string str)
    {
        // bool.Parse accepts only true or false, ignoring case and surrounding spaces, and throws
        // on any other text.
        bool ret = bool.Parse(str);

        // On false, order_num keeps its value, so a later true result still pays out for the same
        // order.
        if (ret)
        {
            if (order_num == 1)
            {
                // Order 1 adds 500 coins, so 1200 stored becomes 1700, then marks record slot 0
                // and hides the Buy1 button.
                _Star = PlayerPrefs.GetInt("Coin", 0) + 500;
                PlayerPrefs.SetInt("Coin", _Star);
                GlobalValue.TheRecordNumber[0] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
                // Coins and the record are already saved before this lookup, which needs the shop
                // clone to be present under an active Canvas.
                GameObject.Find("Canvas").transform.Find("MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1").gameObject.SetActive(false);
            }
            else if (order_num == 2)
            {
                // Orders 2 to 5 add 1000, 5000, 10000 and 20000 coins respectively, with no other
                // effect.
                _Star = PlayerPrefs.GetInt("Coin", 0) + 1000;
                PlayerPrefs.SetInt("Coin", _Star);
            }
            else if (order_num == 3)
            {
                _Star = PlayerPrefs.GetInt("Coin", 0) + 5000;
                PlayerPrefs.SetInt("Coin", _Star);
            }
            else if (order_num == 4)
            {
                _Star = PlayerPrefs.GetInt("Coin", 0) + 10000;
                PlayerPrefs.SetInt("Coin", _Star);
            }
            else if (order_num == 5)
            {
                _Star = PlayerPrefs.GetInt("Coin", 0) + 20000;
                PlayerPrefs.SetInt("Coin", _Star);
            }

            // Reset so that a repeated callback without a new purchase matches no branch.
            order_num = 99;
        }
    }

    public void CallInMenu()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("in_Maps_Screen");
    }
    public void CallInGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("in_Game_Screen");
    }

    public void CallVideo(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // Stored so GetVideoCallback knows the reward: 1 and 2 set player health, 3 restores
        // vehicle lives.
        order_num1 = num;
        jo.Call("show_Inter_Video_Ad", order_num1);
    }

    public void GetVideoCallback(string str)
    {
        bool ret = bool.Parse(str);

        if (ret)
        {
            if (order_num1 == 1)
            {
                // Request 1 only sets the minimum health to 1, leaving time scale and panels
                // untouched.
                TimeController.playerMinHealt = 1f;
            }
            else if (order_num1 == 2)
            {
                TimeController.playerMinHealt = 1f;
                // Request 2 also hides the death panel held by TimeController and resumes time.
                TimeController.instance.DeathHealtVideo.SetActive(false);
                Time.timeScale = 1;
            }
            else if (order_num1 == 3)
            {
                // Request 3 hides the vehicle panel, then refills five lives on the detector
                // chosen by GameDialogs.CarID.
                GameObject.Find("Canvas").transform.Find("CarDeathHealtVideo").gameObject.SetActive(false);
                // CarID 1 to 7 each pick one VehicleCollisionDetecter singleton; any other id
                // restores no lives, yet time still resumes below.
                switch (GameDialogs.CarID)
                {
                    case 1:
                        VehicleCollisionDetecter.instance.lifeCount = 5;
                        // Expects playerLife to hold at least five entries, and sets each one
                        // active again.
                        for (int i = 0; i < 5; i++)
                        {
                            VehicleCollisionDetecter.instance.playerLife[i].SetActive(true);
                        }
                        break;
                    case 2:
                        VehicleCollisionDetecter2.instance.lifeCount = 5;
                        for (int i = 0; i < 5; i++)
                        {
                            VehicleCollisionDetecter2.instance.playerLife[i].SetActive(true);
                        }
                        break;
                    case 3:
                        VehicleCollisionDetecter3.instance.lifeCount = 5;
                        for (int i = 0; i < 5; i++)
                        {
                            VehicleCollisionDetecter3.instance.playerLife[i].SetActive(true);
                        }
                        break;
                    case 4:
                        VehicleCollisionDetecter4.instance.lifeCount = 5;
                        for (int i = 0; i < 5; i++)
                        {
                            VehicleCollisionDetecter4.instance.playerLife[i].SetActive(true);
                        }
                        break;
                    case 5:
                        VehicleCollisionDetecter5.instance.lifeCount = 5;
                        for (int i = 0; i < 5; i++)
                        {
                            VehicleCollisionDetecter5.instance.playerLife[i].SetActive(true);
                        }
                        break;
                    case 6:
                        VehicleCollisionDetecter6.instance.lifeCount = 5;
                        for (int i = 0; i < 5; i++)
                        {
                            VehicleCollisionDetecter6.instance.playerLife[i].SetActive(true);
                        }
                        break;
                    case 7:
                        VehicleCollisionDetecter7.instance.lifeCount = 5;
                        for (int i = 0; i < 5; i++)
                        {
                            VehicleCollisionDetecter7.instance.playerLife[i].SetActive(true);
                        }
                        break;
                    default:
                        break;
                }
                Time.timeScale = 1;
            }

            // Reset only on success; a false result leaves the request pending.
            order_num1 = 99;
        }
    }

    public void CallVideoSuper(int _gameID, int _rewardID)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        gameID = _gameID;
        rewardID = _rewardID;
   
        // Same native method name as CallVideo but with two arguments; order_num1 is left as it
        // was, so GetVideoCallback would still act on any earlier request.
        jo.Call("show_Inter_Video_Ad", gameID, rewardID);
    }

    public void GetChangeScene()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Makes the same native call as CallUIType.
        jo.Call("get_UI_Type");
    }

    public void CallComment(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Stored for GetCmCallback: 1 grants 5000 coins, 2 sets record slot 6.
        order_num2 = num;
        jo.Call("show_Cm_Dialog", order_num2);
    }

    public void GetCmCallback(string str)
    {
        bool ret = bool.Parse(str);

        if (ret)
        {
            if (order_num2 == 1)
            {
                // For example, 300 coins become 5300.
                _Star = PlayerPrefs.GetInt("Coin", 0) + 5000;
                PlayerPrefs.SetInt("Coin", _Star);
            }
            else if (order_num2 == 2)
            {
                GlobalValue.TheRecordNumber[6] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
            }

            order_num2 = 99;

            // After a successful result, asks the native side again whether the review button
            // should show.
            CallCommentAppeared();
        }
    }

    public void CallVideoAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("get_Show_Video_Button");
    }

    public void GetValueOfVideoCallback(string str)
    {
        // int.Parse throws on non-numeric text, in which case GlobalValue.VideoAppear is not
        // changed.
        int get_int = int.Parse(str);

        GlobalValue.VideoAppear = get_int;
    }

    public void CallCommentAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("get_Show_Cm_Button");
    }

    public void GetValueOfCommentCallback(string str)
    {
        // Same parsing as the video query, stored in GlobalValue.CommentAppear.
        int get_int = int.Parse(str);

        GlobalValue.CommentAppear = get_int;
    }

    public void CallCdkey()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("show_Ex_Dialog");
    }

    public void GetEx_ID(string str)
    {
        int get_int = int.Parse(str);

        // Ids 1 to 10 grant 500 coins per step, so id 4 adds 2000; any other id leaves _Coin at
        // its last value, which is still saved below.
        if (get_int == 1)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 500;
        else if (get_int == 2)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 1000;
        else if (get_int == 3)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 1500;
        else if (get_int == 4)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 2000;
        else if (get_int == 5)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 2500;
        else if (get_int == 6)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 3000;
        else if (get_int == 7)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 3500;
        else if (get_int == 8)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 4000;
        else if (get_int == 9)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 4500;
        else if (get_int == 10)
            _Coin = PlayerPrefs.GetInt("Coin", 0) + 5000;

        PlayerPrefs.SetInt("Coin", _Coin);
    }

    public void CallGetNoTest_BL()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("get_NoTest_BL");
    }

    public void GetPercentCallback(string str)
    {
        // Stores the parsed number unchanged in GlobalValue.GetNoTest_BL.
        int get_int = int.Parse(str);

        GlobalValue.GetNoTest_BL = get_int;
    }

    public void CallBudan()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("check_Budan_Now");
    }

    public void GetBudanCallback(string str)
    {
        int get_int = int.Parse(str);

        // Zero means nothing to grant; any other number is handled as a completed purchase of that
        // order, so 3 grants 5000 coins.
        if (get_int != 0)
        {
            order_num = get_int;
            // This overwrites any order number left pending by a CallPay method, and the purchase
            // path resets it to 99 afterwards.
            GetPayCallback("true");
        }
    }

    public void CallShowAdsLevel()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("get_Show_Ad_Level");
    }

    public void GetShowAdsLevel(string str)
    {
        int get_int = int.Parse(str);

        GlobalValue.GetShowAdsLevel = get_int;
    }

    public void CallShowAds()
    {
        // Writes ADS to the log on each call before invoking the activity.
        print("ADS");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("show_Inter_Ad");
    }

    public void CallCheckAgain()
    {
    }

    public void CallShowToast(string str0)
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");


        // Passes the text unchanged to the activity's showToast method.
        jo.Call("showToast", str0);
    }

    public void GameExit()
    {
        // Only in the scene named main is the exit request forwarded; elsewhere the call does
        // nothing.
        if (SceneManager.GetActiveScene().name == "main")
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");


            jo.Call("gameExit");
        }
    }

    public void OpenMoreGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("JD_MoreGame");
    }

    public void CallUIType()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_UI_Type");
    }

    public void GetUIType(string str)
    {
        int get_int = int.Parse(str);

        // Stores the parsed value in GlobalValue.UITpyeAppear.
        GlobalValue.UITpyeAppear = get_int;
    }

    public void OpenInfo()
    {
        GameObject canvas = GameObject.Find("Canvas");
        // GameObject.Find returns only an active object named Canvas; Transform.Find gives null
        // when there is no Information child, and then no panel is shown.
        GameObject informationPanel = canvas.transform.Find("Information")?.gameObject;

        if (informationPanel != null)
        {
            informationPanel.SetActive(true);
        }
    }
}
