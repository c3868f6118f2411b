// Stand-in for the game's ad service (interstitials and banners), which cannot run here.
// Each call writes one line naming the ad or banner asked for; nothing else.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowUnityHeyzappApplovin() => Console.WriteLine("ad: ShowUnityHeyzappApplovin");

	public void ShowUnityElseApplovin() => Console.WriteLine("ad: ShowUnityElseApplovin");

	public void ShowHeyzappOrApplovin() => Console.WriteLine("ad: ShowHeyzappOrApplovin");

	public void ShowBannerAtTop() => Console.WriteLine("ad: ShowBannerAtTop");

	public void HideBanner() => Console.WriteLine("ad: HideBanner");
}
