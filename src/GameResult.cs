/*
 * Result panel: enabling it turns on the result player camera and runs the first three players,
 * disabling turns that camera off, and ShowResult fills the labels.
 */
using UnityEngine;

/// <summary>
/// 用来显示游戏结果的class
/// </summary>
public class GameResult : MonoBehaviour {
	public UILabel DistanceLabel;
	public UILabel GotCoinsLabel;
		
	void Start()
	{
		Camera.mainCamera.GetComponent<GameManager>().Camera_Bg.SetActiveRecursively(false);
	}
	
	/// <summary>
    /// 显示游戏结果
    /// </summary>
    public void ShowResult(int distance, int coin)
    {
        // Distance gets a metre suffix, so 1250 shows as 1250M.
        DistanceLabel.text = distance.ToString()+"M";
        GotCoinsLabel.text = coin.ToString();
    }
	
	void OnEnable()
    {
        GameManager gameManager = Camera.mainCamera.GetComponent<GameManager>();
        GameObject[] players = gameManager.PlayerArray;
		gameManager.GameResultPlayerCamera.SetActiveRecursively(true);
		// Needs PlayerArray to hold at least three players, each with a WeaponParents holding its
		// animation.
		for (int i = 0; i < 3; i++)
        {
            Animation ani = players[i].GetComponent<WeaponParents>().PlayerAni;
            ani.clip = ani.GetClip("3CR_Run");
            ani.Play();
        }
    }
    void OnDisable()
    {
        GameManager.Instance.GameResultPlayerCamera.SetActiveRecursively(false);
    }
}
