using UnityEngine;
using System.Collections;

/// <summary>
/// 枪
/// The carried gun. GameManager sets its stats from the weapon file and Create fills the
/// magazine. While the player lives it fires a Bullet at ShotTarget every ShotTime; an empty
/// magazine makes the player reload for about 3 seconds and is refilled.
/// </summary>
public class Gun : MonoBehaviour {
	public bool IsLongGun;
	public GameObject BulletPrefab;
	public Light muzzleFlash;
	public GameObject ShotEffect;
	public AudioClip ShotClip;
	
	[HideInInspector]
	public int MaxBulletNum;
	[HideInInspector]
	public float FirePower;
	[HideInInspector]
	public float ShotTime;
	[HideInInspector]
	public float BulletSpeed;
	[HideInInspector]
	public Transform ShotTarget;
	[HideInInspector]
	public CharacterControl PlayerControl;
	
	private int m_BulletNum;
	private float m_LastShotTime = -50f;
	
	public void Create()
	{
		m_BulletNum = MaxBulletNum;
	}
	
	void Update()
	{
		if(ShotTarget != null && PlayerControl != null && PlayerControl.IsAlive() && PlayerControl.ReloadBulletTime <= 0f && Time.time >= m_LastShotTime + ShotTime)
		{
			m_LastShotTime = Time.time;
			Shot();
		}
	}
	
	void Shot()
	{
		GameObject bulletGo = Instantiate(BulletPrefab) as GameObject;
		bulletGo.transform.position = muzzleFlash.transform.position;
		Bullet bullet = bulletGo.GetComponent<Bullet>();
		bullet.TargetTransform = ShotTarget;
		bullet.PlayerControl = PlayerControl;
		bullet.FirePower = FirePower;
		bullet.BulletSpeed = BulletSpeed;
		GameManager.Instance.GameAudioManager.PlayShotGunSound(ShotClip);
		StartCoroutine(ShotFlash());
		m_BulletNum--;
		if(m_BulletNum <= 0)
		{
			//重装子弹
			PlayerControl.ReloadBulletTime = 3f;
			m_BulletNum = MaxBulletNum;
		}
	}
	
	IEnumerator ShotFlash()
	{
		muzzleFlash.enabled = true;
		ShotEffect.renderer.enabled = true;
		yield return new WaitForSeconds(0.05f);
		muzzleFlash.enabled = false;
		ShotEffect.renderer.enabled = false;
	}
}
