/*
 * Bridges the game to the Android activity through Unity's Java interop. Outgoing calls fetch the
 * UnityPlayer currentActivity and invoke a named Java method on it, while public methods taking
 * one object parse and log JSON replies. Awake keeps a single instance alive across scene loads,
 * and GetInstance hands it to MainMenu and StoreController. Start caches the activity in ao; five
 * seconds later it calls "verified" and sends a JSON block of placeholder role data. The small
 * classes at the end define the JSON shapes and the status codes that the callbacks compare
 * against.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;

public class SDKManager : MonoBehaviour{

	/// <summary>
	/// Awake sets this to the first SDKManager that wakes, and later duplicates destroy themselves.
	/// </summary>
	private static SDKManager instance;


	private SDKManager() {}

	/// <summary>
	/// Returns the object registered by Awake, so calls made after that Awake reach the surviving
	/// instance.
	/// </summary>
	public static SDKManager GetInstance()
	{
		if (instance == null) {
			instance = new SDKManager();
		}
		return instance;
	}



    /// <summary>
    /// Filled in Start. JumpCool, InitializeAds, InitializeAds2 and SDKVerified all use ao, so they
    /// need Start to have run first.
    /// </summary>
    private AndroidJavaClass ac;
    private AndroidJavaObject ao;


	string[] ads = new string[4];

	// Use this for initialization
	   void Awake () {
		// Gives the GameObject a fixed name, whatever it was called in the scene.
		name = "SDKManager";

		// If an instance already exists, this copy is destroyed at once, so a scene that holds
		// another SDKManager keeps the first one.
		if (instance) {

			DestroyImmediate(gameObject);

		} else {
			
			DontDestroyOnLoad (gameObject);

			instance = this;

		}
	}


    void Start () {

        // currentActivity is UnityPlayer's static reference to the running Android activity,
        // cached here for the calls below.
        ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ao = ac.GetStatic<AndroidJavaObject>("currentActivity");

        StartCoroutine(SDKVerified());
    }

    private IEnumerator SDKVerified() {

        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 this wait does not finish
        // until time resumes.
        yield return new WaitForSeconds(5);

        ao.Call("verified");

        // Every field gets a fixed placeholder, "default" for strings and 0 for numbers, and
        // JsonUtility writes each field under its own name.
        SendInfo sendInfo = new SendInfo();

        sendInfo.roleId = "default";
        sendInfo.roleName = "default";
        sendInfo.roleLevel = 0;
        sendInfo.realmId = "default";
        sendInfo.realmName = "default";
        sendInfo.chapter = "default";
        sendInfo.combatValue = 0;
        sendInfo.pointValue = 0;

        string sendinfoString = JsonUtility.ToJson(sendInfo);

        Debug.Log(sendinfoString);

        ao.Call("sendInfo", sendinfoString);

    }


	/// <summary>
	/// Forwards to whichever activity method Method names, passing an ad id, an open id and two
	/// integers.
	/// </summary>
	private void InitializeAds(string Method, string adId, string openId, int param, int limit)
	{

		ao.Call (Method, adId , openId , param, limit); 
		
	}
	private void InitializeAds2(string Method, string[] adIds, string openId, int gravity, int limit)
	{
		ao.Call (Method, adIds , openId , gravity, limit); 
		
	}

    /// <summary>
    /// Looks up the activity afresh instead of using ao, so it does not depend on Start having run.
    /// </summary>
    public void ShowPay(string productName, string productDesc, int amount,int param) {

        if (Application.platform == RuntimePlatform.Android){
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("pay", productName ,productDesc ,amount , param );
        }
    }

    public void JumpCool() {
        ao.Call("jump", 3);
    }

	/// <summary>
	/// Each AdType maps to one activity method called with param. ShowSplashAd is called without
	/// it, and any other AdType does nothing. The using block disposes the Java class.
	/// </summary>
	public void RequestAds(AdType Type ,int param){
		if (Application.platform == RuntimePlatform.Android){
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
				if (jo != null) {
					
					if (Type == AdType.ShowBanner) {
						jo.Call ("showBanner" , param);
					} else if (Type == AdType.CloseBanner) {
						jo.Call ("closeBanner", param);				
					}else if (Type == AdType.ShowNativeBanner) {
						jo.Call ("showNativeBanner" , param);
					} else if (Type == AdType.CloseNativeBanner) {
						jo.Call ("closeNativeBanner", param);				
					} else if (Type == AdType.ShowInterstitialAd) {
						jo.Call ("showInterstitialAd", param);
					} else if (Type == AdType.ShowReward) {
						jo.Call ("showRewardVideo" , param);
					} else if (Type == AdType.ShowManyAdIdInterstitialAd) {
						jo.Call ("showMultipleNativeInterstitialAd", param);
					} else if (Type == AdType.ShowNativeInterstitialAd) {
						jo.Call ("showNativeInterstitialAd", param);	
					} else if(Type == AdType.ShowSplashAd){
						jo.Call ("showSplashAd");
					}
				}
			}
		}
		
	}

    /// <summary>
    /// Runs only on Android, like RequestAds, and disposes the Java class.
    /// </summary>
    public void RequestAd(AdType Type)
    {
        if (Application.platform != RuntimePlatform.Android) return;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {

            // Uses the same mapping as RequestAds, but each method is called with no arguments.
            if (Type == AdType.ShowBanner)
            {
                jo.Call("showBanner");
            }
            else if (Type == AdType.CloseBanner)
            {
                jo.Call("closeBanner");
            }
            else if (Type == AdType.ShowNativeBanner)
            {
                jo.Call("showNativeBanner");
            }
            else if (Type == AdType.CloseNativeBanner)
            {
                jo.Call("closeNativeBanner");
            }
            else if (Type == AdType.ShowInterstitialAd)
            {
                jo.Call("showInterstitialAd");
            }
            else if (Type == AdType.ShowReward)
            {
                jo.Call("showRewardVideo");
            }
            else if (Type == AdType.ShowManyAdIdInterstitialAd)
            {
                jo.Call("showMultipleNativeInterstitialAd");
            }
            else if (Type == AdType.ShowNativeInterstitialAd)
            {
                jo.Call("showNativeInterstitialAd");
            }
            else if (Type == AdType.ShowSplashAd)
            {
                jo.Call("showSplashAd");
            }
        }
        jc.Dispose();
    }


    //广告回调处理
    public void onAdReady(System.Object obj)
    {
        Debug.Log("WDunity_onAdReady:" + obj.ToString());


    }

    public void onAdClose(System.Object obj)
    {
        Debug.Log("WDunity_onAdClose:" + obj.ToString());
    }

    public void onAdShow(System.Object obj)
    {
        Debug.Log("WDunity_onAdShow:" + obj.ToString());

    }

    public void onAdFailed(System.Object obj)
    {
        Debug.Log("WDunity_onAdFailed:" + obj.ToString());
    }

    public void onAdClick(System.Object obj)
    {
        Debug.Log("WDunity_onAdClick:" + obj.ToString());
    }

	public void onAdComplete(){

		// Adds 500 to the saved cash. A missing key reads as 0, so a first reward leaves 500, and
		// 1200 becomes 1700.
		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 500);

	}

    //支付回调处理

    public void paySuccess(System.Object obj)
    {
        Debug.Log("WD_LOG_paySuccess : " + (string)obj);

        // The reply is parsed as JSON with param and msg fields and logged, and no other state
        // changes.
        string objStr = obj.ToString();

        payCallBackInfo payCall = JsonUtility.FromJson<payCallBackInfo>(objStr);

        Debug.Log("WD :" + payCall.param);
        Debug.Log("WD :" + payCall.msg);


    }
    public void payFailed(System.Object obj)
    {
        Debug.Log("WD_LOG_payFailed : " + (string)obj);

        string objStr = obj.ToString();

        payCallBackInfo payCall = JsonUtility.FromJson<payCallBackInfo>(objStr);

        Debug.Log("WD :" + payCall.param);
        Debug.Log("WD :" + payCall.msg);



    }
    public void payCancel(System.Object obj)
    {
        Debug.Log("WD_LOG_payCancel : " + (string)obj);

        string objStr = obj.ToString();

        payCallBackInfo payCall = JsonUtility.FromJson<payCallBackInfo>(objStr);

        Debug.Log("WD :" + payCall.param);
        Debug.Log("WD :" + payCall.msg);



    }

    //////登录返回函数处理

    public void onLogin(System.Object obj)
    {
        Debug.Log("WD_LOG_onLogin : " + (string)obj);
        string objStr = obj.ToString();
        loginVerifiedSendInfoCallBackInfo logincallbackinfo = JsonUtility.FromJson<loginVerifiedSendInfoCallBackInfo>(objStr);

        Debug.Log("WD :" + logincallbackinfo.code);
        Debug.Log("WD :" + logincallbackinfo.msg);

        // Codes are compared as strings against the text of the integer constants, so "301"
        // matches CODE_LOGIN_SUCCESS and "310" matches CODE_LOGIN_FAILED.
        if (logincallbackinfo.code == callBcakState.CODE_LOGIN_SUCCESS.ToString())
        {

        }
        else if (logincallbackinfo.code == callBcakState.CODE_LOGIN_FAILED.ToString())
        {

        }
        else if (logincallbackinfo.code == callBcakState.CODE_LOGIN_CANCEL.ToString())
        {

        }
    }

    public void onSendInfo(System.Object obj)
    {
        Debug.Log("WD_LOG_onSendInfo : " + (string)obj);
        string objStr = obj.ToString();
        loginVerifiedSendInfoCallBackInfo logincallbackinfo = JsonUtility.FromJson<loginVerifiedSendInfoCallBackInfo>(objStr);

        Debug.Log("WD :" + logincallbackinfo.code);
        Debug.Log("WD :" + logincallbackinfo.msg);

        // "501" matches the success branch and "510" the failure branch, and any other code
        // matches neither.
        if (logincallbackinfo.code == callBcakState.CODE_SEND_INFO_SUCCESS.ToString())
        {

        }
        else if (logincallbackinfo.code == callBcakState.CODE_SEND_INFO_FAILED.ToString())
        {

        }
    }

    public void onVerified(System.Object obj)
    {
        Debug.Log("WD_LOG_onVerified : " + (string)obj);
        string objStr = obj.ToString();
        loginVerifiedSendInfoCallBackInfo logincallbackinfo = JsonUtility.FromJson<loginVerifiedSendInfoCallBackInfo>(objStr);

        Debug.Log("WD :" + logincallbackinfo.code);
        Debug.Log("WD :" + logincallbackinfo.msg);

        // Matched as strings, "401" to "403" are the success codes and "410" and "411" are the
        // failure codes.
        if (logincallbackinfo.code == callBcakState.CODE_VERIFIED_SUCCESS_18_TO_MAX.ToString())
        {

        }
        else if (logincallbackinfo.code == callBcakState.CODE_VERIFIED_SUCCESS_16_TO_18.ToString())
        {

        }
        else if (logincallbackinfo.code == callBcakState.CODE_VERIFIED_SUCCESS_0_TO_16.ToString())
        {

        }
        else if (logincallbackinfo.code == callBcakState.CODE_VERIFIED_FAILED_RESUME_GAME.ToString())
        {

        }
        else if (logincallbackinfo.code == callBcakState.CODE_VERIFIED_FAILED_STOP_GAME.ToString())
        {

        }
    }

	/// <summary>
	/// Does something only on Android; elsewhere the Escape path in MainMenu ends here with no
	/// effect.
	/// </summary>
	public void Quit_Unity() {

		if (Application.platform == RuntimePlatform.Android) {

			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){

				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				if (jo != null)
				{
					jo.Call("Quit");
				}
			}
		}
		
    }
}

/// <summary>
/// Serialized by JsonUtility in SDKVerified, so each field name becomes a JSON key.
/// </summary>
class SendInfo
{
    public string roleId;
    public string roleName;
    public int roleLevel;
    public string realmId;
    public string realmName;
    public string chapter;
    public int combatValue;
    public int pointValue;
}

//广告回调
public class adCallBackInfo
{
    public string type;
    public string param;
    public string msg;
}

// 支付返回值
public class payCallBackInfo
{
    /// <summary>
    /// Filled by JsonUtility.FromJson in the pay callbacks, and keys missing from the JSON leave
    /// their fields null.
    /// </summary>
    public string param;
    public string msg;
}

//登录 防沉迷 上传 返回值
public class loginVerifiedSendInfoCallBackInfo
{
    /// <summary>
    /// Shared by the login, send-info and verification replies. code is a string, so the checks
    /// compare it with the constants' ToString text.
    /// </summary>
    public string code;
    public string msg;
}

//登录模块状态码
public class callBcakState
{
    /// <summary>
    /// Codes are grouped by hundreds: 1xx for init, 3xx for login, 4xx for verification and 5xx for
    /// sending info. Within a group, x01 is success and x10 is failure.
    /// </summary>
    public static int CODE_INIT_SDK_ACTIVITY_SUCCESS = 101;//初始化成功
    public static int CODE_INIT_SDK_ACTIVITY_FAILED = 110;//初始化失败

    public static int CODE_LOGIN_SUCCESS = 301;//登陆成功
    public static int CODE_LOGIN_FAILED = 310;//登陆失败
    public static int CODE_LOGIN_CANCEL = 320;//登陆取消

    public static int CODE_VERIFIED_SUCCESS_18_TO_MAX = 401;//防沉迷中 大于18岁的用户可以游戏完成
    public static int CODE_VERIFIED_SUCCESS_16_TO_18 = 402;//防沉迷中 16-18岁的用户可以游戏完成
    public static int CODE_VERIFIED_SUCCESS_0_TO_16 = 403;//防沉迷中   16岁 以下可以游戏完成
    public static int CODE_VERIFIED_FAILED_RESUME_GAME = 410;//防沉迷中 失败回调 回调后游戏继续	   
    public static int CODE_VERIFIED_FAILED_STOP_GAME = 411;//防沉迷中 失败回调 回调后需要退出游戏

    public static int CODE_SEND_INFO_SUCCESS = 501;//上传信息成功
    public static int CODE_SEND_INFO_FAILED = 510;//上传信息失败
}
