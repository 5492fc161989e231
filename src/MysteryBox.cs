using UnityEngine;

/// <summary>
/// 神秘箱子
/// Each box opens the panel and grants one counted prop, named on PropNameLabel. After a run the
/// boxes collected open one after another; closing the last shows the results kept here.
/// </summary>
public class MysteryBox : MonoBehaviour {
	public GameObject MysteryBoxPanel;
	public UILabel PropNameLabel;
	/// <summary>
	/// Names of the counted props, by the id GameManager.AddPropCount takes.
	/// </summary>
	public string[] PropNames;
	[HideInInspector]
	public bool IsGameResultShow;
	[HideInInspector]
	public int GameResultMysBoxCount;
	
	private int m_Score;
	private int m_Distance;
	private int m_Coin;
	
	public void SetResultValue(int score, int distance, int coin)
	{
		m_Score = score;
		m_Distance = distance;
		m_Coin = coin;
	}
	
	public void ShowMysteryBox()
	{
		int propId = Random.Range(0, PropNames.Length);
		GameManager.Instance.AddPropCount(propId);
		PropNameLabel.text = PropNames[propId];
		MysteryBoxPanel.SetActiveRecursively(true);
	}
	
	//关闭按钮
	void CloseMysteryBox()
	{
		MysteryBoxPanel.SetActiveRecursively(false);
		if(IsGameResultShow)
		{
			GameResultMysBoxCount--;
			if(GameResultMysBoxCount > 0)
			{
				ShowMysteryBox();
			}
			else
			{
				IsGameResultShow = false;
				GameManager.Instance.GameResultAction(m_Score, m_Distance, m_Coin);
			}
		}
	}
}
