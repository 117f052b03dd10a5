/*
 * Plays the game through scripted sessions and checks the scenes, Settings.control and
 * GameControl.control afterwards. Each test opens a scene with Start and feeds command lines to
 * Start and Run, such as frame, call Class.Method with arguments, drag, click, toggle and wait. It
 * then reads objects back through GameObject.Find, Get and Text. Level data comes from one text
 * file per pack with one level per line, and Solution turns a level's letters into the world
 * points of a drag through its dots. One test runs Host.dll as two separate processes over one
 * data folder.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/* Jobs 1-16: the game, started from its scenes as a player would. */
public class GameTests : HostTest
{
	static readonly string[] Packs = { "Practice", "Entrance", "Easy", "Medium", "Hard", "Extreme" };

	static string Level(int pack, int level)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "OneStroke_Levels_" + Packs[pack - 1] + ".txt")).Split('\n')[level - 1];
	}

	/* The world point of each dot of a level, in letter order: the drag that solves it. */
	static string Solution(int pack, int level, int dots = int.MaxValue)
	{
		string data = Level(pack, level);
		// The level is a square of d by d cells, so d is the square root of the line length; a
		// 64-character line gives d = 8.
		int d = (int)Math.Sqrt(data.Length);
		// Letters are taken in alphabetic order and placed by their first index i: x = i % d - d/2
		// + 0.5 and y = d/2 - 0.5 - i / d with integer division, which centres the grid on the
		// origin with row 0 on top. For d = 8, i = 0 gives (-3.5, 3.5) and i = 63 gives (3.5,
		// -3.5). Invariant formatting keeps a dot as the decimal point in any culture.
		return "drag" + string.Concat(data.Where(c => c != '#').OrderBy(c => c).Take(dots).Select(c => data.IndexOf(c))
			.Select(i => FormattableString.Invariant($" {i % d - d / 2f + 0.5f} {d / 2f - 0.5f - i / d}")));
	}

	[Fact]
	public void TouchingADotOnTheLineCutsItBack()
	{
		Play(1, 5, "touch 9 9");
		Assert.Null(GameControl.control.linerender);
		// Substring(5) drops the leading "drag ", leaving x and y of the first three dots in
		// letter order.
		string[] dots = Solution(1, 5, 3).Substring(5).Split(' ');
		string a = dots[0] + " " + dots[1], b = dots[2] + " " + dots[3], c = dots[4] + " " + dots[5];
		// Going a, b, c and back onto b is expected to cut the line to the two points a and b and
		// to blank dot c again.
		Run("drag " + a + " " + b + " " + c + " " + b);
		Assert.Equal(2, GameControl.control.linerender.numPositions);
		Vector3 cWorld = new Vector3(float.Parse(dots[4], CultureInfo.InvariantCulture), float.Parse(dots[5], CultureInfo.InvariantCulture), 0);
		Assert.Equal("blankDotImage", GameObject.Find("Dot" + GameControl.control.GetNumberByposition(cWorld)).GetComponent<SpriteRenderer>().sprite.name);
		// Clicking the first dot cuts the line back to one point, and the level must not count as
		// completed.
		Run("click " + a);
		Assert.Equal(1, GameControl.control.linerender.numPositions);
		Assert.Null(GameObject.Find("Msg_LevelCompleted"));
	}

	/// <summary>
	/// Opens Start, picks the pack and starts the level, then runs five frames so the commands act
	/// on the loaded Game3D scene; the loading test below shows the switch needs frames to pass.
	/// </summary>
	void Play(int pack, int level, params string[] commands)
	{
		Start("Start", "frame", "call StartControl.GoToSelectLevel " + pack, "call StartControl.StartLevel " + level, "frame 5");
		Run(commands);
	}

	[Fact]
	public void StartScreenShowsStartUIAndGridWhenComingBackFromAGame()
	{
		Start("Start", "frame");
		Assert.True(GameObject.Find("StartUI").activeSelf);
		Assert.Null(GameObject.Find("SelectLevelUI"));
		Assert.StartsWith("firework", Get<ParticleSystemRenderer>("Firework").material.name);
		Assert.Equal("10 X 10", Text("Pack6"));
		// Set as if coming back from a game: reloading Start must then open the level grid and
		// clear the flag.
		Settings.control.isFromGame = true;
		Run("call StartControl.ShowStartUI");
		SceneManager.LoadScene("Start");
		Run("frame 2");
		Assert.NotNull(GameObject.Find("SelectLevelUI"));
		Assert.False(Settings.control.isFromGame);
	}

	[Fact]
	public void ClickSoundPlaysOnlyWhenTheToggleIsOn()
	{
		Start("Start", "frame", "call StartControl.CheckSoundSetting", "call StartControl.PlayClickSound");
		Assert.False(Get<AudioSource>("ClickSound").isPlaying);
		Run("toggle SoundSetting", "call StartControl.CheckSoundSetting", "call StartControl.PlayClickSound");
		Assert.True(Get<AudioSource>("ClickSound").isPlaying);
		Assert.Contains("Sound On:True", Log.ToString());
		// The setting lives in Settings.control and carries into the game scene, where toggling
		// again turns sound off.
		Run("call StartControl.GoToSelectLevel 1", "call StartControl.StartLevel 1", "frame 5", "toggle SoundSetting");
		Run("call GameControl.CheckSoundSetting", "call GameControl.PlayClickSound");
		Assert.False(Settings.control.IsSoundEnable);
		Assert.False(Get<AudioSource>("ClickSound").isPlaying);
	}

	[Fact]
	public void PackListCountsDoneLevels()
	{
		Start("Start", "frame");
		// Entries set to 1 count as done wherever they lie among the 300: the first and last here
		// give 2/300, while other packs stay at 0.
		Settings.control.LevelDataEasy[0] = 1;
		Settings.control.LevelDataEasy[299] = 1;
		Run("call StartControl.ShowSelectPackUI");
		Assert.Equal("2/300", Text("CountEasyText"));
		Assert.Equal("0/300", Text("CountPracticeText"));
	}

	[Fact]
	public void LevelGridShowsLockedOpenAndDoneLevels()
	{
		Start("Start", "frame");
		// 1 marks level 1 done, the default 0 leaves level 2 open and -1 locks level 3; pack 5 is
		// Hard, a 9 by 9 grid.
		Settings.control.LevelDataHard[0] = 1;
		Settings.control.LevelDataHard[2] = -1;
		Run("call StartControl.GoToSelectLevel 5");
		Assert.Equal("9 X 9", Text("PackNameText"));
		Assert.Equal("HardDoneBackground", Get<Image>("Level (1)").sprite.name);
		Assert.Equal("HardBackground", Get<Image>("Level (2)").sprite.name);
		Assert.Equal("LockBackground", Get<Image>("Level (3)").sprite.name);
		Assert.True(GameObject.Find("Level (3)").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.False(GameObject.Find("Level (2)").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.Equal("300", GameObject.Find("Level (300)").transform.FindChild("number").GetComponent<Text>().text);
		Assert.Equal("(1/300)", Text("LevelCount"));
	}

	[Fact]
	public void StartLevelLoadsGame3DWithTheLoadingBar()
	{
		Start("Start", "frame", "call StartControl.GoToSelectLevel 2", "call StartControl.StartLevel 7");
		// The loading bar is checked before any frame runs; the scene switch shows only after two
		// frames.
		Assert.True(GameObject.Find("StatusBar").activeSelf);
		Assert.True(Get<RectTransform>("StatusPrecess").sizeDelta.x > 0);
		Run("frame 2");
		Assert.Equal("Game3D", SceneManager.GetActiveScene().name);
		Assert.Equal("L7", Text("Titletext"));
		Assert.Equal("6 X 6", Text("Dimensiontext"));
	}

	[Fact]
	public void MenuShowsProgressSettingsStoreAndOpensTheChooser()
	{
		Start("Menu");
		// Three of 300 Medium levels done gives 1%.
		Settings.control.LevelDataMedium[0] = Settings.control.LevelDataMedium[1] = Settings.control.LevelDataMedium[2] = 1;
		Run("frame");
		Assert.Equal("1%", Text("Mediumprogress"));
		Assert.Contains("[admob] shows banner", Log.ToString());
		Run("call MenuScript.OpenSettings", "call MenuScript.StoreOpen");
		Assert.NotNull(GameObject.Find("SettingsMenu"));
		Assert.NotNull(GameObject.Find("StoreButton"));
		Run("call SettingsPopup.Close");
		Assert.Null(GameObject.Find("SettingsMenu"));
		Run("call MenuScript.StoreClose", "call MenuScript.LoadLevel 4", "frame 3");
		Assert.Null(GameObject.Find("StoreButton"));
		Assert.Equal("LevelChooser", SceneManager.GetActiveScene().name);
		Assert.Equal(4, Settings.control.SelectedPack);
	}

	[Fact]
	public void LevelChooserNumbersAndStartsALevel()
	{
		Start("LevelChooser", "frame");
		Assert.Equal("1", Text("Text0"));
		Assert.Equal("30", Text("Text29"));
		Assert.Null(GameObject.Find("LevelLeft"));
		Assert.NotNull(GameObject.Find("LevelRight"));
		Settings.control.SelectedPack = 3;
		// The index is 0-based: 4 opens the fifth level, shown as L5.
		Run("call SelectLevel.StartLevel 4", "frame");
		Assert.Equal("Game3D", SceneManager.GetActiveScene().name);
		Assert.Equal("L5", Text("Titletext"));
	}

	[Fact]
	public void PlayLaysOutTheDotsWithTheStartOnA()
	{
		Play(4, 300);
		string data = Level(4, 300);
		GameObject start = GameObject.FindWithTag("start");
		// Same mapping as Solution for an 8 by 8 grid: A at index i sits at x = i % 8 - 3.5, y =
		// 3.5 - i / 8; the start is not among the dot-tagged objects, hence the - 1.
		Assert.Equal(new Vector3(data.IndexOf('A') % 8 - 3.5f, 3.5f - data.IndexOf('A') / 8, 0), start.transform.position);
		Assert.Equal(data.Count(c => c != '#') - 1, GameObject.FindGameObjectsWithTag("dot").Length);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(6, 300)]
	public void DrawingThroughEveryDotCompletesTheLevel(int pack, int level)
	{
		Play(pack, level);
		// Locks the next level first, so the later check that it reads 0 shows that finishing this
		// level opened it; level 300 skips this.
		if (level < 300)
			Settings.control.LevelDataPractice[level] = -1;
		Run(Solution(pack, level), "wait 1");
		Assert.True(GameObject.Find("Msg_LevelCompleted").activeSelf);
		Assert.NotNull(GameObject.Find("Firework(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("dot"));
		// Pack 1 keeps progress in LevelDataPractice and pack 6 in LevelDataExtreme; level n is
		// index n - 1.
		int[] done = pack == 1 ? Settings.control.LevelDataPractice : Settings.control.LevelDataExtreme;
		Assert.Equal(1, done[level - 1]);
		Assert.Equal(0, done[level]);
	}

	[Fact]
	public void LineHintDrawsTheSolutionAndSpendsAHint()
	{
		Play(2, 3);
		Run("call GameControl.ShowHintCheck");
		Assert.True(Shown(GameControl.control.Msg_WatchVideo));
		Settings.control.hints = 2;
		Run("call GameControl.ShowHintCheck");
		Assert.True(Shown(GameControl.control.Msg_UseHints));
		Run("call GameControl.UseLineHint");
		LineRenderer hint = Get<LineRenderer>("ObjectHintLine");
		string data = Level(2, 3);
		Assert.Equal(data.Count(c => c != '#'), hint.numPositions);
		GameControl.control.Msg_UseHints.Close();
		// Drawing two dots afterwards leaves the hint line whole and the player's line at two
		// points, with one hint spent.
		Run(Solution(2, 3, 2));
		Assert.Equal(2, GameControl.control.linerender.numPositions);
		Assert.Equal(data.Count(c => c != '#'), hint.numPositions);
		Assert.Equal(1, Settings.control.hints);
		Assert.Equal("1", Text("DiamondCount"));
	}

	[Fact]
	public void FinishedVideoAddsAHintAndShowsTheMessage()
	{
		Play(1, 2, "call GameControl.ClickAddHint");
		Assert.True(Shown(GameControl.control.Msg_WatchVideo));
		Assert.True(GameControl.control.isStop);
		Run("call GameControl.ShowUnityRewardedAd");
		Assert.Equal(1, Settings.control.hints);
		Assert.True(Shown(GameControl.control.Msg_VideoCompleted));
		// The video-completed message must hide itself within two seconds.
		Run("wait 2");
		Assert.False(Shown(GameControl.control.Msg_VideoCompleted));
	}

	[Fact]
	public void AutoSolvingSpendsAHintAndMarksTheLevelDone()
	{
		Play(3, 4, "call GameControl.AutoSolvingCheck");
		Assert.True(Shown(GameControl.control.Msg_NoDiamond));
		Run("wait 2");
		Assert.False(Shown(GameControl.control.Msg_NoDiamond));
		Settings.control.hints = 1;
		Run("call GameControl.AutoSolvingCheck");
		Assert.True(Shown(GameControl.control.Msg_AutoSolving));
		GameControl.control.Msg_AutoSolving.Close();
		Run("call GameControl.AutoSolving", "wait 1");
		Assert.Equal(0, Settings.control.hints);
		Assert.Equal(1, Settings.control.LevelDataEasy[3]);
		Assert.Equal(0, Settings.control.LevelDataEasy[4]);
	}

	[Fact]
	public void NavigationMovesBetweenLevelsAndBackToTheGrid()
	{
		// Only the second level change in a row is expected to log an interstitial ad.
		Play(4, 9, "call GameControl.NextLevelCompleted", "frame");
		Assert.Equal("L10", Text("Titletext"));
		Assert.DoesNotContain("[admob] shows interstitial", Log.ToString());
		Run("call GameControl.NextLevelCompleted", "frame");
		Assert.Equal("L11", Text("Titletext"));
		Assert.Contains("[admob] shows interstitial", Log.ToString());
		Run("call GameControl.PreviousLevel", "frame", "call GameControl.NextLevel", "frame");
		Assert.Equal("L11", Text("Titletext"));
		Run("call GameControl.PreviousLevel", "frame");
		// After three dots are drawn, resetLevel must bring back every dot and remove the drawn
		// line.
		Run(Solution(4, 10, 3), "call GameControl.resetLevel");
		Assert.Equal(Level(4, 10).Count(c => c != '#') - 1, GameObject.FindGameObjectsWithTag("dot").Length);
		Assert.Null(GameObject.Find("Line(Clone)"));
		Run("call GameControl.Undo", "call GameControl.Restart", "frame");
		Assert.Equal(Level(4, 10).Count(c => c != '#') - 1, GameObject.FindGameObjectsWithTag("dot").Length);
		Run("call GameControl.Back", "frame 3");
		Assert.Equal("Start", SceneManager.GetActiveScene().name);
		Assert.Equal("8 X 8", Text("PackNameText"));
		Play(4, 80, "call GameControl.NextLevel", "frame");
		Assert.Equal("L81", Text("Titletext"));
	}

	[Fact]
	public void ProgressSurvivesARestartOfTheProgram()
	{
		string host = Path.Combine(AppContext.BaseDirectory, "Host.dll");
		// Runs Host.dll in a new dotnet process with the given scene, writes the commands to its
		// standard input and returns all it printed.
		string Program(string scene, string input)
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + host + "\" " + scene) { RedirectStandardInput = true, RedirectStandardOutput = true };
			// Both runs share this folder, where saved progress must survive between processes.
			info.Environment["UNITY_PERSISTENT_DATA_PATH"] = DataPath;
			using Process p = Process.Start(info);
			p.StandardInput.Write(input);
			// Closing standard input ends the command list; output is read to the end before
			// WaitForExit so a full output pipe cannot stall the child.
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
		Program("Start", "frame\ncall StartControl.GoToSelectLevel 1\ncall StartControl.StartLevel 2\nframe 5\n" + Solution(1, 2) + "\nwait 1\ncall GameControl.AddDiamond\n");
		string after = Program("Start", "frame\ncall StartControl.GoToSelectLevel 1\nshow\n");
		Assert.Contains("Level (2) [Untagged] (0, 0, 0) sprite=PracticeDoneBackground", after);
		Assert.Contains("Level (1) [Untagged] (0, 0, 0) sprite=PracticeBackground", after);
		Assert.Contains("(1/300)", after);
		// Newlines become tabs and a tab goes in front, so the entry hints, i, 1 is found as
		// consecutive fields even on the first line.
		Assert.Contains("\thints\ti\t1", "\t" + File.ReadAllText(Path.Combine(DataPath, "PlayerPrefs.txt")).Replace("\n", "\t"));
	}

	[Theory]
	[InlineData("ko_KR.UTF-8", "닫기")]
	[InlineData("ja_JP.UTF-8", "Cls")]
	[InlineData("C", "Close")]
	public void WordsFollowTheDeviceLanguage(string lang, string close)
	{
		string old = Environment.GetEnvironmentVariable("LANG");
		// The language is taken from LANG; finally puts the old value back so later tests see it.
		Environment.SetEnvironmentVariable("LANG", lang);
		try
		{
			Play(1, 1);
			Assert.Equal(close, Settings.control.getWording(2));
			Assert.Equal(Settings.control.getWording(28), Get<Image>("LevelCompleteTitle").sprite.name);
			Assert.Equal(Settings.control.getWording(15), Text("NeedText"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", old);
		}
	}

	[Fact]
	public void PopupsOpenCloseAndResumePlay()
	{
		Play(1, 1, "call GameControl.ShowHintCheck");
		Assert.True(GameControl.control.isStop);
		Run("call SettingsPopup.Close");
		Assert.False(GameControl.control.isStop);
		Assert.False(Shown(GameControl.control.Msg_WatchVideo));
		SettingsPopup popup = GameControl.control.Msg_UseHints;
		// Two calls in a row are expected to hide and then show the popup.
		popup.checkEnable();
		Assert.False(popup.gameObject.activeSelf);
		popup.checkEnable();
		Assert.True(popup.gameObject.activeSelf);
	}
}
