/*
 * Checks that calls on the SDKManager singleton reach the platform activity, and that native
 * callbacks come back into the game. Calls are confirmed by the "[activity]" lines in Log.
 * Callbacks are simulated with SendMessage and a JSON payload, and their codes or messages are
 * confirmed by the "WD" log lines.
 */
using UnityEngine;
using Xunit;

public class SdkTests : GameTest
{
	[Fact]
	public void AdsPayLoginAndVerificationGoThroughTheActivity()
	{
		ToMenu();
		Assert.Contains("[activity] showBanner()", Log);
		Assert.DoesNotContain("showRewardVideo", Log);
		SDKManager sdk = SDKManager.GetInstance();
		Assert.Same(Find<SDKManager>(), sdk);

		sdk.RequestAds(AdType.ShowReward, 2);
		Assert.Contains("[activity] showRewardVideo(2)", Log);
		sdk.ShowPay("coins", "1000 coins", 600, 7);
		Assert.Contains("[activity] pay(coins, 1000 coins, 600, 7)", Log);
		// A payment here fails, and the failure log echoes the last argument, 7.
		Assert.Contains("WD_LOG_payFailed : ", Log);
		Assert.Contains("WD :7", Log);

		GameObject.Find("SDKManager").SendMessage("onLogin", "{\"code\":\"301\",\"msg\":\"ok\"}");
		Assert.Contains("WD_LOG_onLogin", Log);
		Assert.Contains("WD :301", Log);
		GameObject.Find("SDKManager").SendMessage("onAdShow", "banner");
		Assert.Contains("WDunity_onAdShow:banner", Log);

		Assert.DoesNotContain("verified", Log);
		// Verification and the role info are sent only after the menu has run for a while, not on
		// entry.
		Run(2f);
		Assert.Contains("[activity] verified()", Log);
		Assert.Contains("[activity] sendInfo({\"roleId\":\"default\"", Log);
		GameObject.Find("SDKManager").SendMessage("onVerified", "{\"code\":\"401\",\"msg\":\"adult\"}");
		GameObject.Find("SDKManager").SendMessage("onSendInfo", "{\"code\":\"501\",\"msg\":\"sent\"}");
		Assert.Contains("WD :adult", Log);
		Assert.Contains("WD :sent", Log);

		sdk.JumpCool();
		Assert.Contains("[activity] jump(3)", Log);
		sdk.Quit_Unity();
		Assert.True(Host.Quit);
	}

	[Fact]
	public void EachAdTypeReachesItsActivityMethod()
	{
		ToMenu();
		SDKManager sdk = SDKManager.GetInstance();
		sdk.RequestAd(AdType.CloseBanner);
		sdk.RequestAd(AdType.ShowNativeBanner);
		sdk.RequestAd(AdType.CloseNativeBanner);
		sdk.RequestAd(AdType.ShowManyAdIdInterstitialAd);
		sdk.RequestAd(AdType.ShowSplashAd);
		// AdType.Null produces no activity line; the exact contiguous block below proves nothing
		// was logged for it.
		sdk.RequestAd(AdType.Null);
		sdk.RequestAds(AdType.ShowBanner, 1);
		sdk.RequestAds(AdType.ShowNativeInterstitialAd, 4);
		// Carriage returns are removed so the check holds with either line-ending style.
		Assert.Contains("[activity] closeBanner()\n[activity] showNativeBanner()\n[activity] closeNativeBanner()\n[activity] showMultipleNativeInterstitialAd()\n[activity] showSplashAd()\n[activity] showBanner(1)\n[activity] showNativeInterstitialAd(4)", Log.Replace("\r", ""));
	}

	[Fact]
	public void OneSdkManagerLivesOnAcrossScenes()
	{
		ToMenu();
		SDKManager sdk = Find<SDKManager>();
		GameMusicSetter music = GameMusicSetter.instance;
		Load("Splash");
		Run(2.5f);
		// Unity's bool conversion is false for destroyed objects, so these checks show that both
		// objects survived loading the Splash scene.
		Assert.True(sdk);
		Assert.True(music);
		Assert.Same(music, GameMusicSetter.instance);
		Assert.Same(sdk, SDKManager.GetInstance());
	}
}
