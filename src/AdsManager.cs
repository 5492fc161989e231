/*
 * Scene component that starts the ad plug-in in Awake and wraps AdunionIns calls for banners and
 * full-screen ads, so other objects can show ads without touching the Java bridge.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	
	// Use this for initialization
    void Awake()
    {
        AdunionIns.Instance.InitAdunionInsCs();

    }
	void Start () {
	}

    /// <summary>
    /// 显示底部广告
    /// </summary>
    public void ShowBottomADs()
    {
        AdunionIns.Instance.ShowBannerAdCs(AdUnionBannerPos.POS_MID_BOTTOM);
    }
    /// <summary>
    /// 显示顶部广告
    /// </summary>
    public void ShowTopADs()
    {
        // The current banner is closed first so only the top one remains; ShowBottomADs does not
        // close anything.
        CloseBannerAdCs();
        AdunionIns.Instance.ShowBannerAdCs(AdUnionBannerPos.POS_MID_TOP);
    }

    /// <summary>
    /// Destroys all banners.
    /// </summary>
    public void DestroyAllADs()
    {
        AdunionIns.Instance.DestroyAdsCs();
    }

    /// <summary>
    /// 显示全屏广告
    /// <param name="ad">广告点位</param>
    /// </summary>
    public void ShowFullScreenADs(string ad)
    {
        AdunionIns.Instance.ShowFullScreenAdCs(ad);
    }
    /// <summary>
    /// Closes the banner ad.
    /// </summary>
    public void CloseBannerAdCs() 
    {
        AdunionIns.Instance.CloseBannerAdCs();
    }
}
