/*
 * Checks the pure rules of the level scripts on bare components made by Component, with fields
 * filled by reflection through Set. Only the SelectLevelbyRule and Settings tests start a scene
 * first.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/* The rules the jobs rest on: neighbours, level checks, board transforms and counts, settings. */
public class RuleTests : HostTest
{
	static T Component<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

	static void Set(object target, string field, object value)
	{
		// Reaches public and private instance fields alike. A wrong field name makes GetField
		// return null, and the SetValue call then throws.
		target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}

	[Theory]
	[InlineData(typeof(GameControl))]
	[InlineData(typeof(AutoGenerateLevel))]
	[InlineData(typeof(AutoCreatePipeLineLevels))]
	[InlineData(typeof(AutoTransferRawToLevel))]
	[InlineData(typeof(AutoTransferRawToLevel_ChangeFixed))]
	[InlineData(typeof(Create))]
	[InlineData(typeof(CreateLevels))]
	[InlineData(typeof(SelectLevelbyRule))]
	[InlineData(typeof(TransferRawToLevel))]
	public void NeighboursNeverWrapAcrossRowEdges(Type script)
	{
		Component c = new GameObject("script").AddComponent(script);
		Set(c, "Dimension", 4);
		if (script.GetField("CurrentLevelData") != null)
			Set(c, "CurrentLevelData", new string('#', 16));
		Func<int, int, bool> connected = (a, b) => (bool)script.GetMethod("checkConnected").Invoke(c, new object[] { a, b });
		// On a 4x4 board cells run row by row. 3 and 4 are adjacent indexes, but 3 ends row 0 and
		// 4 starts row 1, so neither order connects. 3 and 7 are vertical neighbours, while 0-5
		// (diagonal) and 0-2 fail.
		Assert.True(connected(3, 2));
		Assert.True(connected(3, 7));
		Assert.True(connected(4, 0));
		Assert.False(connected(3, 4));
		Assert.False(connected(4, 3));
		Assert.False(connected(0, 5));
		Assert.False(connected(0, 2));
	}

	[Fact]
	public void GeneratorChecksEndsLocksAndWholeLevels()
	{
		AutoGenerateLevel gen = Component<AutoGenerateLevel>();
		gen.Dimension = 4;
		Assert.True(gen.CheckEndPointNumbers("AbA"));
		Assert.False(gen.CheckEndPointNumbers("AAb"));
		Assert.False(gen.CheckEndPointNumbers("AbAcA"));
		Assert.False(gen.CheckEndPointNumbers("CbaaC"));
		Assert.True(gen.CheckIsLock(4, "ABabC"));
		Assert.False(gen.CheckIsLock(4, "AbabA"));
		Assert.True(gen.CheckIsLock(7, "abcDdxyz"));
		Assert.True(gen.CheckEndPointNumbersEquareTwo("AaABbBCcC"));
		Assert.False(gen.CheckEndPointNumbersEquareTwo("AaABbBCcc"));
		Assert.True(gen.CheckEndPointNumbersLessThanNumber("AabB", 3));
		Assert.True(gen.CheckIsGoodLevel("AaABbBCcC"));
		// CheckIsGoodLevel changes Dimension as a side effect: it was 4, and after the
		// nine-character board it is 3, so later calls on this component see 3.
		Assert.Equal(3, gen.Dimension);
		Assert.False(gen.CheckIsGoodLevel("AaABcBCbC"));
		Assert.False(gen.CheckIsGoodLevel("AAabBbCcC"));
		Assert.False(gen.CheckIsGoodLevel("AcABbBCaC"));
	}

	[Fact]
	public void BoardTransformsFlipTurnAndSplit()
	{
		ModifyLevels m = Component<ModifyLevels>();
		// A five-character string is handled as 2x2 like the four-character one, and the trailing
		// character is dropped.
		Assert.Equal("cdab", m.FlipV("abcd"));
		Assert.Equal("cdab", m.FlipV("abcde"));
		Assert.Equal("badc", m.FlipH("abcd"));
		// For the 2x2 board ab/cd, turning left gives bd/ac and turning right gives ca/db; the 3x3
		// case shows the two turns undo each other.
		Assert.Equal("bdac", m.RotateLeft("abcd"));
		Assert.Equal("cadb", m.RotateRight("abcd"));
		Assert.Equal("abcdefghi", m.RotateLeft(m.RotateRight("abcdefghi")));
		Assert.Equal("gdahebifc", m.RotateRight("abcdefghi"));
		Assert.Equal("cba", m.reserveString("abc"));
		Assert.Equal("", m.reserveString(""));
		Assert.Equal("abc\ndef\nghi\n", m.splitByLine("abcdefghi"));
		// Ten characters holding seven capitals give 3, the capital count halved with integer
		// division, which the ModifyLevels tool test also expects.
		Assert.Equal(3, m.CheckColorNumbers("AaABbBCcCD"));
	}

	[Fact]
	public void SolvedBoardCheckTracesEveryColour()
	{
		ModifyLevels m = Component<ModifyLevels>();
		Assert.True(m.CheckIsGoodLevel("AaABbBCcC"));
		Assert.False(m.CheckIsGoodLevel("AaABcBCbC"));
		Assert.False(m.CheckIsGoodLevel("AaABbBCcc"));
		Assert.False(m.CheckIsGoodLevel("Aa#BbBCcC"));
		// FindNextPoint on a 3x3 board: from cell 2, the 'a' at index 3 is on the next row and is
		// not a neighbour, so cell 2 itself comes back. With 'a' at index 1 it returns 1, unless
		// PrePosition already points there.
		m.LevelData = "##Aa#####".ToCharArray();
		m.Dimension = 3;
		m.PrePosition = -1;
		Assert.Equal(2, m.FindNextPoint(2));
		m.LevelData = "#aA######".ToCharArray();
		Assert.Equal(1, m.FindNextPoint(2));
		m.PrePosition = 1;
		Assert.Equal(2, m.FindNextPoint(2));
	}

	[Fact]
	public void BoardRuleCountsBlanksRangesAndNeighbours()
	{
		Start("SelectLevelbyRule", "frame");
		SelectLevelbyRule rule = GameObject.Find("SelectLevelbyRule").GetComponent<SelectLevelbyRule>();
		string rest = new string('#', 24);
		Assert.Equal(7, rule.GetBlankNext("A#B###" + "#C####" + rest));
		Assert.Equal(0, rule.GetBlankNext("####A#" + "B#####" + rest));
		Assert.Equal(1, rule.GetBlankNext4("#A####" + "B#C###" + "#D####" + new string('#', 18)));
		Assert.Equal(0, rule.GetBlankNext4("A#####" + "######" + rest));
		// On 6x6 boards these letters sit in columns 0 to 2 and rows 0 to 1, giving an X range of
		// 3 and a Y range of 2.
		Assert.Equal(3, rule.GetXRange("A#B###" + "#C####" + rest));
		Assert.Equal(2, rule.GetYRange("A#B###" + "#C####" + rest));
		Assert.Equal(4, rule.GetStartNext("#A####" + "B#C###" + "#D####" + new string('#', 18), 7));
		Assert.Equal(1, rule.GetStartNext("####A#" + "B#####" + rest, 5));
	}

	[Fact]
	public void SettingsSaveAndLoadEveryLevelAndOption()
	{
		Start("Start", "frame");
		Settings s = Settings.control;
		s.LevelDataPractice[0] = 1;
		s.LevelDataExtreme[299] = -1;
		s.hints = 4;
		s.SelectedPack = 5;
		s.SelectedLevel = 300;
		s.IsSoundEnable = true;
		s.isFromGame = true;
		s.Save();
		Settings loaded = Component<Settings>();
		loaded.Load();
		Assert.Equal(1, loaded.LevelDataPractice[0]);
		Assert.Equal(-1, loaded.LevelDataExtreme[299]);
		Assert.Equal(0, loaded.LevelDataExtreme[300]);
		Assert.Equal(4, loaded.hints);
		Assert.Equal(5, loaded.SelectedPack);
		Assert.Equal(300, loaded.SelectedLevel);
		Assert.True(loaded.IsSoundEnable);
		Assert.True(loaded.isFromGame);
		// Saving false after true checks that stored flags are overwritten rather than just left
		// at a new component's default.
		s.IsSoundEnable = false;
		s.isFromGame = false;
		s.Save();
		loaded.Load();
		Assert.False(loaded.IsSoundEnable);
		Assert.False(loaded.isFromGame);
	}
}
