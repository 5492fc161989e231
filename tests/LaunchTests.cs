using Xunit;

public class LaunchTests : HostTest
{
	[Fact]
	public void FirstLaunchSeedsCoinsShowsStartScreenPlaysMenuMusicAndAd()
	{
		string shown = Run("show");
		Assert.Contains("screen: Start_Group", shown);
		Assert.Contains("saved coins: 1000", shown);
		Assert.Contains("[audio] GUIMusic: Menu_Music", Output.ToString());
		Assert.Contains("ShowAd(gamestart)", Output.ToString());
		Assert.Equal("Canbuy", UnityEngine.PlayerPrefs.GetString(Gm.WeaponsKey[0] + "CanBUY"));
	}
}
