/*
 * These static accessors over PlayerPrefs hold counters, flags and timestamps that are shared
 * across scenes. Each property reads or writes its key directly with no cache, so a value set in
 * one scene is visible in the next. Each timestamp uses a pair of methods: the Read method loads
 * the stored text into a static DateTime field, and the Refresh method writes that field back as
 * text.
 */
using UnityEngine;
using System;

public class GlobalValue : MonoBehaviour
{
    public static int[] TheRecordNumber; //存储所有关卡的最佳纪录
    private static string star = "Star";
    /// <summary>
    /// 星星数
    /// </summary>
    public static int Star
    {
        // Each get reads PlayerPrefs and returns 0 for a key never written; each set writes at
        // once and does not call PlayerPrefs.Save.
        get { return PlayerPrefs.GetInt(star,0); }
        set { PlayerPrefs.SetInt(star, value); }
    }
    private static string coin = "Coin";
    /// <summary>
    /// 金币数
    /// </summary>
    public static int Coin
    {
        get { return PlayerPrefs.GetInt(coin,0); }
        set { PlayerPrefs.SetInt(coin, value); }
    }
    /// <summary>
    /// The key strings are public and not readonly, so reassigning one makes its property read and
    /// write a different key.
    /// </summary>
    public static string apple = "apple";
    /// <summary>
    /// 苹果数
    /// </summary>
    public static int Apple
    {
        get { return PlayerPrefs.GetInt(apple, 0); }
        set { PlayerPrefs.SetInt(apple, value); }
    }
    public static string sevenDayValue= "sevenDayValue";
    public static int SevenDayValue
    {
        get { return PlayerPrefs.GetInt(sevenDayValue, 0); }
        set { PlayerPrefs.SetInt(sevenDayValue, value); }
    }

    public static string videoAppear = "videoAppear";//是否播放获取道具视频
    public static int VideoAppear
    {
        get {
            // Unlike the plain getters, this one writes the default 0 on first read, so the key
            // exists afterwards; the value returned is the same either way.
            if (!PlayerPrefs.HasKey(videoAppear))
            {
                PlayerPrefs.SetInt(videoAppear, 0);
            }
            return PlayerPrefs.GetInt(videoAppear, 0); }
        set { PlayerPrefs.SetInt(videoAppear, value); }
    }

    public static string uiTpyeAppear = "uiTpyeAppear";//加载ui类型
    public static int UITpyeAppear
    {
        get {
            if (!PlayerPrefs.HasKey(uiTpyeAppear))
            {
                // This key defaults to 1 rather than 0.
                PlayerPrefs.SetInt(uiTpyeAppear, 1);
            }
            return PlayerPrefs.GetInt(uiTpyeAppear, 1); }
        set { PlayerPrefs.SetInt(uiTpyeAppear, value); }
    }

    public static string commentAppear = "commentAppear";//评论类型
    public static int CommentAppear
    {
        get {
            if (!PlayerPrefs.HasKey(commentAppear))
            {
                PlayerPrefs.SetInt(commentAppear, 0);
            }
            return PlayerPrefs.GetInt(commentAppear, 0); }
        set { PlayerPrefs.SetInt(commentAppear, value); }
    }
    /// <summary>
    /// This field is separate from the AllSoundPlay property below, which neither reads nor writes
    /// it.
    /// </summary>
    public static bool allSoundPlay;
    /// <summary>
    /// all 声音播放
    /// </summary>
    public static bool AllSoundPlay
    {
        // The value is stored as an int, and only 1 counts as true. A missing key reads as 0, so
        // the property returns false until it is set.
        get{return PlayerPrefs.GetInt("allSoundPlay")==1?true:false;}
        set{PlayerPrefs.SetInt("allSoundPlay", value?1:0);}
    }
    public static string getNoTest_BL = "getNoTest_BL";
    /// <summary>
    /// 获取不用审核的比例
    /// </summary>
    public static int GetNoTest_BL
    {
        // A missing key reads as 100 here.
        get { return PlayerPrefs.GetInt(getNoTest_BL,100); }
        set { PlayerPrefs.SetInt(getNoTest_BL,value); }
    }
    public static string budan="budan";
    /// <summary>
    /// 星期补单
    /// </summary>
    public static int Budan
    {
        get { return PlayerPrefs.GetInt(budan,0); }
        set { PlayerPrefs.SetInt(budan, value); }
    }

    public static string getShowAdsLevel = "getShowAdsLevel";
    /// <summary>
    /// 开始弹插屏的关卡
    /// </summary>
    public static int GetShowAdsLevel
    {
        get { return PlayerPrefs.GetInt(getShowAdsLevel,0); }
        set { PlayerPrefs.SetInt(getShowAdsLevel, value); }
    }

    public static DateTime LastChoujiangTime;
    /// <summary>
    /// 读取上次抽奖时间
    /// </summary>
    public static void ReadLastChoujiangTime()
    {
        // GetString returns an empty string for a missing key, which is treated as a first run:
        // the time is set to one day ago and saved at once.
        string lastTime = PlayerPrefs.GetString("LastChoujiangTime");
        if (lastTime==string.Empty)
        {
            LastChoujiangTime = DateTime.Now.AddDays(-1);
            RefreshLastChoujiangTime();
        }
        else
        {
            // A stored string that DateTime.Parse rejects is ignored. LastChoujiangTime then keeps
            // its previous value, which is DateTime.MinValue if it was never set during this run.
            try
            {
                LastChoujiangTime = DateTime.Parse(lastTime);
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// 刷新上次抽奖时间
    /// </summary>
    public static void RefreshLastChoujiangTime()
    {
        // ToString here and DateTime.Parse on read both use the current culture, so the round trip
        // relies on the culture being the same when the value is read back.
        PlayerPrefs.SetString("LastChoujiangTime",LastChoujiangTime.ToString() );
    }

    public static DateTime LastAutoOpenChoujiangTime;
    /// <summary>
    /// 读取上次自动呼出转盘抽奖界面的时间
    /// </summary>
    public static void ReadLastAutoOpenChoujiangTime()
    {
        // This follows the same scheme as ReadLastChoujiangTime, with its own key and field.
        string lastTime = PlayerPrefs.GetString("LastAutoOpenChoujiangTime");
        if (lastTime == string.Empty)
        {
            LastAutoOpenChoujiangTime = DateTime.Now.AddDays(-1);
            RefreshLastAutoOpenChoujiangTime();
        }
        else
        {
            try
            {
                LastAutoOpenChoujiangTime = DateTime.Parse(lastTime);
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// 刷新上次自动呼出转盘抽奖界面的时间
    /// </summary>
    public static void RefreshLastAutoOpenChoujiangTime()
    {
        PlayerPrefs.SetString("LastAutoOpenChoujiangTime", LastAutoOpenChoujiangTime.ToString());
    }
    /// <summary>
    /// This is only a key name; no property in this class reads or writes it.
    /// </summary>
    public static string sglib_coins="SGLIB_COINS";
}
