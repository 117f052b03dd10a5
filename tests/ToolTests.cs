/*
 * Starts each level-tool scene and drives it with host commands: frame, wait, click x y, touch
 * with a chain of points, and call Type.Method with arguments. Results are read from UI text,
 * tags, component fields, the console log and the files written into DataPath. On an n x n board a
 * cell maps to x = column - (n-1)/2 and y = (n-1)/2 - row, so cell 18 of a 5x5 board is at (1,-1).
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/* Jobs 22-31: the level tools, each started from its own scene as a level maker would. */
public class ToolTests : HostTest
{
	string Written(string file) => File.ReadAllText(Path.Combine(DataPath, file));

	[Fact]
	public void CreatePlacesPiecesDrawsLinesAndWritesTheLevel()
	{
		Start("Create", "frame", "call Create.create4x4", "call Create.CreateValue_D", "click -1.5 1.5", "click -1.5 -1.5",
			"call Create.CreateValue_H", "click 0.5 0.5");
		Assert.Equal("middle", GameObject.Find("D6").tag);
		Run("click 0.5 0.5");
		Assert.Null(GameObject.Find("D6"));
		Run("call Create.switchMode");
		Assert.Equal("Play", Text("ModeText"));
		// One touch snakes through all sixteen cells row by row, switching direction on each row,
		// from the top-left D to the bottom-left one.
		Run("touch -1.5 1.5 -0.5 1.5 0.5 1.5 1.5 1.5 1.5 0.5 0.5 0.5 -0.5 0.5 -1.5 0.5 -1.5 -0.5 -0.5 -0.5 0.5 -0.5 1.5 -0.5 1.5 -1.5 0.5 -1.5 -0.5 -1.5 -1.5 -1.5",
			"call Create.updateData");
		Assert.StartsWith("lines:1/1", Text("Linestext"));
		Assert.Equal(15, GameObject.FindGameObjectsWithTag("yellow").Length);
		Assert.StartsWith("D,d,d,d,d,", Text("gameDatatext"));
		Assert.True(Shown(Create.control.LevelCompleted));
		Run("call Create.WriteFile2");
		// D endpoints at cells 0 and 12, with lowercase fill in every other cell, produce the
		// written board DdddddddddddDddd.
		Assert.Contains("\nLevel \nDdddddddddddDddd\n", Written("RollTheBall_Andromeda.data"));
		Assert.Contains("Solution ", Written("RollTheBall_Andromeda.data"));
		Run("call Create.switchMode", "call Create.create5x5", "call Create.CreateValueA", "click 2.3 -2.3", "call Create.CreateValue_U", "click 2.3 2.3",
			"call Create.switchMode", "touch 2 2 1 2");
		Assert.Equal(25, GameObject.FindGameObjectsWithTag("square").Length);
		Assert.Empty(GameObject.FindGameObjectsWithTag("yellow"));
		// Clicks at (2.3,2.3) and (2.3,-2.3) land in the top-right and bottom-right cells, so U
		// sits at index 4 and A at index 24 of the 25-cell board.
		Assert.Equal("####U" + new string('#', 19) + "A", new string(Create.control.GameData));
		Assert.StartsWith("lines:0/1", Text("Linestext"));
		Run("call Create.Restart", "frame");
		Assert.Empty(GameObject.FindGameObjectsWithTag("square"));
	}

	[Fact]
	public void CreateLevelsDrawsTheSelectedLevelToCompletion()
	{
		Start("CreateLevels", "frame", "call CreateLevels.NextLevel", "frame");
		Assert.Equal("Level 1", Text("Titletext"));
		Assert.Equal("5x5", Text("Dimensiontext"));
		Run("touch -2 2 -2 1 -2 0 -1 0 0 0", "touch -1 1 -1 2 0 2 1 2 2 2 2 1 2 0 2 -1", "touch 0 1 1 1 1 0");
		Assert.StartsWith("lines:3/5", Text("Linestext"));
		Run("touch -2 -1 -2 -2 -1 -2 0 -2", "touch -1 -1 0 -1 1 -1 1 -2 2 -2");
		Assert.Equal("5", Text("checkCompltetdtext"));
		Assert.True(Shown(CreateLevels.control.LevelCompleted));
		// Next, then Previous twice, ends on Level 1 again, so Previous does not go below the
		// first level, and the reload clears the drawn paths.
		Run("call CreateLevels.NextLevel", "frame", "call CreateLevels.PreviousLevel", "frame", "call CreateLevels.PreviousLevel", "frame");
		Assert.Equal("Level 1", Text("Titletext"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("blue"));
		// The first five points repeat a line drawn earlier. The drag then runs on through (0,-1)
		// to (1,-1), which is cell 18, and that cell stays blank.
		Run("touch -2 2 -2 1 -2 0 -1 0 0 0 0 -1 1 -1");
		Assert.Equal("lines:1/5     moves: 1", Text("Linestext"));
		Assert.Equal('#', CreateLevels.control.GameData[18]);
	}

	[Fact]
	public void GeneratorAcceptsTheStoredLevelsThenWritesNewOnes()
	{
		Start("AutoGenerateLevel", "frame", "call AutoGenerateLevel.CheckIsLock 14 AaaaBbbacCBAcccC");
		Assert.Contains("Done!!", Log.ToString());
		Assert.DoesNotContain(": Bad", Log.ToString());
		Assert.Contains("CheckIsLock -> False", Log.ToString());
		// Frames run in batches of 10000, at most 400 times, until the output file appears.
		for (int i = 0; i < 400 && !File.Exists(Path.Combine(DataPath, "LinkLevels5x5New.txt")); i++)
			Run("frame 10000");
		string[] level = Written("LinkLevels5x5New.txt").Split('\n');
		Assert.Equal("Level 1 :", level[0]);
		Assert.True(GameObject.Find("AutoGenerateLevel").GetComponent<AutoGenerateLevel>().CheckIsGoodLevel(level[1]));
	}

	[Fact]
	public void PipeLineGeneratorWritesOnePathALine()
	{
		Start("AutoCreatePipeLineLevels", "frame");
		string[] paths = File.ReadAllLines(Path.Combine(DataPath, "RawLevels_6x6_S0.txt"));
		Assert.Equal(10000, paths.Length);
		Assert.False(File.Exists(Path.Combine(DataPath, "RawLevels_6x6_S1.txt")));
		foreach (string path in paths.Take(200))
		{
			Assert.Equal('A', path[0]);
			int cells = path.Count(c => c != '#');
			// Each of the first 200 paths starts at A and covers 19 to 29 of the 36 cells.
			Assert.InRange(cells, 19, 29);
			for (int n = 1; n < cells; n++)
			{
				int a = path.IndexOf((char)(64 + n)), b = path.IndexOf((char)(65 + n));
				// Letters n and n+1 must be one grid step apart, using column index%6 and row
				// index/6. Cells 5 and 6 are adjacent indexes but 6 apart, so a row wrap fails.
				Assert.Equal(1, System.Math.Abs(a % 6 - b % 6) + System.Math.Abs(a / 6 - b / 6));
			}
		}
	}

	[Fact]
	public void TransferTurnsTheRawPathIntoPiecesAndMovesThem()
	{
		Start("TransferRawToLevel", "frame");
		TransferRawToLevel t = GameObject.Find("TransferRawToLevel").GetComponent<TransferRawToLevel>();
		Assert.Equal("dD###VV###VV###VYHHXYHHHZ", new string(t.AnswerData));
		// checkConnected is evaluated before the LevelData lookup, so out-of-board indexes from
		// the neighbour list are never read.
		int blank = Enumerable.Range(0, 25).First(b => t.LevelData[b] == '#' && new[] { b + 1, b - 1, b + 5, b - 5 }.Any(p => t.checkConnected(b, p) && "HVWXYZB".Contains(t.LevelData[p])));
		int piece = new[] { blank + 1, blank - 1, blank + 5, blank - 5 }.First(p => t.checkConnected(blank, p) && "HVWXYZB".Contains(t.LevelData[p]));
		char moved = t.LevelData[piece];
		Run("click " + (blank % 5 - 2) + " " + (2 - blank / 5), "click " + (piece % 5 - 2) + " " + (2 - piece / 5));
		Assert.Equal(moved, t.LevelData[blank]);
		Assert.Equal('#', t.LevelData[piece]);
		Assert.Equal(piece + ":" + blank + ",", t.SliderLevelSolution);
		// One slide changes two cells, the vacated one and the filled one, so the difference is 2.
		Assert.Equal(2, t.differenceWithOriginal);
		Run("call TransferRawToLevel.RandomMove");
		Assert.Equal("Move: 2", Text("textMoveCount"));
		Run("call TransferRawToLevel.SaveLevelData", "call TransferRawToLevel.UseLineHint");
		Assert.Equal(new string(t.AnswerData) + "\n", Written("SliderPuzzles.txt").Split('\n')[1] + "\n");
		Assert.Contains(Engine.Objects, g => g.name.StartsWith("Hint_"));
		Run("call TransferRawToLevel.AutoSolving", "wait 3");
		// After AutoSolving and three waits, a collider is back at the piece's first cell, so the
		// recorded slide has been undone.
		Assert.NotNull(Physics2D.Raycast(new Vector2(piece % 5 - 2, 2 - piece / 5), Vector2.zero).collider);
		Run("call TransferRawToLevel.Next", "frame");
		Assert.Equal(1, Settings.control.PipeLevel);
		// Next advances PipeLevel to 1 and loads the raw level at that line index of the resource
		// file.
		Assert.Equal(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "RawLevels_5x5_S0.txt")).Split('\n')[1],
			GameObject.Find("TransferRawToLevel").GetComponent<TransferRawToLevel>().CurrentLevelData);
		Run("call TransferRawToLevel.RandomMove");
		Assert.Equal(2, Get<TransferRawToLevel>("TransferRawToLevel").differenceWithOriginal);
	}

	[Fact]
	public void EmptySolutionLeavesTheLevelAsItIs()
	{
		Start("TransferRawToLevel", "frame");
		TransferRawToLevel t = GameObject.Find("TransferRawToLevel").GetComponent<TransferRawToLevel>();
		string before = new string(t.LevelData);
		// A level with no moves recorded yet gives an empty solution, and AutoSolving must neither
		// change the board nor log its length.
		Run("call TransferRawToLevel.AutoSolving", "wait 2");
		Assert.Equal(before, new string(t.LevelData));
		Assert.DoesNotContain("AutoSolving Length", Log.ToString());
	}

	[Fact]
	public void AutoTransferWritesSliderLevelsForEveryRawFile()
	{
		Start("AutoTransferRawToLevel", "frame", "call AutoTransferRawToLevel.Go");
		Assert.Contains("Done!!", Log.ToString());
		string[] files = Directory.GetFiles(DataPath, "Levels_6x6_S*.txt");
		Assert.NotEmpty(files);
		string[] record = File.ReadAllText(files[0]).Split('\n');
		Assert.StartsWith("Level 1 (Move:", record[0]);
		Assert.Equal(36, record[1].Length);
		AutoTransferRawToLevel t = Get<AutoTransferRawToLevel>("AutoTransferRawToLevel");
		Assert.Equal(Enumerable.Range(0, 36).Count(i => char.ToUpper(t.LevelData[i]) != char.ToUpper(t.OriginalLevelData[i])), t.differenceWithOriginal);
		// Rebuilds the level and solves it with moveCount+1 waits. Afterwards every cell filled in
		// the original has a Component collider, and every blank one does not.
		Run("call AutoTransferRawToLevel.CreateLevel", "call AutoTransferRawToLevel.AutoSolving", "wait " + (t.moveCount + 1));
		for (int i = 0; i < 36; i++)
			Assert.Equal(t.OriginalLevelData[i] != '#', Physics2D.Raycast(new Vector2(i % 6 - 2.5f, 2.5f - i / 6), Vector2.zero).collider.name.StartsWith("Component"));
	}

	[Fact]
	public void ChangeFixedTransferWritesOneBlankPuzzles()
	{
		Start("AutoTransferRawToLevel_ChangeFixed", "frame", "call AutoTransferRawToLevel_ChangeFixed.Go");
		Assert.Contains("Done!!", Log.ToString());
		string puzzles = Written("AutoGenSliderPuzzles_1Blank_ChangeFixed.txt");
		Assert.Contains("Level 1", puzzles);
		AutoTransferRawToLevel_ChangeFixed t = Get<AutoTransferRawToLevel_ChangeFixed>("AutoTransferRawToLevel_ChangeFixed");
		char[] board = t.LevelData;
		int most = 0;
		// board is the component's own LevelData array, so these undos change the component. Moves
		// replay last to first, copying the target back to its source and blanking the target. The
		// difference is measured before each undo, and its largest value must equal
		// differenceWithOriginal.
		foreach (int[] move in t.SliderLevelSolution.TrimEnd(',').Split(',').Reverse().Select(m => m.Split(':').Select(int.Parse).ToArray()))
		{
			most = System.Math.Max(most, Enumerable.Range(0, 16).Count(i => char.ToUpper(board[i]) != char.ToUpper(t.OriginalLevelData[i])));
			board[move[0]] = board[move[1]];
			board[move[1]] = '#';
		}
		Assert.Equal(most, t.differenceWithOriginal);
	}

	[Fact]
	public void BestMoveDataChecksEveryFileAndAppendsResults()
	{
		Start("GenBestMoveData", "frame");
		Assert.Equal(18, Log.ToString().Split('\n').Count(l => l.StartsWith("Done!!")));
		Run("call GenBestMoveData.WriteFile 1,2,3 12 Levels_4x4_Easy");
		Assert.Equal("Levels_4x4_Easy(12): {1,2,3}\n\n", Written("RunBestMoveData.txt"));
	}

	[Fact]
	public void ModifyLevelsWritesTheColourCountOfEveryLevel()
	{
		Start("ModifyLevels", "frame");
		string[] levels = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "FlowRaceLevels9x9.txt")).Split('\n');
		string counts = Written("FlowRaceLevelLineData.txt").Trim();
		// The counts are comma-separated inside braces. The first one equals the capitals of the
		// resource's first board line, halved.
		Assert.Equal(120, counts.Count(c => c == ','));
		Assert.StartsWith("{" + levels[1].Count(char.IsUpper) / 2 + ",", counts);
	}

	[Fact]
	public void SelectLevelByRulePrintsAndSavesBoards()
	{
		Start("SelectLevelbyRule", "frame");
		Run("call SelectLevelbyRule.PrintRawData A#####" + new string('#', 30));
		Assert.Contains("A#####\n######\n", Log.ToString().Replace("\r", ""));
		Run("call SelectLevelbyRule.SaveLevelData (Move:3) board hint solution", "call SelectLevelbyRule.SaveLevelData (Move:4) board2 - -");
		// SaveLevelData writes records of a title, board, hint and solution line, numbered from
		// Level 0, each followed by a blank line.
		Assert.StartsWith("Level 0 (Move:3)\nboard\nhint\nsolution\n\nLevel 1 (Move:4)", Written("Levels_6x6_Entrance.txt"));
	}
}
