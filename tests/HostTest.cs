// Every test builds the host's own game scene and drives it with the host's commands; the engine
// is one per process, so tests run one at a time.
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
	protected readonly StringWriter Output = new StringWriter();
	protected Driver Game;

	protected HostTest() : this(null) { }

	/// <summary>Starts the game, with the saved values in prefsFile when one is named.</summary>
	protected HostTest(string prefsFile)
	{
		Engine.Output = Output;
		GlobalVariables.SensitivityValue = 1;
		GlobalVariables.IsPauseToHowToPlay = false;
		Game = Driver.StartGame(prefsFile);
		UnityEngine.Random.seed = 1;
	}

	/// <summary>Runs host command lines and returns what they printed.</summary>
	protected string Run(params string[] lines)
	{
		int start = Output.GetStringBuilder().Length;
		foreach (string line in lines) Game.Execute(line);
		return Output.ToString().Substring(start);
	}

	protected GameManager Gm { get { return GameManager.Instance; } }
	protected CharacterControl Player { get { return Gm.Player.GetComponent<CharacterControl>(); } }

	/// <summary>From the start screen into a running game, past the camera intro.</summary>
	protected string StartRun()
	{
		return Run("click \"Main Camera\" ShowWeaponShop", "wait 2", "click \"Main Camera\" GameStart", "wait 2.5");
	}
}
