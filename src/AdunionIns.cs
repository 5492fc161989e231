/*
 * Lazily created singleton that holds the Java class of the native ad plug-in and forwards each
 * request to one of its static methods. InitAdunionInsCs must run before any other method, because
 * they all call through mAdUnionCls, which only it sets.
 */
using UnityEngine;

public class AdunionIns {
    private AndroidJavaClass mAdUnionCls;
    public AdunionIns()
    {

    }



    private static AdunionIns mInstrance = null;
    public static AdunionIns Instance
    {
        get
        {
            if (mInstrance == null)
            {
                mInstrance = new AdunionIns();
            }
            return mInstrance;
        }
    }

    /// <summary>
    /// 初始化 
    /// </summary>
    public void InitAdunionInsCs()
    {
        mAdUnionCls = new AndroidJavaClass("com.ltad.unions.JoyAd4Unity");
        // UnityPlayer and its currentActivity are needed only to hand the activity to
        // InitAdunionUnity, so the using blocks dispose both right after the call while
        // mAdUnionCls is kept.
        using (AndroidJavaClass unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityActivity.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                mAdUnionCls.CallStatic("InitAdunionUnity", activity);
            }
        }
    }

    /// <summary>
    /// 聚盟全屏广告banner点位
    /// </summary>
    /// <param name="adpoint"></param>
    public void ShowFullScreenAdCs(string adpoint)
    {
        mAdUnionCls.CallStatic("ShowAd", adpoint);
    }

    /// <summary>
    /// 聚盟横幅广告banner
    /// </summary>
    /// <param name="position"></param>
    public void ShowBannerAdCs(int position)
    {
        mAdUnionCls.CallStatic("ShowBannerAd", position);
    }

    public void CloseBannerAdCs()
    {
        mAdUnionCls.CallStatic("CloseBannerAd");
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void DestroyAdsCs()
    {
        mAdUnionCls.CallStatic("DestroyAds");
    }
}
