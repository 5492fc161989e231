using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏进行界面
/// The playing screen: pause button, current prop icon, score and coin labels, the 3-2-1 count
/// before play goes on, the distance banner and the +1 coin effect.
/// </summary>
public class PlayingShow : MonoBehaviour {
	public Collider Button_PauseCollider;
	public UISprite PropSprite;
	public UILabel ScoreLabel;
	public UILabel GoldLabel;
	public UILabel CountLabel;
	public UILabel MileageLabel;
	public GameObject AddCoinObject;
	
	/// <summary>
	/// A screen opened on a resume or a revival shows the run's coins at once.
	/// </summary>
	void Start()
	{
		GoldLabel.text = GameManager.Instance.Player.GetComponent<CharacterControl>().CurrentCoins.ToString();
	}
	
	/// <summary>
	/// Counts 3-2-1 on CountLabel, then sends method to the object named objName.
	/// </summary>
	public void StartCount(string objName, string method)
	{
		StartCoroutine(IEStartCount(objName, method));
	}
	
	IEnumerator IEStartCount(string objName, string method)
	{
		for(int i = 3; i > 0; i--)
		{
			CountLabel.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}
		CountLabel.text = string.Empty;
		GameObject.Find(objName).SendMessage(method);
	}
	
	/// <summary>
	/// Shows the distance reached, e.g. 1000M, for 2 seconds.
	/// </summary>
	public IEnumerator ShowMileageMeters(int meters)
	{
		MileageLabel.text = meters + "M";
		yield return new WaitForSeconds(2f);
		MileageLabel.text = string.Empty;
	}
	
	public void AddCoinAniPlay()
	{
		StartCoroutine(IEAddCoinAniPlay());
	}
	
	IEnumerator IEAddCoinAniPlay()
	{
		AddCoinObject.SetActiveRecursively(true);
		yield return new WaitForSeconds(1f);
		AddCoinObject.SetActiveRecursively(false);
	}
}
