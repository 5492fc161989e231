/*
 * Checks what a launch shows. A fresh start seeds 1000 coins, shows the start screen, plays menu
 * music, shows the start ad and marks the first weapon buyable. A second start from the same prefs
 * file keeps a changed total and loads the saved magnet level without exceptions.
 */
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

public class SavedLaunchTests : HostTest
{
	/// <summary>
	/// A unique temporary file per run, so no earlier save leaks in.
	/// </summary>
	static readonly string Prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "launch-" + System.Guid.NewGuid().ToString("N") + ".prefs");

	public SavedLaunchTests() : base(Prefs) { }

	[Fact]
	public void SecondLaunchWithTheSameSaveKeepsTheCoinTotal()
	{
		try
		{
			Assert.Contains("saved coins: 1000", Run("show"));
			Gm.SetPlayerTotalCoin(1234);
			PlayerPrefsX.SetIntArray("PropMagnet", new int[] { 2 });
			Game = Host.Driver.StartGame(Prefs);
			string shown = Run("show");
			Assert.DoesNotContain("[exception]", Output.ToString());
			Assert.Contains("磁铁7", Output.ToString());
			Assert.Contains("screen: Start_Group", shown);
			Assert.Contains("saved coins: 1234", shown);
		}
		finally
		{
			// Deleted even when an assertion fails.
			System.IO.File.Delete(Prefs);
		}
	}
}
