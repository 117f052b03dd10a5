/*
 * Drives GameControl, _Move, DotScript, FlyToMeter and ADTest through their scenes and checks
 * positions, tags and log text after each batch of host commands. Piece builds bare pipe pieces on
 * a 3x3 grid for the pipe-check tests.
 */
using UnityEngine;
using Xunit;

/* Jobs 17-21: the pipe check of GameControl and the other scripts' scenes. */
public class OtherScriptTests : HostTest
{
	static GameObject Piece(string name, string tag, int cell, string port1, string port2 = null)
	{
		GameObject piece = new GameObject(name) { tag = tag };
		// Cells run row by row from the top: cell 4 sits at (0,0,0), cell 1 at (0,0,1) and cell 7
		// at (0,0,-1).
		piece.transform.position = new Vector3(cell % 3 - 1, 0, 1 - cell / 3);
		piece.AddComponent<BoxCollider>();
		// One port makes an end piece; two make a middle piece.
		if (port2 == null)
			piece.AddComponent<EndItemValue>().OpenPortDirection1 = port1;
		else
		{
			MiddleItemValue middle = piece.AddComponent<MiddleItemValue>();
			middle.OpenPortDirection1 = port1;
			middle.OpenPortDirection2 = port2;
		}
		return piece;
	}

	[Fact]
	public void PipeCheckFollowsPortsToTheEnd()
	{
		Start("Game3D", "frame");
		GameControl game = GameControl.control;
		// These settings match the game's grid to Piece, since cell 0 lands at the start point
		// (-1,1).
		game.Dimension = 3;
		game.StartPositionX = -1;
		game.StartPositionZ = 1;
		Piece("Middle1", "middle", 1, "L", "D");
		GameObject end = Piece("End4", "end", 4, "U");
		Assert.True(game.checkSlideConnect(1, "R"));
		Assert.False(game.checkSlideConnect(1, "U"));
		Assert.False(game.checkSlideConnect(2, "R"));
		end.GetComponent<EndItemValue>().OpenPortDirection1 = "L";
		Assert.False(game.checkSlideConnect(1, "R"));
		Piece("Blank7", "blank", 7, "U");
		Assert.False(game.checkSlideConnect(7, "D"));
	}

	/// <summary>
	/// On a 3x3 board U and D step by three and L and R stay in the row. Leaving the board or
	/// giving an unknown direction returns -1, so 3 L and 5 R stop at the row edges.
	/// </summary>
	[Theory]
	[InlineData(4, "U", 1)]
	[InlineData(1, "U", -1)]
	[InlineData(4, "D", 7)]
	[InlineData(7, "D", -1)]
	[InlineData(3, "L", -1)]
	[InlineData(5, "R", -1)]
	[InlineData(5, "L", 4)]
	[InlineData(4, "X", -1)]
	public void NextCheckPointStopsAtTheGridEdges(int cell, string direction, int next)
	{
		Start("Game3D", "frame");
		GameControl.control.Dimension = 3;
		Assert.Equal(next, GameControl.control.FindNextCheckPoint(cell, direction));
	}

	[Fact]
	public void ClickingABlockSelectsItAndClickingElsewhereReleasesIt()
	{
		Start("LogicManager", "frame", "click -1.5 0");
		_Move move = GameObject.Find("Block1").GetComponent<_Move>();
		Assert.True(move.enabled);
		Assert.Equal(new Vector3(-1.5f, -1, 0), GameObject.Find("PlayerObject").transform.position);
		Run("click -1.3 0.2");
		Assert.Equal(-1.47f, GameObject.Find("Block1").transform.position.x, 3);
		MainBlocks blocks = move.mainBlocksArray[0];
		// Set to a non-zero value so that the check after releasing shows the release resets it to
		// 0.
		blocks.block2 = 3;
		Run("click 4 4");
		Assert.False(move.enabled);
		Assert.Equal(0, blocks.block2);
		Assert.False(GameObject.Find("Block2").GetComponent<_Move>().enabled);
		// Switching Block2 to Combined selection lets the next clicks select and move it.
		GameObject.Find("Block2").GetComponent<_Move>().SelectionTypeValue = _Move.SelectionType.Combined;
		Run("click 1.5 0", "click 1.3 -0.2");
		Assert.True(new Vector3(1.47f, 0, -0.03f) == GameObject.Find("Block2").transform.position);
	}

	[Fact]
	public void StartedDotMovesOntoAnAllowedColourAndTakesTheCurrentOne()
	{
		// A touch takes a chain of points; this drag runs from (-1.5,0) to (-0.5,0).
		Start("DotScript", "frame", "touch -1.5 0 -0.5 0");
		GameObject item = GameObject.Find("Item0");
		DotScript dot = item.GetComponent<DotScript>();
		Assert.Equal(new Vector3(-0.5f, 0, 0), item.transform.position);
		Assert.Equal("blue", item.tag);
		Assert.Equal('p', GameControl.control.previousColor);
		Assert.Equal('B', dot.getABCD());
		Assert.Equal("blue", dot.getColorTag());
		Assert.True(dot.HasValue('P', dot.ItemData));
		Assert.False(dot.HasValue('Q', dot.ItemData));
		dot.ChangeSprite();
		Assert.Equal("noneBlankDotImage", item.GetComponent<SpriteRenderer>().sprite.name);
		// A second drag from the dot's new spot leaves Item0 where it is but changes Item2's tag.
		Run("touch -0.5 0 0.5 0");
		Assert.Equal(new Vector3(-0.5f, 0, 0), item.transform.position);
		Assert.Equal("blueD", GameObject.Find("Item2").tag);
	}

	[Fact]
	public void FlyerGlidesTowardItsMeter()
	{
		Start("FlyToMeter", "frame");
		Assert.True(new Vector3(0.6f, 0.9f, 0) == GameObject.Find("FlyToMeter").transform.position);
		Run("frame 50");
		Assert.True((GameObject.Find("FlyToMeter").transform.position - new Vector3(4, 6, 0)).magnitude < 0.01f);
	}

	[Fact]
	public void RewardedAdLogsItsResult()
	{
		// The ad result goes to the console, which the base class captures in Log.
		Start("ADTest", "call ADTest.ShowUnityRewardedAd");
		Assert.Contains("The ad was successfully shown.", Log.ToString());
	}
}
