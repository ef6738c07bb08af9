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

	[Address(RVA = "0x57EEF8", Offset = "0x57EEF8", VA = "0x57EEF8")]
	[Token(Token = "0x60000F6")]
	public bool IsShowInterstitial(Data data)
	{
		return default(bool);
	}

	[Token(Token = "0x60000F7")]
	[Address(RVA = "0x57F100", Offset = "0x57F100", VA = "0x57F100")]
	public void OnInterstitialAdEnd(Data data)
	{
	}

	[Address(RVA = "0x57F19C", Offset = "0x57F19C", VA = "0x57F19C")]
	[Token(Token = "0x60000F8")]
	public void OnRewardedAdEnd()
	{
	}
}
