/*
 * Turns one line of a path-letter text resource into a sliding pipe puzzle on a square grid, draws
 * it, and lets the board be scrambled by random or clicked moves. Start decodes the line into
 * per-cell entry and exit sides and maps those to piece characters in LevelData. It keeps that
 * solved layout in AnswerData, then keeps up to four chosen empty cells as blanks and fills every
 * other empty cell with a 'B' block before CreateLevel instantiates prefabs. RandomMove, and
 * ManualMove (reached from Update through textChange), slide one piece into an adjacent blank;
 * each updates LevelData, the seen-state and move histories and SliderLevelSolution, then shifts
 * the matching scene object, found by a raycast, by one unit. AutoSolving replays
 * SliderLevelSolution backwards on scene objects only, SaveLevelData and WriteLevelData append
 * results to files under the persistent data path, and Next reloads the scene for the following
 * line.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the whole board state for one level; every per-cell array uses row-major order, index =
/// row * Dimension + column, with row 0 drawn at the top.
/// </summary>
public class TransferRawToLevel : MonoBehaviour {

	/// <summary>
	/// Characters of the raw level line; cells holding letters from 'A' upward form the path,
	/// chained in letter order, each found cell linked to the one found before it.
	/// </summary>
	public char[] RawData;
	/// <summary>
	/// Side length of the square grid, the truncated square root of the raw line length, so a
	/// 25-character line gives 5.
	/// </summary>
	public int Dimension;
	/// <summary>
	/// Per cell, [i,0] is the side the path enters from and [i,1] the side it leaves by ('U', 'D',
	/// 'L' or 'R'); '#' means no link on that side.
	/// </summary>
	public char[,] Position;
	public Text textMoveCount;
	public int moveCount;

	//Components
	public GameObject Component_u, Component_d, Component_l, Component_r;
	/// <summary>
	/// Prefabs drawn by CreateLevel, one per piece character; Component_B draws the fixed blocks.
	/// </summary>
	public GameObject Component_U, Component_D, Component_L, Component_R, Component_B;
	public GameObject Component_h, Component_v, Component_w, Component_x, Component_y ,Component_z;
	public GameObject Component_H, Component_V, Component_W, Component_X, Component_Y ,Component_Z;

	/// <summary>
	/// Record of applied moves as "from:to," entries, each the cell a piece left and the blank it
	/// slid into, with a comma after every entry.
	/// </summary>
	public string SliderLevelSolution;
	GameObject HitObject;
	/// <summary>
	/// Highest count so far of cells that differ from OriginalLevelData; candidate moves are
	/// filtered against it so scrambling does not drift back toward the start.
	/// </summary>
	public int differenceWithOriginal;
	/// <summary>
	/// Blank index used by the last applied move, shown every frame by Update.
	/// </summary>
	public int previousBlankPosition;
	public string previousMove;
	/// <summary>
	/// Every board state reached, as strings of LevelData, beginning with the layout Start builds;
	/// a move whose result is already listed is refused.
	/// </summary>
	private List<string> previousPositionAll;

	/// <summary>
	/// Applied moves as "from:to" strings; the reverse move is tested as the same string, so
	/// listing a move blocks undoing it.
	/// </summary>
	private List<string> previousMoves;

	public string CurrentAutoSolvingData;
	/// <summary>
	/// SliderLevelSolution split into entries by AutoSolving and consumed from last to first.
	/// </summary>
	public string[] AutoSolvingData;

	/// <summary>
	/// Empty cells that touch a middle pipe piece, filled in Start and read by checkNextSlideItem2.
	/// </summary>
	private List<int> blankPositionNextSlideItem;
	/// <summary>
	/// How many blanks Start tries to keep; set to 4 there.
	/// </summary>
	private int blankNumbers;

	/// <summary>
	/// Next level number per grid length, used by WriteLevelData for lengths 4 to 15; Start sets
	/// each to 1, so numbering restarts whenever the scene loads.
	/// </summary>
	public int LevelCountLevel4;
	public int LevelCountLevel5;
	public int LevelCountLevel6;
	public int LevelCountLevel7;
	public int LevelCountLevel8;
	public int LevelCountLevel9;
	public int LevelCountLevel10;
	public int LevelCountLevel11;
	public int LevelCountLevel12;
	public int LevelCountLevel13;
	public int LevelCountLevel14;
	public int LevelCountLevel15;


	//Hints
	public Text message;
	/// <summary>
	/// Prefabs drawn by UseLineHint, one per character of AnswerData.
	/// </summary>
	public GameObject Hint_u, Hint_d, Hint_l, Hint_r;
	public GameObject Hint_U, Hint_D, Hint_L, Hint_R, Hint_B;
	public GameObject Hint_h, Hint_v, Hint_w, Hint_x, Hint_y ,Hint_z;
	public GameObject Hint_H, Hint_V, Hint_W, Hint_X, Hint_Y ,Hint_Z;

	public Text textManualSelectBlank ,textManualSelectItem;

	/// <summary>
	/// Cell indices picked by clicking, -1 meaning nothing picked; ManualMove runs once both are
	/// set and then resets both.
	/// </summary>
	public int ManualSelectBlank ,ManualSelectItem;

	/// <summary>
	/// Prefab instantiated once under every cell by CreateLevel.
	/// </summary>
	public GameObject Square;
	public int SquareCount ;
	public Sprite  OriginalSquare;



	public string CurrentAnswerData;
	public float minSwipeDistY;
	public float minSwipeDistX;
	private float minBoundaryX;
	private float maxBoundaryX;
	private float minBoundaryY;
	private float maxBoundaryY;
	private Vector2 startPos;

	public Text Log1 ,Log2;

	Vector3 mousePos;

	/// <summary>
	/// Solved layout: LevelData as it was before blanks and 'B' blocks were placed.
	/// </summary>
	public char[] AnswerData;
	public string[] currentAnswerdatabyline;
	/// <summary>
	/// Layout right after blanks and blocks were placed and before any move;
	/// CheckDifferenceThanOriginal compares against it.
	/// </summary>
	public char[] OriginalLevelData;
	public string[] leveldatabyline;
	public string[] currentLeveldatabyline;
	public string CurrentLevelData;
	public string CurrentLevelValues;
	public string CurrentLevelSolution;
	public int CurrentLevelBestMove;
	public Vector3 CurrentLevelPlayerOriginalPosition;
	/// <summary>
	/// World position of cell 0's center; cell i sits at (i % Dimension + StartPositionX,
	/// StartPositionY - i / Dimension).
	/// </summary>
	public float StartPositionX;
	public float StartPositionY;

	private Camera cam;
	private Light lit;

	public Vector3 camPosition;
	public Sprite Check ,Star;



	/// <summary>
	/// Current board of path pieces, 'B' blocks and '#' blanks, changed in place by every move.
	/// </summary>
	public char[] LevelData;  // Array to Create Level

	// Use this for initialization
	void Start () {
		// -1 marks no selection, matching the checks in ManualMove and textChange.
		ManualSelectBlank = -1;
		ManualSelectItem = -1;
		differenceWithOriginal = 0; 
		LevelCountLevel4 = 1;
		LevelCountLevel5 = 1;
		LevelCountLevel6 = 1;
		LevelCountLevel7 = 1;
		LevelCountLevel8 = 1;
		LevelCountLevel9 = 1;
		LevelCountLevel10 = 1;
		LevelCountLevel11 = 1;
		LevelCountLevel12 = 1;
		LevelCountLevel13 = 1;
		LevelCountLevel14 = 1;
		LevelCountLevel15 = 1;




		// Stays -1 until a move is applied.
		previousBlankPosition = -1;
		previousPositionAll = new List<string>();
		previousMoves = new List<string>();





		// Resources.Load takes the asset name without extension; the text holds one raw level per
		// line.
		TextAsset asset = (TextAsset)Resources.Load("RawLevels_5x5_S0");



		leveldatabyline = asset.text.Split('\n');



		// Settings.control.PipeLevel picks the line, so it must be a valid index into
		// leveldatabyline.
		CurrentLevelData = leveldatabyline [Settings.control.PipeLevel];



		// The cast truncates Mathf.Sqrt; cells beyond Dimension * Dimension are not drawn by the
		// row loops in CreateLevel.
		Dimension = (int)Mathf.Sqrt (CurrentLevelData.Length);

		RawData = CurrentLevelData.ToCharArray ();


		Debug.Log ("Dimension:"+Dimension);
		Debug.Log ("Raw Data:" + asset);


		int previousPoint = -1;
		int point = -1;

		// Two slots per cell, all set to '#' first so cells off the path carry no links.
		Position = new char[CurrentLevelData.Length,2];

		for (int i = 0; i < CurrentLevelData.Length; i++) {
			Position [i, 0] = '#';
			Position [i, 1] = '#';
		}

		// Set once a letter is found and never cleared, so the loop below stops early only if no
		// cell holds 'A'.
		bool letterFound = false;
		// Scans letters from 'A' (65) upward; for a 25-character line the last letter tried is 'X'
		// (88).
		for (int Component = 65; Component < 65+CurrentLevelData.Length-1; Component++) {
			
			for (int a = 0; a < RawData.Length; a++) {



				// Compares the char with the int letter code; every cell holding the current
				// letter joins the chain in scan order.
				if(RawData[a]== Component) {
					
					// point keeps the last chained cell across letters, so the first cell of a
					// letter links to the last cell of the letter before.
					previousPoint = point;

					point = a;

					if (previousPoint!= -1 && point != -1) {
						
						// The index step between linked cells gives the direction: +1 means the
						// next cell is to the right, so the earlier cell leaves 'R' and the later
						// enters 'L'. The vertical cases test a step of exactly 5, and any other
						// step links nothing.
						switch (point - previousPoint) {
						case 1:
							Position [previousPoint, 1] = 'R';
							Position [point, 0] = 'L';
							break;
						case -1:
							Position [previousPoint, 1] = 'L';
							Position [point, 0] = 'R';
							break;
						case  5:
							Position [previousPoint, 1] = 'D';
							Position [point, 0] = 'U';
							break;
						case -5:
							Position [previousPoint, 1] = 'U';
							Position [point, 0] = 'D';
							break;
						default:
							break;
						}

					}	

					letterFound = true;
				}




			}
			if(letterFound == false) {
				break;	
			}

		}

		// Turns each cell's entry and exit pair into one piece character; e.g. entry 'L' with exit
		// 'D' becomes 'X', and pairs match in either order.
		LevelData = new char[CurrentLevelData.Length];
		int count = 0;
		for (int i = 0; i < CurrentLevelData.Length; i++) {



			// No entry but an exit means the path starts here; the lowercase letter names the exit
			// side.
			if (Position [i, 0] == '#' && Position [i, 1] == 'U') {
				LevelData [i] = 'u';
				count++;
			} else if (Position [i, 0] == '#' && Position [i, 1] == 'D') {
				LevelData [i] = 'd';
				count++;
			} else if (Position [i, 0] == '#' && Position [i, 1] == 'L') {
				LevelData [i] = 'l';
				count++;
			} else if (Position [i, 0] == '#' && Position [i, 1] == 'R') {
				LevelData [i] = 'r';
				count++;
			} 
			else if (Position [i, 0] == 'U' && Position [i, 1] == '#') {
				LevelData [i] = 'U';
				count++;
			} else if (Position [i, 0] == 'D' && Position [i, 1] == '#') {
				LevelData [i] = 'D';
				count++;
			} else if (Position [i, 0] == 'L' && Position [i, 1] == '#') {
				LevelData [i] = 'L';
				count++;
			} else if (Position [i, 0] == 'R' && Position [i, 1] == '#') {
				LevelData [i] = 'R';
				count++;
			} 
			else if ((Position [i, 0] == 'R' && Position [i, 1] == 'L')|| (Position [i, 0] == 'L' && Position [i, 1] == 'R') ){
				LevelData [i] = 'H';
				count++;
			} else if ((Position [i, 0] == 'U' && Position [i, 1] == 'D')|| (Position [i, 0] == 'D' && Position [i, 1] == 'U')) {
				LevelData [i] = 'V';
				count++;
			} else if ((Position [i, 0] == 'R' && Position [i, 1] == 'D')|| (Position [i, 0] == 'D' && Position [i, 1] == 'R')) {
				LevelData [i] = 'W';
				count++;
			} else if ((Position [i, 0] == 'L' && Position [i, 1] == 'D')|| (Position [i, 0] == 'D' && Position [i, 1] == 'L')) {
				LevelData [i] = 'X';
				count++;
			} else if ((Position [i, 0] == 'R' && Position [i, 1] == 'U')|| (Position [i, 0] == 'U' && Position [i, 1] == 'R')) {
				LevelData [i] = 'Y';
				count++;
			} else if ((Position [i, 0] == 'L' && Position [i, 1] == 'U')|| (Position [i, 0] == 'U' && Position [i, 1] == 'L')) {
				LevelData [i] = 'Z';
				count++;
			}
			else {
				// Cells off the path start empty; later they become blanks or 'B' blocks.
				LevelData [i] = '#';
			}
		}

		// Snapshot taken before blanks and blocks are placed, so it keeps the solved picture for
		// hints and saving.
		AnswerData = new char[CurrentLevelData.Length];  
		for (int i = 0; i < AnswerData.Length; i++) {
			AnswerData [i] = LevelData [i];
		}

		// First-rank blank candidates: empty cells beside a middle piece, so a piece can slide
		// into them at once.
		blankPositionNextSlideItem = new List<int> ();
		for (int i = 0; i < LevelData.Length; i++) {

			if (LevelData[i]=='#' && checkNextSlideItem(i)) {
				blankPositionNextSlideItem.Add (i);
			}

		}

		// Second rank: empty cells next to a first-rank cell; checkNextSlideItem2 reads the field
		// filled just above, so this must come after it.
		List<int> blankPositionNextSlideItem2 = new List<int> ();
		for (int i = 0; i < LevelData.Length; i++) {

			if (LevelData[i]=='#' && checkNextSlideItem2(i)) {
				blankPositionNextSlideItem2.Add (i);
			}

		}
			
		blankNumbers = 4;
		int[] blankPosition = new int[blankNumbers];
		for (int i = 0; i < blankNumbers; i++) {
			blankPosition [i] = -1;
		}

		// Picks up to blankNumbers distinct cells, preferring the first list; each earlier pick is
		// removed from both lists before the next draw. A slot with no candidates stays -1.
		for (int i = 0; i < blankNumbers; i++) {
			
			if (i>0) {
				blankPositionNextSlideItem.Remove (blankPosition [i - 1]);
				blankPositionNextSlideItem2.Remove (blankPosition [i - 1]);
			}

			if (blankPositionNextSlideItem.Count > 0) {
				// The int overload of UnityEngine.Random.Range excludes its upper bound, so any
				// list index can be drawn.
				blankPosition [i] = blankPositionNextSlideItem [UnityEngine.Random.Range (0, blankPositionNextSlideItem.Count)];
			} else if (blankPositionNextSlideItem2.Count > 0) {
				blankPosition [i] = blankPositionNextSlideItem2 [UnityEngine.Random.Range (0, blankPositionNextSlideItem2.Count)];
			} 

		}

		// Every empty cell not chosen as a blank becomes a fixed 'B' block.
		for (int i = 0; i < LevelData.Length; i++) {
			
			if (LevelData[i]=='#') {
				bool isSelectedBlank = false;
				for (int j = 0; j < blankNumbers; j++) {
					
					if (blankPosition [j] == i) {
						isSelectedBlank = true;
					}
				}

				if (isSelectedBlank == false) {
					LevelData [i] = 'B';
				}

			}
		}

		// Copy of the starting puzzle, the reference for CheckDifferenceThanOriginal.
		OriginalLevelData = new char[LevelData.Length];  
		for (int i = 0; i < OriginalLevelData.Length; i++) {
			OriginalLevelData [i] = LevelData [i];
		}

		// The starting state is listed so no move can lead back to it.
		previousPositionAll.Add (new string (LevelData));
		// Must run after LevelData is final, since it builds the scene objects from it.
		CreateLevel ();
	}


	/// <summary>
	/// Replays the recorded moves backward to slide the scene pieces back toward the starting
	/// layout; returns at once when no move was recorded.
	/// </summary>
	public void  AutoSolving(){
		if (string.IsNullOrEmpty (SliderLevelSolution)) {
			return;
		}
		
		// Drops the trailing comma before splitting so no empty last entry appears; e.g.
		// "7:6,12:7," becomes {"7:6", "12:7"}.
		AutoSolvingData =SliderLevelSolution.Substring (0, SliderLevelSolution.Length - 1).Split (',');
		StartCoroutine (StartAutoSolving ());
	}
		

	/// <summary>
	/// Waits 0.2 s, then undoes one entry per second, last move first; only scene objects move,
	/// while LevelData and the histories stay unchanged.
	/// </summary>
	IEnumerator StartAutoSolving(){
		
		yield return new WaitForSeconds (0.2f);
		Debug.Log("AutoSolving Length" +	AutoSolvingData.Length);
		for (int i = AutoSolvingData.Length-1; i > -1; i--) {
			
			// These locals hide the fields of the same names. In a "from:to" entry the first
			// number is read as the target blank and the second as where the piece now sits, which
			// reverses the recorded move.
			int ManualSelectBlank = int.Parse (AutoSolvingData [i].Substring(0,AutoSolvingData [i].IndexOf(':')));
			int ManualSelectItem =int.Parse (AutoSolvingData [i].Substring(AutoSolvingData [i].IndexOf(':')+1));

		
			char moveDirection  = 'L';
			// Item minus blank gives the slide: -1 means the piece is left of the blank so it
			// moves right, +5 means it is a row below so it moves up; world y grows upward while
			// the row index grows downward.
			switch (ManualSelectItem- ManualSelectBlank){
			case -1:moveDirection  = 'R';break;
			case 0:moveDirection  = 'L';break;
			case 1:moveDirection  = 'L';break;
			case -5:moveDirection  = 'D';break;
			case 5:moveDirection  = 'U';break;
			default: moveDirection  = 'L';break;
			}

			// Casts from the center of the piece's cell to find its collider; e.g. with Dimension
			// 5, cell 7 lies at (0, 1).
			RaycastHit2D hitObj = Physics2D.Raycast(
				new Vector2 (ManualSelectItem%Dimension+StartPositionX ,StartPositionY -ManualSelectItem/Dimension ),
				new Vector2 (ManualSelectItem%Dimension+StartPositionX  + 0.1f,StartPositionY  -ManualSelectItem/Dimension ));

			if (hitObj.collider!=null) {

				switch (moveDirection ){
				// GameObject.Find by the collider's name relies on names being unique, which the
				// cell index in each instantiated name gives.
				case 'U':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(0,1,0); break;
				case 'D':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(0,-1,0);break;
				case 'L':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(-1,0,0);break;
				case 'R':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(1,0,0); break;
				default :break;
				}
			}


			// One second between steps so each slide is visible.
			yield return new WaitForSeconds (1f);

		}

	}

	/// <summary>
	/// Returns how many cells would differ from OriginalLevelData after sliding the piece at the
	/// second index into the first, or -1 when the second index is outside the grid. E.g. on a
	/// board equal to the original, with a blank at 6 and a piece at 7, cells 6 and 7 change, so it
	/// returns 2.
	/// </summary>
	public int CheckDifferenceThanOriginal(int checkselectRandomNumber ,int checkselectMoveNumber){


		if (checkselectMoveNumber < 0 || checkselectMoveNumber > CurrentLevelData.Length - 1) {
			return -1;
		}

		// Works on a copy so LevelData is left untouched.
		char[] tempArray = new char[CurrentLevelData.Length];
		for (int i = 0; i < CurrentLevelData.Length; i++) {
			tempArray[i]= LevelData[i];
		}

		// The first index is taken as inside the grid; only the second is range-checked above.
		tempArray [checkselectRandomNumber] = tempArray [checkselectMoveNumber];
		tempArray [checkselectMoveNumber] = '#';
		int count = 0;
		for (int i = 0; i < CurrentLevelData.Length; i++) {

			if (tempArray [i] != OriginalLevelData [i]) {
				count++;
			}

		}

		return count;
	}

	/// <summary>
	/// True if sliding the piece at the second index into the first would produce a board already
	/// in previousPositionAll; it does no range check of its own, and in RandomMove the adjacency
	/// test runs first through &amp;&amp; short-circuiting.
	/// </summary>
	public bool CheckIfInpreviousPositionAll(int checkselectRandomNumber ,int checkselectMoveNumber){
		

		char[] tempArray = new char[CurrentLevelData.Length];
		for (int i = 0; i < CurrentLevelData.Length; i++) {
			tempArray[i]= LevelData[i];
		}

		tempArray [checkselectRandomNumber] = tempArray [checkselectMoveNumber];
		tempArray [checkselectMoveNumber] = '#';

		return previousPositionAll.Contains (new string(tempArray));
	}

	/// <summary>
	/// Tests the string "first:second", while moves are stored as "from:to"; so with a blank on an
	/// earlier move's from cell and the piece on its to cell it returns true, blocking the exact
	/// undo.
	/// </summary>
	public bool CheckIfInpreviousMoves(int checkselectRandomNumber ,int checkselectMoveNumber){

		for (int i = 0; i < previousMoves.Count; i++) {
			if (previousMoves [i] == checkselectRandomNumber.ToString () + ":" + checkselectMoveNumber.ToString ()) {
				return true;
			}
		}

		return false;
	}


	/// <summary>
	/// Draws hint prefabs for the solved layout in AnswerData at z -3, one per piece cell, skipping
	/// '#', 'b' and 'B'; it computes the grid origin the same way CreateLevel does.
	/// </summary>
	public void UseLineHint(){
		currentAnswerdatabyline = new string[Dimension];
		for (int i = 0; i < Dimension; i++) {


			string line = string.Empty;

			// Row i holds indices i * Dimension up to (i + 1) * Dimension - 1; e.g. row 1 of a
			// 5-wide grid is cells 5 to 9.
			for (int j = i*Dimension; j < (i+1)*Dimension; j++) {
				

				line += AnswerData [j];
			}

			currentAnswerdatabyline[i]=line;
		}



		// Centers the grid on the world origin; Dimension 5 gives a start of (-2, 2), so cells run
		// from x -2 to 2 and from y 2 down to -2.
		StartPositionX = -(Dimension / 2f) + 0.5f;
		StartPositionY = Dimension / 2f - 0.5f;

		minBoundaryX = -(Dimension / 2f) + 0.5f;
		maxBoundaryX = -(Dimension / 2f) + 0.5f +(Dimension - 1);
		maxBoundaryY =  Dimension / 2f - 0.5f;
		minBoundaryY =  Dimension / 2f - 0.5f - (Dimension - 1);

		SquareCount = 0;
		for (int i = 0; i < currentAnswerdatabyline.Length; i++) {


			for (int j = 0; j <  currentAnswerdatabyline[i].Length; j++) {

				Vector3 pos = new Vector3 (StartPositionX + j, StartPositionY - i, -3);


				switch (currentAnswerdatabyline[i].Substring(j,1)) {
				case "#":
					break;
				case "b":
					break;
				case "B":
					break;
				case "u":{
						GameObject Com = Instantiate (Hint_u, pos, transform.rotation);
						// Names carry the running cell number plus row and column.
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "d":{
						GameObject Com = Instantiate (Hint_d, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "l":{
						GameObject Com = Instantiate (Hint_l, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "r":{
						GameObject Com = Instantiate (Hint_r, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "U":{
						GameObject Com = Instantiate (Hint_U, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "D":{
						GameObject Com = Instantiate (Hint_D, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "L":{
						GameObject Com = Instantiate (Hint_L, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "R":{
						GameObject Com = Instantiate (Hint_R, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "h":{
						GameObject Com = Instantiate (Hint_h, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "v":{
						GameObject Com = Instantiate (Hint_v, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}		
				case "w":{
						GameObject Com = Instantiate (Hint_w, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "x":{
						GameObject Com = Instantiate (Hint_x, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "y":{
						GameObject Com = Instantiate (Hint_y, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "z":{
						GameObject Com = Instantiate (Hint_z, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "H":{
						GameObject Com = Instantiate (Hint_H, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "V":{
						GameObject Com = Instantiate (Hint_V, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "W":{
						GameObject Com = Instantiate (Hint_W, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "X":{
						GameObject Com = Instantiate (Hint_X, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "Y":{
						GameObject Com = Instantiate (Hint_Y, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "Z":{
						GameObject Com = Instantiate (Hint_Z, pos, transform.rotation);
						Com.name = "Hint" + SquareCount+"_"+ i+"_"+j;
						break;
					}			
				default:
					break;
				}


				// Counts every cell, drawn or not, so the number in a name matches the cell index.
				SquareCount++;

			}


		}
	}

	/// <summary>
	/// Applies one random scramble step: picks a blank, picks a neighbouring piece that may slide
	/// into it, updates the board and histories and moves the scene object; logs "Done!" when no
	/// neighbour qualifies.
	/// </summary>
	public void RandomMove(){



		// Blanks beside a middle piece are preferred; otherwise any blank may be chosen.
		List<int> canMoveItem = new List<int>();
		for (int i = 0; i < LevelData.Length; i++) {

			if (LevelData[i]=='#' && checkNextSlideItem(i)) {
				canMoveItem.Add (i);
			}

		}

		List<int> canMoveBlank = new List<int> ();
		for (int i = 0; i < LevelData.Length; i++) {

			if (LevelData[i]=='#') {
				canMoveBlank.Add (i);
			}

		}



		int selectRandomNumber;

		if (canMoveItem.Count > 0) {
			selectRandomNumber = canMoveItem [UnityEngine.Random.Range (0, canMoveItem.Count)];
		} else {
			selectRandomNumber = canMoveBlank [UnityEngine.Random.Range (0, canMoveBlank.Count)];
		}


		List<int> canMove =new List<int>();
		// A middle piece qualifies only if it is adjacent, does not undo an earlier move, does not
		// lead to a seen board and leaves at least differenceWithOriginal - 1 changed cells;
		// checkConnected runs first so the LevelData index is in range. Path end pieces are never
		// moved by this method.
		if( checkConnected (selectRandomNumber,selectRandomNumber+1)==true && "HVWXYZ".Contains(LevelData[selectRandomNumber+1].ToString())
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber+1) == false 
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber+1) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber+1) >= differenceWithOriginal-1  ) {
			canMove.Add(selectRandomNumber+1);

		}
		if( checkConnected (selectRandomNumber,selectRandomNumber-1)==true &&
			"HVWXYZ".Contains(LevelData[selectRandomNumber-1].ToString())
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber-1) == false 
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber-1) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber-1) >=differenceWithOriginal-1  ) {
			canMove.Add(selectRandomNumber-1);

		}
		if( checkConnected (selectRandomNumber,selectRandomNumber+Dimension )==true
			&&"HVWXYZ".Contains (LevelData[selectRandomNumber+Dimension].ToString() )
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber+Dimension) == false 
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber+Dimension) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber+Dimension) >= differenceWithOriginal-1 ) {
			canMove.Add(selectRandomNumber+Dimension );

		}
		if( checkConnected (selectRandomNumber,selectRandomNumber-Dimension )==true && "HVWXYZ".Contains (LevelData[selectRandomNumber-Dimension].ToString() )
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber-Dimension) == false 
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber-Dimension) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber-Dimension) >= differenceWithOriginal-1  ) {
			canMove.Add(selectRandomNumber-Dimension );

		}


		// 'B' blocks form the fallback set, used only when no middle piece qualifies.
		List<int> canMove2 =new List<int>();

		if  (checkConnected (selectRandomNumber,selectRandomNumber+1)==true && "B".Contains(LevelData[selectRandomNumber+1].ToString())
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber+1) == false 
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber+1) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber+1) >=differenceWithOriginal-1 ) {
			canMove2.Add (selectRandomNumber+1 );
		}
		if  (checkConnected (selectRandomNumber,selectRandomNumber-1)==true && "B".Contains(LevelData[selectRandomNumber-1].ToString())
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber-1) == false 
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber-1) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber-1) >= differenceWithOriginal-1 ) {
			canMove2.Add (selectRandomNumber-1 );
		}

		if  (checkConnected (selectRandomNumber,selectRandomNumber+Dimension )==true && "B".Contains(LevelData[selectRandomNumber+Dimension ].ToString())
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber+Dimension ) == false
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber+Dimension) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber+Dimension ) >= differenceWithOriginal-1 ) {
			canMove2.Add (selectRandomNumber+Dimension  );
		}
		if  (checkConnected (selectRandomNumber,selectRandomNumber-Dimension )==true && "B".Contains(LevelData[selectRandomNumber-Dimension ].ToString())
			&& CheckIfInpreviousMoves(selectRandomNumber,selectRandomNumber-Dimension ) == false
			&& CheckIfInpreviousPositionAll(selectRandomNumber,selectRandomNumber-Dimension) == false
			&& CheckDifferenceThanOriginal(selectRandomNumber,selectRandomNumber-Dimension ) >= differenceWithOriginal-1) {
			canMove2.Add (selectRandomNumber-Dimension  );
		}



		// Stays -1 when both lists are empty, which skips the move.
		int selectMoveNumber=-1;
		if (canMove.Count > 0) {
			selectMoveNumber = canMove [UnityEngine.Random.Range (0, canMove.Count)];
		} else if (canMove2.Count > 0) {
			selectMoveNumber = canMove2 [UnityEngine.Random.Range (0, canMove2.Count)];
		} 

		if (selectMoveNumber != -1) {
			
			previousBlankPosition = selectRandomNumber;
			// Measured before LevelData changes, since it reads the current board.
			int tempDifference	= CheckDifferenceThanOriginal(selectRandomNumber,selectMoveNumber);

			//Update LevelData
			char moveDirection  = 'L';
			LevelData[selectRandomNumber]= LevelData[selectMoveNumber];
			LevelData[selectMoveNumber]='#';

			previousPositionAll.Add (new string(LevelData));
			// Records "from:to", e.g. a piece at 7 sliding into blank 6 appends "7:6,".
			SliderLevelSolution	+=	selectMoveNumber+":"+selectRandomNumber	+",";
			previousMoves.Add (selectMoveNumber.ToString ()+":"+selectRandomNumber.ToString ()) ;




			// Keeps the highest difference reached; e.g. going from 4 to a move giving 6 raises it
			// to 6, and later moves then need at least 5.
			if (tempDifference > differenceWithOriginal) {
				differenceWithOriginal = tempDifference;
			}


			// A piece at blank + 1 is to the right and moves left; at blank + 5 it is a row below
			// and moves up.
			switch (selectMoveNumber - selectRandomNumber){
			case 1:moveDirection = 'L';break;
			case -1:moveDirection = 'R';break;
			case 5:moveDirection = 'U';break;
			case -5:moveDirection = 'D';break;
			default :moveDirection = 'L';break;
			}

			// Finds the piece at its old cell center before moving it one unit toward the blank.
			RaycastHit2D hitObj = Physics2D.Raycast(
				new Vector2 (selectMoveNumber%Dimension+StartPositionX ,StartPositionY -selectMoveNumber/Dimension ),
				new Vector2 (selectMoveNumber%Dimension+StartPositionX  + 0.1f,StartPositionY  -selectMoveNumber/Dimension ));

			if (hitObj.collider!=null) {

				switch (moveDirection ){
				case 'U':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(0,1,0); break;
				case 'D':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(0,-1,0);break;
				case 'L':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(-1,0,0);break;
				case 'R':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(1,0,0); break;
				default :break;
				}
			}

			// Counts applied moves for the on-screen label.
			moveCount++;
			textMoveCount.text = "Move: " + moveCount;
		} else {
			Debug.Log ("Done!");

		}

	}

	/// <summary>
	/// Applies the clicked move once both a blank and an item are set, with a stricter rule than
	/// RandomMove: the difference must not fall below differenceWithOriginal.
	/// </summary>
	public void ManualMove(){

		if(ManualSelectBlank != -1 && ManualSelectItem !=-1 ) {

			Debug.Log ("P1");
			// The target must be a '#' blank adjacent to the item; Update sets the item only from
			// colliders tagged middle or blank.
			if (
				CheckIfInpreviousPositionAll(ManualSelectBlank,ManualSelectItem) == false
				&& CheckIfInpreviousMoves(ManualSelectBlank,ManualSelectItem) == false 
				&&CheckDifferenceThanOriginal(ManualSelectBlank, ManualSelectItem) >= differenceWithOriginal
				&& checkConnected (ManualSelectBlank, ManualSelectItem) && LevelData [ManualSelectBlank] == '#' ) {
				Debug.Log ("P2");
				int tempDifference	= CheckDifferenceThanOriginal(ManualSelectBlank ,ManualSelectItem);

				//Update LevelData
				char moveDirection  = 'L';
				// Same update order as RandomMove: board, seen states, solution string, move list.
				char temp =LevelData[ManualSelectItem];
				LevelData[ManualSelectBlank]= temp;
				LevelData[ManualSelectItem]='#';
				previousPositionAll.Add (new string (LevelData));
				SliderLevelSolution	+=	ManualSelectItem+":"+ManualSelectBlank+",";
				previousMoves.Add (ManualSelectItem.ToString ()+":"+ManualSelectBlank.ToString ()) ;


				if (tempDifference > differenceWithOriginal) {
					differenceWithOriginal = tempDifference;
				}

				switch (ManualSelectItem - ManualSelectBlank){
				case 1:moveDirection = 'L';break;
				case -1:moveDirection = 'R';break;
				case 5:moveDirection = 'U';break;
				case -5:moveDirection = 'D';break;
				default :moveDirection = 'L';break;
				}

				RaycastHit2D hitObj = Physics2D.Raycast(
					new Vector2 (ManualSelectItem%Dimension+StartPositionX ,StartPositionY -ManualSelectItem/Dimension ),
					new Vector2 (ManualSelectItem%Dimension+StartPositionX  + 0.1f,StartPositionY  -ManualSelectItem/Dimension ));

				if (hitObj.collider!=null) {

					switch (moveDirection ){
					case 'U':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(0,1,0); break;
					case 'D':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(0,-1,0);break;
					case 'L':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(-1,0,0);break;
					case 'R':GameObject.Find(hitObj.collider.name).transform.position+= new Vector3(1,0,0); break;
					default :break;
					}
				} 

				moveCount++;
				textMoveCount.text = "Move: " + moveCount;
				previousBlankPosition = ManualSelectBlank;
			}	


			// Cleared even when the move was refused, so the next click starts a new selection.
			ManualSelectBlank = -1;
			ManualSelectItem = -1;
			textManualSelectBlank.text = ManualSelectBlank.ToString ();
			textManualSelectItem.text  = ManualSelectItem.ToString ();
		}
	}



	/// <summary>
	/// True when V2 lies inside the grid and is an orthogonal neighbour of V1. Comparing rows stops
	/// wrap-around: with Dimension 5, cells 4 and 5 differ by 1 but sit in rows 0 and 1, columns 4
	/// and 0, so they are not connected.
	/// </summary>
	public bool checkConnected(int V1 , int V2){

		if (V2 > CurrentLevelData.Length-1 || V2 < 0) {
			return false;
		}



		// Same row: neighbours only if the indices differ by exactly one.
		if (V1 / Dimension == V2 / Dimension) {

			if (V1 - V2 == 1 || V1 - V2 == -1) {

				return true;
			}

			return false;
		} else {

			// Adjacent rows: neighbours only if the column matches, e.g. cells 2 and 7 with
			// Dimension 5.
			if (V1 / Dimension - V2 / Dimension == 1 || V1 / Dimension - V2 / Dimension == -1) {
				if (V1 % Dimension == V2 % Dimension) {
					
					return true;
				}
			}
		}

		return false;
	}



	/// <summary>
	/// True if any orthogonal neighbour is a middle piece (H, V, W, X, Y or Z); &amp;&amp; binds
	/// tighter than ||, so each neighbour is read only after checkConnected confirms it is in
	/// range.
	/// </summary>
	public bool checkNextSlideItem(int position){
		if (checkConnected (position, position + 1) && "HVWXYZ".Contains (LevelData [position + 1].ToString ()) ||
			checkConnected (position, position - 1) && "HVWXYZ".Contains (LevelData [position - 1].ToString ()) ||
			checkConnected (position, position + Dimension) && "HVWXYZ".Contains (LevelData [position + Dimension].ToString ()) ||
			checkConnected (position, position - Dimension) && "HVWXYZ".Contains (LevelData [position - Dimension].ToString ())) {
			return true;
		} 
		return false;
	}

	/// <summary>
	/// True if any orthogonal neighbour is in blankPositionNextSlideItem, so the result depends on
	/// that list being built first.
	/// </summary>
	public bool checkNextSlideItem2(int position){
		if (checkConnected (position, position + 1) && blankPositionNextSlideItem.Contains (position + 1) ||
			checkConnected (position, position - 1) && blankPositionNextSlideItem.Contains (position - 1) ||
			checkConnected (position, position + Dimension) && blankPositionNextSlideItem.Contains (position + Dimension) ||
			checkConnected (position, position - Dimension) && blankPositionNextSlideItem.Contains (position - Dimension)) {
			return true;
		} 
		return false;
	}

	/// <summary>
	/// Appends a level entry to PipeLevel plus the length plus ".txt" under the persistent data
	/// path, then advances that length's counter; lengths outside 4 to 15 write "Level 0" and
	/// advance nothing.
	/// </summary>
	public void WriteLevelData(char[] leveldata, char[] solutiondata ,int LevelLength){ 

		int LevelCount = 0;
		switch (LevelLength) {
		case 4:LevelCount = LevelCountLevel4; break;
		case 5: LevelCount = LevelCountLevel5; break;
		case 6: LevelCount = LevelCountLevel6; break;
		case 7: LevelCount = LevelCountLevel7; break;
		case 8: LevelCount = LevelCountLevel8; break;
		case 9: LevelCount = LevelCountLevel9; break;
		case 10: LevelCount = LevelCountLevel10; break;
		case 11: LevelCount = LevelCountLevel11; break;
		case 12: LevelCount = LevelCountLevel12; break;
		case 13: LevelCount = LevelCountLevel13; break;
		case 14: LevelCount = LevelCountLevel14; break;
		case 15: LevelCount = LevelCountLevel15; break;
		default:
			break;
		}



		// FileMode.Append creates the file if missing and writes after any existing text.
		using( FileStream fs = new FileStream(Application.persistentDataPath + "/PipeLevel"+LevelLength+".txt", FileMode.Append, FileAccess.Write))
		using (StreamWriter writer = new StreamWriter(fs)) {
			writer.WriteLine("Level " + LevelCount);
			// The char[] overload writes the characters as one line.
			writer.WriteLine(leveldata);

			writer.WriteLine(string.Empty);



		}

		// Reached only after the write completes, so a write that throws does not use up a number.
		switch (LevelLength) {
		case 4:LevelCountLevel4 = LevelCountLevel4 + 1; break;
		case 5: LevelCountLevel5 = LevelCountLevel5 + 1;break;
		case 6: LevelCountLevel6 = LevelCountLevel6 + 1;break;
		case 7: LevelCountLevel7 = LevelCountLevel7 + 1;break;
		case 8: LevelCountLevel8 = LevelCountLevel8 + 1;break;
		case 9: LevelCountLevel9 = LevelCountLevel9 + 1;break;
		case 10: LevelCountLevel10 = LevelCountLevel10 + 1;break;
		case 11: LevelCountLevel11 = LevelCountLevel11 + 1;break;
		case 12: LevelCountLevel12 = LevelCountLevel12 + 1;break;
		case 13: LevelCountLevel13 = LevelCountLevel13 + 1;break;
		case 14: LevelCountLevel14 = LevelCountLevel14 + 1;break;
		case 15: LevelCountLevel15 = LevelCountLevel15 + 1;break;
		default:
			break;
		}

	}




	// Update is called once per frame
	void Update ()
	{

		// Refreshed every frame.
		message.text = "Previous Blank Position:" + previousBlankPosition;

		// A zero-direction 2D raycast tests only the clicked world point.
		if (Input.GetMouseButtonDown (0)) {
			// Prepare to perform a raycast - raycasts are used for picking things
			// out of the world. In this case we want to pick something from our
			// touch/click point on the screen. To do this we create a raycast to
			// send in to that world, specifying the screen location we touched.
			// When it returns, it makes our raycast variable (which must be a RaycastHit2D)
			// be the same as whatever object it hit.

			RaycastHit2D hitObj = Physics2D.Raycast((Camera.main.ScreenToWorldPoint(Input.mousePosition)), Vector2.zero);

			// Check if our raycast has hit anything
			if (hitObj.collider != null) {
				
				// Next the hit object's world position is turned back into a cell index: x -
				// StartPositionX gives the column and StartPositionY - y the row; e.g. with
				// Dimension 5 an object at (0, 1) gives 2 + 5 * 1 = 7.
				GameObject hitO = GameObject.Find (hitObj.collider.name);
				//Get Position
				int hitPosition = (int)Mathf.Round (hitO.transform.position.x - StartPositionX + Dimension*(StartPositionY - hitO.transform.position.y));


				Debug.Log ("Position:" + hitPosition);



				// Squares select the blank; objects tagged middle or blank select the piece, and
				// textChange runs ManualMove once both are set.
				if(hitObj.collider.tag=="square"){
					ManualSelectBlank = hitPosition;
					textChange ();
				} else if (hitObj.collider.tag =="middle" || hitObj.collider.tag =="blank") {
					ManualSelectItem = hitPosition;
					textChange ();
				}  

			}
		}

	}

	/// <summary>
	/// Appends the puzzle layout, the solved layout and the move record to SliderPuzzles.txt,
	/// followed by an empty line.
	/// </summary>
	public void SaveLevelData(){
		using( FileStream fs = new FileStream(Application.persistentDataPath + "/SliderPuzzles.txt", FileMode.Append, FileAccess.Write))
		using (StreamWriter writer = new StreamWriter(fs)) {
			writer.WriteLine(LevelData);
			writer.WriteLine(AnswerData);
			writer.WriteLine(SliderLevelSolution);

			writer.WriteLine(string.Empty);
		}
	}

	/// <summary>
	/// Shows both selections and triggers ManualMove when both are set, which then clears them.
	/// </summary>
	public void textChange(){
		textManualSelectBlank.text = ManualSelectBlank.ToString ();
		textManualSelectItem.text  = ManualSelectItem.ToString ();

		if (ManualSelectBlank != -1 && ManualSelectItem != -1) {
			ManualMove ();
		}
	}

	/// <summary>
	/// Builds the scene from LevelData: a Square at z -1 for every cell, named "S" plus its index,
	/// and a piece prefab at z -3 for every non-blank cell, 'B' blocks included; then sizes the
	/// camera.
	/// </summary>
	public void CreateLevel()
	{
		

		currentLeveldatabyline = new string[Dimension];
		for (int i = 0; i < Dimension; i++) {


			string line = string.Empty;

			for (int j = i*Dimension; j < (i+1)*Dimension; j++) {
				

				line += LevelData [j];
			}

			currentLeveldatabyline[i]=line;
		}



		// Same origin as in UseLineHint, so hints line up with pieces.
		StartPositionX = -(Dimension / 2f) + 0.5f;
		StartPositionY = Dimension / 2f - 0.5f;

		minBoundaryX = -(Dimension / 2f) + 0.5f;
		maxBoundaryX = -(Dimension / 2f) + 0.5f +(Dimension - 1);
		maxBoundaryY =  Dimension / 2f - 0.5f;
		minBoundaryY =  Dimension / 2f - 0.5f - (Dimension - 1);

		SquareCount = 0;
		Debug.Log ("Start X:" + StartPositionX);
		Debug.Log ("Start Y:" + StartPositionY);
		for (int i = 0; i < currentLeveldatabyline.Length; i++) {


			for (int j = 0; j <  currentLeveldatabyline[i].Length; j++) {
				

				Vector3 posCom = new Vector3 (StartPositionX + j, StartPositionY - i, -3);
				Vector3 pos = new Vector3 (StartPositionX + j, StartPositionY - i, -1);

				GameObject Sq = Instantiate (Square, pos, transform.rotation);
				// Square names hold the cell index, keeping names distinct for GameObject.Find.
				Sq.name = "S"+ SquareCount;


				switch (currentLeveldatabyline[i].Substring(j,1)) {
				case "#":
					break;
				case "b":
					break;
				case "u":{
						GameObject Com = Instantiate (Component_u, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "d":{
						GameObject Com = Instantiate (Component_d, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "l":{
						GameObject Com = Instantiate (Component_l, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "r":{
						GameObject Com = Instantiate (Component_r, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "U":{
						GameObject Com = Instantiate (Component_U, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "D":{
						GameObject Com = Instantiate (Component_D, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "L":{
						GameObject Com = Instantiate (Component_L, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "R":{
						GameObject Com = Instantiate (Component_R, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "B":{
						GameObject Com = Instantiate (Component_B, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}
				case "h":{
						GameObject Com = Instantiate (Component_h, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "v":{
						GameObject Com = Instantiate (Component_v, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}		
				case "w":{
						GameObject Com = Instantiate (Component_w, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "x":{
						GameObject Com = Instantiate (Component_x, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "y":{
						GameObject Com = Instantiate (Component_y, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "z":{
						GameObject Com = Instantiate (Component_z, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "H":{
						GameObject Com = Instantiate (Component_H, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "V":{
						GameObject Com = Instantiate (Component_V, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "W":{
						GameObject Com = Instantiate (Component_W, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "X":{
						GameObject Com = Instantiate (Component_X, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "Y":{
						GameObject Com = Instantiate (Component_Y, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}	
				case "Z":{
						GameObject Com = Instantiate (Component_Z, posCom, transform.rotation);
						Com.name = "Component" + SquareCount+"_"+ i+"_"+j;
						break;
					}			
				default:
					break;
				}


				// Incremented for every cell so names match cell indices.
				SquareCount++;


			}



		}

		// Looked up by name, so the scene needs an object called "Main Camera".
		cam = GameObject.Find ("Main Camera").GetComponent<Camera>();

		// On tall screens the size makes the visible width equal Dimension units: for 5 cells on a
		// screen 1080 wide by 1920 high, size = 5 * 1920 / 2160 ≈ 4.44 and width = 2 * 4.44 * 1080
		// / 1920 = 5. Otherwise the view height is 1.9 * Dimension.
		if ((float)Screen.height  / (float)Screen.width >= 1.55f) {
			cam.orthographicSize = (float)(Dimension * Screen.height) / (float)(Screen.width * 2);
		} else {
			cam.orthographicSize = (float)(Dimension * 0.95);
		}

	}

	/// <summary>
	/// Moves to the next raw line unless already at the last one, then reloads the scene so Start
	/// builds the new level.
	/// </summary>
	public void Next(){
		if (Settings.control.PipeLevel < leveldatabyline.Length - 1)
			Settings.control.PipeLevel += 1;

		SceneManager.LoadScene("TransferRawToLevel");
	}



}
