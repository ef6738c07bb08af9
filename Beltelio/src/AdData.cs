using System;
using Il2CppDummyDll;
/// <summary>
/// Tracks when interstitial ads may be shown. The last interstitial time is private, so other code
/// can change it only through the methods below.
/// </summary>
[Token(Token = "0x2000035")]
public class AdData
{
	[Token(Token = "0x4000107")]
	[FieldOffset(Offset = "0x10")]
	private DateTime _interstitialTime;

	[Token(Token = "0x4000108")]
	[FieldOffset(Offset = "0x18")]
	public float checkTime;

	[FieldOffset(Offset = "0x1C")]
	[Token(Token = "0x4000109")]
	public float checkDuration;

	public AdData()
	{
		_interstitialTime = DateTime.Now;
	}

	[Address(RVA = "0x57EEF8", Offset = "0x57EEF8", VA = "0x57EEF8")]
	[Token(Token = "0x60000F6")]
	public bool IsShowInterstitial(Data data)
	{
		// The first interstitial waits firstTimeInterstitialDuration seconds, each later one
		// interstitialDuration seconds, counted from the last ad (or from the start of the game),
		// and only an ad that is ready is shown.
		checkTime = (float)(DateTime.Now - _interstitialTime).TotalSeconds;
		checkDuration = data.user.interstitialCount == 0 ? data.user.firstTimeInterstitialDuration : data.user.interstitialDuration;
		return checkTime >= checkDuration && data.game.system.InterstitialReady;
	}

	[Token(Token = "0x60000F7")]
	[Address(RVA = "0x57F100", Offset = "0x57F100", VA = "0x57F100")]
	public void OnInterstitialAdEnd(Data data)
	{
		_interstitialTime = DateTime.Now;
		data.user.interstitialCount++;
		data.user.Save();
	}

	[Address(RVA = "0x57F19C", Offset = "0x57F19C", VA = "0x57F19C")]
	[Token(Token = "0x60000F8")]
	public void OnRewardedAdEnd()
	{
		// A rewarded ad also restarts the wait for the next interstitial.
		_interstitialTime = DateTime.Now;
	}
}
