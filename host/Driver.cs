// The host's commands: what a phone and NGUI would do to the running scene (see README).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Host
{
	public class Driver
	{
		public const float FrameTime = 1f / 30f;
		/// <summary>Billing callbacks: only the billing service may send them.</summary>
		static readonly string[] Grants = { "ActiveGame", "BuyPlayerSuccess", "SetWeaponFullLevle", "SaveMeByMoney", "BuyGilfOne", "BuyGilfTwo" };

		public static Driver StartGame(string prefsFile)
		{
			Start(prefsFile);
			GameScene.Build();
			Engine.Frame(FrameTime);
			return new Driver();
		}

		public static Driver StartAdTest(string prefsFile)
		{
			Start(prefsFile);
			GameScene.BuildAdTest();
			Engine.Frame(FrameTime);
			return new Driver();
		}

		static void Start(string prefsFile)
		{
			Engine.Reset();
			if (prefsFile != null) Engine.UsePrefsFile(prefsFile);
			Engine.BeginScene();
		}

		/// <summary>Runs frames for the given seconds of real time, or until the program quits.</summary>
		public void Wait(float seconds)
		{
			int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
			for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame(FrameTime);
		}

		/// <summary>Runs one command line; false once the program should end.</summary>
		public bool Execute(string line)
		{
			string[] w = Split(line);
			if (w.Length == 0) return true;
			switch (w[0])
			{
				case "quit":
					return false;
				case "wait":
					Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
					break;
				case "click":
					Click(w[1], w[2], w.Length > 3 ? Parse(w[3]) : null);
					break;
				case "slide":
					Find(w[1]).GetComponent<UISlider>().sliderValue = float.Parse(w[2], CultureInfo.InvariantCulture);
					break;
				case "check":
					Find(w[1]).GetComponent<UICheckbox>().isChecked = w[2] == "on";
					break;
				case "swipe":
					Swipe(w[1] == "up" ? 100f : -100f);
					break;
				case "tilt":
					Engine.SetAcceleration(new Vector3(0, float.Parse(w[1], CultureInfo.InvariantCulture), 0));
					break;
				case "key":
					Engine.PressKey(w[1] == "home" ? KeyCode.Home : KeyCode.Escape);
					Engine.Frame(FrameTime);
					break;
				case "gui":
					Engine.ClickGui(line.Trim().Substring(3).Trim());
					Engine.Frame(FrameTime);
					break;
				case "background":
					Engine.SendToAll("OnApplicationPause", true);
					Engine.Frame(FrameTime);
					break;
				case "show":
					Engine.Print(Show());
					break;
				default:
					Engine.Print("unknown command: " + w[0]);
					break;
			}
			return !Engine.QuitRequested;
		}

		public void Click(string objectName, string method, object arg)
		{
			if (Array.IndexOf(Grants, method) >= 0)
			{
				Engine.Print("refused: " + method + " is sent by the billing service only");
				return;
			}
			GameObject go = Find(objectName);
			if (go == null) return;
			if (arg == null) go.SendMessage(method);
			else go.SendMessage(method, arg);
			Engine.Frame(FrameTime);
		}

		void Swipe(float dy)
		{
			Vector3 from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			Engine.SetMouse(from, true, false);
			Engine.Frame(FrameTime);
			Engine.SetMouse(from + new Vector3(0, dy, 0), false, false);
			Engine.Frame(FrameTime);
			Engine.SetMouse(from + new Vector3(0, dy, 0), false, true);
			Engine.Frame(FrameTime);
		}

		static GameObject Find(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) Engine.Print("no object named " + name);
			return go;
		}

		static object Parse(string arg)
		{
			int i;
			float f;
			if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
			if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
			return arg;
		}

		static string[] Split(string line)
		{
			System.Collections.Generic.List<string> words = new System.Collections.Generic.List<string>();
			StringBuilder word = null;
			bool quoted = false;
			foreach (char c in line)
			{
				if (c == '"') { quoted = !quoted; if (word == null) word = new StringBuilder(); }
				else if (char.IsWhiteSpace(c) && !quoted) { if (word != null) words.Add(word.ToString()); word = null; }
				else (word = word ?? new StringBuilder()).Append(c);
			}
			if (word != null) words.Add(word.ToString());
			return words.ToArray();
		}

		/// <summary>The screens shown, the text of their active labels, the player and the saved coins.</summary>
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			GameManager gm = GameManager.Instance;
			if (gm == null) return "(no game scene)";
			foreach (Transform screen in gm.GUIManager.GUIParent)
			{
				if (!screen.gameObject.activeInHierarchy) continue;
				sb.Append("screen: ").Append(screen.name).Append('\n');
				foreach (UILabel label in screen.GetComponentsInChildren<UILabel>())
				{
					if (label.gameObject.activeInHierarchy && label.text != "")
					{
						sb.Append("  ").Append(label.name).Append(": ").Append(label.text).Append('\n');
					}
				}
			}
			if (gm.MysteryBoxControler.MysteryBoxPanel.activeInHierarchy)
			{
				sb.Append("mystery box: ").Append(gm.MysteryBoxControler.PropNameLabel.text).Append('\n');
			}
			if (gm.Player != null)
			{
				CharacterControl cc = gm.Player.GetComponent<CharacterControl>();
				sb.Append("player: ").Append((int)cc.CurrentMeters).Append(" m, ").Append(cc.CurrentCoins).Append(" coins, ")
					.Append(cc.IsAlive() ? (gm.IsPaused ? "paused" : "running") : "dead")
					.Append(cc.IsInMagnetTime() ? ", magnet" : "").Append(gm.PlayerVarManager.AccelerVar.CurrentAccelerRate != 1 ? ", boost" : "").Append('\n');
			}
			sb.Append("saved coins: ").Append(gm.GetPlayerTotalCoin());
			return sb.ToString();
		}
	}
}
