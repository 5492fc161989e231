/*
 * Test screen for the ad plug-in. Awake starts the plug-in, and OnGUI draws one full-width button
 * per full-screen ad point plus one for a bottom-left banner. Update removes the ads and quits on
 * Escape or Home.
 */
using UnityEngine;

public class AdunionEntry : MonoBehaviour
{
    private long mPreTime;
    private long mCurTime;
    private long mFps;
    // Use this for initialization
    void Awake()
    {
        AdunionIns.Instance.InitAdunionInsCs();
    }
    void Start()
    {
    }

    void OnGUI()
    {
        // GUILayout stacks these buttons vertically, each 80 pixels high and as wide as the
        // screen, and each passes its ad point name straight to the plug-in.
        if (GUILayout.Button("Show game start ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
        {
            AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
        }
        if (GUILayout.Button("Show game pause ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
        {
            AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
        }
        if (GUILayout.Button("Show game exit ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
        {
            AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
        }
        if (GUILayout.Button("Show game gift", GUILayout.Height(80), GUILayout.Width(Screen.width)))
        {
            AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
        }
        if (GUILayout.Button("Show default", GUILayout.Height(80), GUILayout.Width(Screen.width)))
        {

            AdunionIns.Instance.ShowFullScreenAdCs("gamedefault");
        }
        if (GUILayout.Button("Show banner ad", GUILayout.Height(80), GUILayout.Width(Screen.width)))
        {
            AdunionIns.Instance.ShowBannerAdCs(AdUnionBannerPos.POS_LEFT_BOTTOM);

        }
        GUILayout.Label("Aldenia adunion for unity.");
    }

    void Update()
    {

        // Ads are destroyed before Application.Quit, so the plug-in's DestroyAds runs on every
        // exit taken through these keys.
        if (Input.GetKeyDown(KeyCode.Escape)|| Input.GetKeyDown(KeyCode.Home))
        {
            AdunionIns.Instance.DestroyAdsCs();
            Application.Quit();
        }

    }
}
