/*
 * Builds and plays grid puzzle levels in which colored endpoints are joined by drawn line pieces,
 * and one char per cell in GameData serves as the shared model. In setup mode a mouse click on a
 * cell places or removes the piece chosen through the CreateValue buttons and writes its code into
 * GameData. In play mode, touch input starts a path at a colored cell and extends it one adjacent
 * cell at a time through DrawLine, trimming or clearing paths that are re-touched or crossed.
 * Scene objects are found by name: squares are "S"+index, placed pieces "D"+index, and line pieces
 * "Line"+from+"-"+to, so name parsing and GameData indices must stay in step. In this code,
 * Dimension and the GameData array are assigned only through CreateBlankLevel, and a finished
 * level is appended to a data file under the persistent data path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;

public class Create : MonoBehaviour {
	public Text Titletext;
	public Text Dimensiontext;
	public Text Linestext;
	/// <summary>
	/// Single shared instance set in Awake; a second Create in the scene destroys its own
	/// GameObject.
	/// </summary>
	public static Create control;
	/// <summary>
	/// Incremented when a touch ends on an uppercase cell whose line check passes, and shown in the
	/// lines label; in this code only a scene reload resets it.
	/// </summary>
	public int Moves = 0;
	public int Dimension;
	public Text startObjecttext;
	public Text endObjecttext;
	public Text gameDatatext;
	public Text touchCounttext;
	public Text Messagetext;
	public  Text checkCompltetdtext;
	/// <summary>
	/// Cell index where the current touch began; it keeps a path from counting its own starting
	/// endpoint as the endpoint it has reached.
	/// </summary>
	public int OriginalNumber;
	/// <summary>
	/// startObject and endObject are the two cells of the step being drawn; after each accepted
	/// step the pair slides forward, so the old end becomes the new start.
	/// </summary>
	public GameObject startObject;
	public char startValue;
	public int startNumber;
	public GameObject endObject;
	public char endValue;
	public int endNumber;
	public GameObject Square;
	/// <summary>
	/// Number of squares currently spawned, which is also the next square's index; CreateBlankLevel
	/// uses the old value to find what to destroy.
	/// </summary>
	public int SquareCount = 0;

	public SettingsPopup LevelCompleted;
	/// <summary>
	/// Chooses in Update between mouse editing and touch play; switchMode toggles it.
	/// </summary>
	public bool isSetupMode = true;
	/// <summary>
	/// isLoop is set by DrawLine when the end cell already has an outgoing line. isEnd is set when
	/// the path has entered an uppercase endpoint other than its origin, which stops further pieces
	/// from being drawn.
	/// </summary>
	public bool isLoop = false;
	public bool isEnd = false;

	/// <summary>
	/// World position of the top-left square's centre; for Dimension 4 it is (-1.5, 1.5), so the
	/// grid is centred on the origin.
	/// </summary>
	public float StartPositionX;
	public float StartPositionY;

	/// <summary>
	/// One char per cell in row-major order, index = row * Dimension + column. '#' is empty; the
	/// play code treats uppercase as a fixed endpoint and lowercase as a cell that a path of that
	/// letter's color passes through.
	/// </summary>
	public char[] GameData;

	/// <summary>
	/// Code of the piece placed by the next setup click. Letters that match no slide case in Update
	/// fall through to the dot list, indexed by CreateValue - 'A', so 'C' picks DotC.
	/// </summary>
	public char CreateValue = 'A';
	public char CreateSlideValue = 'B';

	/// <summary>
	/// Button handlers: each one sets the piece code used by the next setup click.
	/// </summary>
	public void CreateValue_u()
	{
		CreateValue = 'u';
	}
	public void CreateValue_d()
	{
		CreateValue = 'd';
	}
	public void CreateValue_l()
	{
		CreateValue = 'l';
	}
	public void CreateValue_r()
	{
		CreateValue = 'r';
	}
	public void  CreateValue_U()
	{
		CreateValue = 'U';
	}
	public void CreateValue_D()
	{
		CreateValue = 'D';
	}
	public void CreateValue_L()
	{
		CreateValue = 'L';
	}
	public void CreateValue_R()
	{
		CreateValue = 'R';
	}
	public void CreateValue_B()
	{
		CreateValue = 'B';
	}
	public void CreateValue_b()
	{
		CreateValue = 'b';
	}
	public void CreateValue_H()
	{
		CreateValue = 'H';
	}
	public void CreateValue_V()
	{
		CreateValue = 'V';
	}
	public void CreateValue_W()
	{
		CreateValue = 'W';
	}
	public void CreateValue_X()
	{
		CreateValue = 'X';
	}
	public void CreateValue_Y()
	{
		CreateValue = 'Y';
	}
	public void CreateValue_Z()
	{
		CreateValue = 'Z';
	}
	public void CreateValue_h()
	{
		CreateValue = 'h';
	}
	public void CreateValue_v()
	{
		CreateValue = 'v';
	}
	public void CreateValue_w()
	{
		CreateValue = 'w';
	}
	public void CreateValue_x()
	{
		CreateValue = 'x';
	}
	public void CreateValue_y()
	{
		CreateValue = 'y';
	}
	public void CreateValue_z()
	{
		CreateValue = 'z';
	}

	/// <summary>
	/// Dot selectors; in Update, codes without a slide case reach the dot list, so 'A' picks the
	/// first dot prefab and 'K' the eleventh.
	/// </summary>
	public void CreateValueA()
	{
		CreateValue = 'A';
	}
	public void CreateValueB()
	{
		CreateValue = 'B';
	}
	public void CreateValueC()
	{
		CreateValue = 'C';
	}
	public void CreateValueD()
	{
		CreateValue = 'D';
	}
	public void CreateValueE()
	{
		CreateValue = 'E';
	}
	public void CreateValueF()
	{
		CreateValue = 'F';
	}
	public void CreateValueG()
	{
		CreateValue = 'G';
	}
	public void CreateValueH()
	{
		CreateValue = 'H';
	}
	public void CreateValueI()
	{
		CreateValue = 'I';
	}
	public void CreateValueJ()
	{
		CreateValue = 'J';
	}
	public void CreateValueK()
	{
		CreateValue = 'K';
	}
	/// <summary>
	/// Keeps the first instance in control. Unity's null check treats a destroyed instance as null,
	/// so after a scene reload the new instance takes over.
	/// </summary>
	void Awake()
	{
		if (control == null)
		{
			control = this;
		}
		else if (control != this)
		{
			Destroy(gameObject);
		}
	}
	// Use this for initialization
	void Start () {

		// Logs the folder that WriteFile and WriteFile2 append to.
		Debug.Log (Application.persistentDataPath);

	}

	/// <summary>
	/// Appends the current grid as one record: a blank line, "Level " plus the level label, the
	/// GameData cells joined into one string, and another blank line. FileMode.Append creates the
	/// file if it is absent and keeps earlier records. The using blocks close the writer and stream
	/// before the completion sign is flashed.
	/// </summary>
	public void WriteFile()
	{
		using (FileStream fs = new FileStream(Application.persistentDataPath+"/RollTheBall_Andromeda.data", FileMode.Append, FileAccess.Write))
		using (StreamWriter writer = new StreamWriter(fs))
		{
			string level = new string(GameData);
			writer.WriteLine(string.Empty);
			writer.WriteLine("Level "+LevelText.text);
			writer.WriteLine(level);
			writer.WriteLine(string.Empty);

		}
		StartCoroutine (ShowCompleteSign ());
	}

	/// <summary>
	/// Writes the same record layout as WriteFile under a "Solution " heading; during play,
	/// GameData also holds the lowercase path cells, so they appear in the string.
	/// </summary>
	public void WriteFile2()
	{
		using (FileStream fs = new FileStream(Application.persistentDataPath+"/RollTheBall_Andromeda.data", FileMode.Append, FileAccess.Write))
		using (StreamWriter writer = new StreamWriter(fs))
		{
			string level = new string(GameData);
			writer.WriteLine(string.Empty);
			writer.WriteLine("Solution "+LevelText.text);
			writer.WriteLine(level);
			writer.WriteLine(string.Empty);

		}
		StartCoroutine (ShowCompleteSign ());
	}

	/// <summary>
	/// Shows the completion sign for half a second; because it runs as a coroutine, frames keep
	/// updating while it waits.
	/// </summary>
	IEnumerator ShowCompleteSign()
	{
		CompletedSign.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		CompletedSign.SetActive (false);
	}
	// Update is called once per frame
	void Update()
	{
		// Setup mode edits with the mouse; play mode reads only the first touch.
		if (isSetupMode) {
			if (Input.GetMouseButtonDown (0) && Input.GetMouseButtonDown (0)) 
			{
				// A zero-length ray reports the collider under the point itself. Squares and
				// pieces are both named with one prefix letter followed by the cell index, so
				// Substring(1) yields the index for either.
				Vector2 mousePos = new Vector2 (Camera.main.ScreenToWorldPoint (Input.mousePosition).x, Camera.main.ScreenToWorldPoint (Input.mousePosition).y);
				RaycastHit2D hit = Physics2D.Raycast (mousePos, Vector2.zero);

				if (hit.collider != null) {
					// If the cell already holds a piece, the click removes it and marks the cell
					// empty; otherwise the selected piece is spawned there, named "D" plus the
					// index, and its code is stored.
					if (GameObject.Find ("D" + int.Parse (hit.collider.name.Substring (1))) != null) 
					{
						Destroy (GameObject.Find ("D" + int.Parse (hit.collider.name.Substring (1))));
						GameData [int.Parse (hit.collider.name.Substring (1))] = '#';
					}
					else
					{
						Vector3 pos = GameObject.Find (hit.collider.name).GetComponent<Transform> ().position;
						switch (CreateValue) {
						case 'u':
							GameObject Slideu = Instantiate (this.Slideu, pos, transform.rotation) as GameObject;
							Slideu.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'u';
							break;
						case 'd':
							GameObject Slided = Instantiate (this.Slided, pos, transform.rotation) as GameObject;
							Slided.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'd';
							break;
						case 'l':
							GameObject Slidel = Instantiate (this.Slidel, pos, transform.rotation) as GameObject;
							Slidel.name  = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'l';
							break;
						case 'r':
							GameObject Slider = Instantiate (this.Slider, pos, transform.rotation) as GameObject;
							Slider.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'r';
							break;
						case 'U':
							GameObject SlideU = Instantiate (this.SlideU, pos, transform.rotation) as GameObject;
							SlideU.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'U';
							break;
						case 'D':
							GameObject SlideD = Instantiate (this.SlideD, pos, transform.rotation) as GameObject;
							SlideD.name  = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'D';
							break;
						case 'L':
							GameObject SlideL = Instantiate (this.SlideL, pos, transform.rotation) as GameObject;
							SlideL.name  = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'L';
							break;
						case 'R':
							GameObject SlideR = Instantiate (this.SlideR, pos, transform.rotation) as GameObject;
							SlideR.name  = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'R';
							break;
						case 'B':
							GameObject SlideB = Instantiate (this.SlideB, pos, transform.rotation) as GameObject;
							SlideB.name   = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'B';
							break;
						case 'b':
							GameObject Slideb= Instantiate (this.Slideb, pos, transform.rotation) as GameObject;
							Slideb.name  = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'b';
							break;
						case 'H':
							GameObject SlideH= Instantiate (this.SlideH, pos, transform.rotation) as GameObject;
							SlideH.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'H';
							break;
						case 'V':
							GameObject SlideV= Instantiate (this.SlideV, pos, transform.rotation) as GameObject;
							SlideV.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'V';
							break;
						case 'W':
							GameObject SlideW= Instantiate (this.SlideW, pos, transform.rotation) as GameObject;
							SlideW.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'W';
							break;
						case 'X':
							GameObject SlideX= Instantiate (this.SlideX, pos, transform.rotation) as GameObject;
							SlideX.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'X';
							break;
						case 'Y':
							GameObject SlideY= Instantiate (this.SlideY, pos, transform.rotation) as GameObject;
							SlideY.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'Y';
							break;
						case 'Z':
							GameObject SlideZ= Instantiate (this.SlideZ, pos, transform.rotation) as GameObject;
							SlideZ.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'Z';
							break;
						case 'h':
							GameObject Slideh= Instantiate (this.Slideh, pos, transform.rotation) as GameObject;
							Slideh.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'h';
							break;
						case 'v':
							GameObject Slidev= Instantiate (this.Slidev, pos, transform.rotation) as GameObject;
							Slidev.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'v';
							break;
						case 'w':
							GameObject Slidew= Instantiate (this.Slidew, pos, transform.rotation) as GameObject;
							Slidew.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'w';
							break;
						case 'x':
							GameObject Slidex= Instantiate (this.Slidex, pos, transform.rotation) as GameObject;
							Slidex.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'x';
							break;
						case 'y':
							GameObject Slidey= Instantiate (this.Slidey, pos, transform.rotation) as GameObject;
							Slidey.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'y';
							break;
						case 'z':
							GameObject Slidez= Instantiate (this.Slidez, pos, transform.rotation) as GameObject;
							Slidez.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = 'z';
							break;
						default:
							// Dot codes index this list from 'A', so 'A' is 0 and 'E' is 4;
							// GameData keeps the letter itself.
							GameObject Dot = Instantiate (new GameObject[] { DotA, DotB, DotC, DotD, DotE, DotF, DotG, DotH, DotI, DotJ, DotK, DotL, DotM, DotN, DotO, DotP } [CreateValue - 'A'], pos, transform.rotation) as GameObject;
							Dot.name = "D" + int.Parse(hit.collider.name.Substring(1));
							GameData [int.Parse(hit.collider.name.Substring(1))] = CreateValue;
							break;
						}
					}
				}
			}
		} 
		else 
		{
			if (Input.touchCount > 0) {
				// On touch start the origin cell is recorded. Touching an endpoint clears every
				// line of its color; touching a path cell cuts the path from that cell onward.
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					Vector2 touchPos = new Vector2 (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x, Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y);
					RaycastHit2D hit = Physics2D.Raycast (touchPos, -Vector2.up);
					if (hit.collider != null) {
						OriginalNumber = int.Parse (hit.collider.name.Substring (1));
						if (char.IsUpper (GameData [int.Parse (hit.collider.name.Substring (1))])) {
							DeleteAllLine (getLines (int.Parse (hit.collider.name.Substring (1))));
						} else if (char.IsLower (GameData [int.Parse (hit.collider.name.Substring (1))])) {
							DeleteLine (int.Parse (hit.collider.name.Substring (1)), getLines (int.Parse (hit.collider.name.Substring (1))));
						}
					}

				} else if (Input.GetTouch (0).phase == TouchPhase.Moved) {
					Vector2 touchPos = new Vector2 (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x, Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y);
					RaycastHit2D hit = Physics2D.Raycast (touchPos, -Vector2.up);
					if (hit.collider != null) {
						// The Moved phase passes through three states: no start yet, a start but
						// no end, then sliding start/end pairs.
						char blockValue = GameData [int.Parse (hit.collider.name.Substring (1))];
						// A drag must first cross a colored cell (A to P, either case) to set the
						// start; dragging over empty cells before that does nothing.
						if (startObject == null) {
							if (char.ToUpper (blockValue) >= 'A' && char.ToUpper (blockValue) <= 'P') {
									startObject = GameObject.Find (hit.collider.name);
									startValue = blockValue;
									startNumber = int.Parse (hit.collider.name.Substring (1));
							}
						} else if (startObject != null && endObject == null) {
			
							// Only an orthogonal neighbour of the start is accepted, and only if
							// it is the matching endpoint, an empty cell, or any path cell.
							if (checkConnected (startNumber, int.Parse (hit.collider.name.Substring (1)))) {
								if (GameObject.Find (hit.collider.name) != startObject) {
									if (blockValue == char.ToUpper (startValue) || blockValue == '#' || char.IsLower (blockValue)) {
										// Entering a cell on another color's path cuts that path
										// from there on and removes the piece leading into the
										// cell, so the new path can take it over.
										if (char.IsLower (blockValue) && blockValue != char.ToLower (startValue)) {
											DeleteLine (int.Parse (hit.collider.name.Substring (1)), getLines (int.Parse (hit.collider.name.Substring (1))));
											DeletePreviousLine (int.Parse (hit.collider.name.Substring (1)));
										}
										endObject = GameObject.Find (hit.collider.name);
										endNumber = int.Parse (hit.collider.name.Substring (1));
										// The cell is tagged with the path's lowercase color
										// before DrawLine runs, because DrawLine looks up line
										// objects by that cell's color; endpoints keep their
										// letter.
										if (!char.IsUpper (blockValue)) {
											GameData [int.Parse (hit.collider.name.Substring (1))] = char.ToLower (startValue);
										}
										DrawLine ();
									}
								}
							}
						} else if (startObject != null && endObject != null) {
							// Later steps measure adjacency from the previous end, then shift the
							// pair so the old end becomes the new start.
							if (checkConnected (endNumber, int.Parse (hit.collider.name.Substring (1)))) {
								if (GameObject.Find (hit.collider.name) != endObject) {
									if (blockValue == char.ToUpper (startValue) || blockValue == '#' || char.IsLower (blockValue)) {
										if (char.IsLower (blockValue) && blockValue != char.ToLower (startValue)) {
											DeleteLine (int.Parse (hit.collider.name.Substring (1)), getLines (int.Parse (hit.collider.name.Substring (1))));
											DeletePreviousLine (int.Parse (hit.collider.name.Substring (1)));
										}
										startObject = endObject;
										startNumber = endNumber;
										endObject = GameObject.Find (hit.collider.name);
										endNumber = int.Parse (hit.collider.name.Substring (1));
										// If the cell just left is a reached endpoint, isEnd stops
										// the path: the new cell is not recolored and DrawLine
										// draws nothing.
										isEnd = CheckIfStartObjectEnds (startObject, startNumber, OriginalNumber);

										if (!isEnd && !char.IsUpper (blockValue)) {
											GameData [int.Parse (hit.collider.name.Substring (1))] = char.ToLower (startValue);
										}

										DrawLine ();

									}
								}
							}

						}
					}
				} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					// On release, a move is counted when the last end is an endpoint and a chain
					// of lines from the origin reaches a cell with the origin's letter. The step
					// state is then cleared, completion is rechecked, and the completed-line count
					// is shown.
					if (char.IsUpper (GameData [endNumber]) && checkMove (OriginalNumber, OriginalNumber, getLines (endNumber))) {
						Moves = Moves + 1;
					}
					startObject = null;
					endObject = null;
					checkLevelCompleted ();
					isLoop = false;
					isEnd = false;
					checkCompltetdtext.text = checkLineCompleted ().ToString ();
				}


			}
		}

	}

	/// <summary>
	/// Flips between setup and play and updates the mode label to match.
	/// </summary>
	public void switchMode()
	{
		isSetupMode =! isSetupMode;
		if (isSetupMode) 
		{
			ModeText.text="Setup";
		} 
		else 
		{
			ModeText.text="Play";
		}
	}

	/// <summary>
	/// Size buttons: each sets the Dimension field before building, because CreateBlankLevel's
	/// parameter shadows the field and checkConnected reads the field.
	/// </summary>
	public void create4x4()
	{
		Dimension = 4;
		CreateBlankLevel (Dimension);
	}
	public void create5x5()
	{
		Dimension = 5;
		CreateBlankLevel (Dimension);
	}
	public void create6x6()
	{
		Dimension = 6;
		CreateBlankLevel (Dimension);
	}
	public void create7x7()
	{
		Dimension = 7;
		CreateBlankLevel (Dimension);
	}
	public void create8x8()
	{
		Dimension = 8;
		CreateBlankLevel (Dimension);
	}
	public void create9x9()
	{
		Dimension = 9;
		CreateBlankLevel (Dimension);
	}
	/// <summary>
	/// Clears the old grid, then spawns Dimension × Dimension squares named S0 upward in row-major
	/// order. Lines are deleted first, while GameData still holds the old codes that getLines uses
	/// to pick each cell's line tag; the array is then replaced with all '#'.
	/// </summary>
	public void CreateBlankLevel(int Dimension)
	{
		for (int i = 0; i < SquareCount; i++)
		{
			DeleteAllLine (getLines (i));
			Destroy (GameObject.Find ("S" + i));
			Destroy (GameObject.Find ("D" + i));
		}
		SquareCount = 0;
		GameData = new char[Dimension * Dimension];
		for (int i = 0; i < Dimension*Dimension; i++) 
		{
			GameData [i] = '#';
		}
		StartPositionX = -(Dimension/2f) + 0.5f; // Starting point for spawning inside the grid is in the middle of the screen
		StartPositionY = (Dimension/2f) - 0.5f;

		for (int ii = 0; ii < Dimension; ii++) {  // row
			for (int j = 0; j < Dimension; j++) { // column
				Vector3 position = new Vector3 (StartPositionX + j, StartPositionY - ii, -5f);  // creates a new vector in the position specified depending on
				// the location within the ii and j for loops (e.g. will spawn at the correct location)
				GameObject square = Instantiate (Square, position, transform.rotation) as GameObject; // creates the object, no specification of type will be a GameObject
				square.name = "S" + SquareCount;
				SquareCount=SquareCount + 1 ;
			}
		}
		cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		// Orthographic size is half the visible height, so this value makes the visible width
		// exactly Dimension units. For Dimension 5 on a 1080×1920 screen the size is 5×1920/2160 ≈
		// 4.44, and the width is 2×4.44×1080/1920 = 5.
		cam.orthographicSize = (float)(Dimension*Screen.height)/(float)(Screen.width*2);
	}

	public void Restart()
	{
		// Reloads the active scene, which rebuilds every object and resets the non-static fields.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
	/// <summary>
	/// Debug display: the cells are joined with trailing commas, so '#','A' gives "#,A,", followed
	/// by the names of the current step's cells.
	/// </summary>
	public void updateData()
	{
		gameDatatext.text = string.Empty;
		foreach (char currentGameData in GameData) 
		{
			gameDatatext.text += currentGameData + ",";
		}

		if (startObject == null) 
		{
			startObjecttext.text=string.Empty;
		} else {
			startObjecttext.text=startObject.name;
		}
		if (endObject == null) 
		{
			endObjecttext.text=string.Empty;
		} else {
			endObjecttext.text=endObject.name;
		}
	}
	/// <summary>
	/// Counts uppercase cells whose outgoing chain of same-color lines reaches another cell with
	/// the same letter. Only the endpoint the lines lead away from is counted: with Line0-1 and
	/// Line1-2 joining 'A' at cells 0 and 2, cell 0 counts and cell 2 does not.
	/// </summary>
	public int checkLineCompleted()
	{
		int count = 0;
		for (int ii = 0; ii < GameData.Length; ii++) 
		{
			if (char.IsUpper (GameData [ii])) 
			{
				if (checkConnect (ii, ii, getLines (ii)) == true) 
				{
					count++;
				} 
			}
		}
		return count;
	}

	/// <summary>
	/// The level is complete when no cell is empty and the completed count is half the number of
	/// uppercase cells; for example, 6 uppercase cells need 3 completed lines. Both outcomes
	/// refresh the label, and completion also appends the level to the file and opens the popup.
	/// </summary>
	public void checkLevelCompleted()
	{
		int conn = 0;
		int unconnected = 0;
		foreach (char currentGameData in GameData) 
		{
			if (char.IsUpper (currentGameData)) 
			{
				conn++;
			} 
			if (currentGameData == '#') 
			{
				unconnected++;
			}
		}
		if (conn == checkLineCompleted () * 2&&unconnected==0) 
		{	
			Linestext.text = "lines:"+checkLineCompleted()+"/"+(conn/2)+"     moves: "+Moves;
			WriteFile ();
			LevelCompleted.Open ();
		} 
		else 
		{
				Linestext.text = "lines:"+checkLineCompleted()+"/"+(conn/2)+"     moves: "+Moves;
		}
	}
	/// <summary>
	/// Follows the first line named from CurrentPosition to its far cell. It returns true if that
	/// cell's code equals the origin's and the cell is not the origin; otherwise it recurses from
	/// the far cell, and a cell with no outgoing line ends the walk with false. With Line0-1 and
	/// Line1-2 and 'A' at cells 0 and 2, the walk goes 0 to 1 ('a', no match), then 1 to 2 ('A'),
	/// giving true.
	/// </summary>
	public bool checkConnect(int OriginalPosition,int CurrentPosition,GameObject[] Lines)
	{
		foreach (GameObject line in Lines) {
			if (line.name.StartsWith ("Line" + CurrentPosition + "-")) {
				if (GameData [int.Parse (line.name.Substring (line.name.IndexOf ('-') + 1))] == GameData [OriginalPosition]
					&& OriginalPosition != int.Parse (line.name.ToString ().Substring (line.name.IndexOf ('-') + 1))) {
					return true;
				}
				else if (OriginalPosition != int.Parse (line.name.ToString ().Substring (line.name.IndexOf ('-') + 1))) {
					return checkConnect (OriginalPosition, int.Parse (line.name.ToString ().Substring (line.name.IndexOf ('-') + 1)),Lines);
				}
				break;
			}	
		}
		return false;
	}
	/// <summary>
	/// Like checkConnect, but the first step does not exclude the origin, and any further steps are
	/// handed to checkConnect.
	/// </summary>
	public bool checkMove(int OriginalPosition,int CurrentPosition,GameObject[] Lines)
	{

		foreach (GameObject line in Lines) {
			if (line.name.StartsWith ("Line" + CurrentPosition + "-")) {
				if (GameData [int.Parse (line.name.Substring (line.name.IndexOf ('-') + 1))] == GameData [OriginalPosition]) {
					return true;
				}
				else if (OriginalPosition != int.Parse (line.name.ToString ().Substring (line.name.IndexOf ('-') + 1))) {
					return checkConnect (OriginalPosition, int.Parse (line.name.ToString ().Substring (line.name.IndexOf ('-') + 1)),Lines);
				}
				break;
			}	
		}
		return false;
	}
	/// <summary>
	/// Destroys every given line and resets lowercase cells at either end to '#', leaving uppercase
	/// endpoints untouched. Substring(4, dash - 4) takes the number after "Line": in "Line12-13"
	/// the dash is at index 6, so it reads "12".
	/// </summary>
	public void DeleteAllLine(GameObject[] Lines)
	{
		foreach (GameObject line in Lines) {
 
			//lower Block
			if (char.IsLower (GameData [int.Parse (line.name.Substring (4, line.name.IndexOf ('-') - 4))])) {
				GameData [int.Parse (line.name.Substring (4, line.name.IndexOf ('-') - 4))] = '#';
			}
			//upper Block
			if (char.IsLower (GameData [int.Parse (line.name.Substring (line.name.IndexOf ('-') + 1))])) {
				GameData [int.Parse (line.name.Substring (line.name.IndexOf ('-') + 1))] = '#';
			}
			Destroy (line);
		}
	}
	/// <summary>
	/// Walks forward from StartPosition along lines named Line{from}-{to}, destroying each one and
	/// clearing the lowercase cells it reaches; StartPosition itself keeps its code.
	/// </summary>
	public void DeleteLine(int StartPosition,GameObject[] Lines)
	{
		foreach (GameObject line in Lines) {
			if (line.name.StartsWith ("Line" + StartPosition + "-")) {
				int EndPosition = int.Parse (line.name.ToString().Substring (line.name.IndexOf ('-') + 1));
				if (char.IsLower (GameData [EndPosition])) {
					GameData [EndPosition] = '#';
				}
				Destroy (line);
				DeleteLine (EndPosition,Lines);
				break;
			}	
		}
	}
	/// <summary>
	/// Removes the one line that ends at Position and empties that cell, whatever its case.
	/// </summary>
	public void DeletePreviousLine(int Position)
	{
		foreach (GameObject line in getLines(Position)) {
			if (line.name.EndsWith ("-" + Position)) {
				GameData [Position] = '#';
				Destroy (line);
				break;
			}	
		}
	}

	/// <summary>
	/// True only for orthogonal neighbours on the grid. With Dimension 5: cells 7 and 8 share row 1
	/// and differ by 1, so true; cells 4 and 5 differ by 1 but sit in rows 0 and 1 with columns 4
	/// and 0, so false; cells 2 and 7 are in rows 0 and 1 of column 2, so true.
	/// </summary>
	public bool checkConnected(int V1,int V2)
	{
		if (V1 / Dimension == V2 / Dimension) {
			if (V1 - V2 == 1 || V1 - V2 == -1) {
				return true;
			} else {
				return false;
			}
		} else {
			if (V1 / Dimension - V2 / Dimension == 1 || V1 / Dimension - V2 / Dimension == -1) {
				if (V1 % Dimension == V2 % Dimension) {
					return true;
				}
			}
		}
		return false;


	}
	/// <summary>
	/// Maps a cell's color letter, either case, to the tag its line prefabs carry and returns all
	/// live objects with that tag; any other code, including '#', yields an empty array.
	/// </summary>
	public GameObject[] getLines(int Position)
	{
		GameObject[] Lines = new GameObject[0];
		switch (GameData [Position]) 
		{
		case 'A':
		case 'a':
			Lines = GameObject.FindGameObjectsWithTag ("blue");
			break;
		case 'B':
		case 'b':
			Lines = GameObject.FindGameObjectsWithTag ("red");
			break;
		case 'C':
		case 'c':
			Lines = GameObject.FindGameObjectsWithTag ("green");
			break;
		case 'D':
		case 'd':
			Lines = GameObject.FindGameObjectsWithTag ("yellow");
			break;
		case 'E':
		case 'e':
			Lines = GameObject.FindGameObjectsWithTag ("orange");
			break;
		case 'F':
		case 'f':
			Lines = GameObject.FindGameObjectsWithTag ("blueD");
			break;
		case 'G':
		case 'g':
			Lines = GameObject.FindGameObjectsWithTag ("white");
			break;
		case 'H':
		case 'h':
			Lines = GameObject.FindGameObjectsWithTag ("brown");
			break;
		case 'I':
		case 'i':
			Lines = GameObject.FindGameObjectsWithTag ("greenD");
			break;
		case 'J':
		case 'j':
			Lines = GameObject.FindGameObjectsWithTag ("milk");
			break;
		case 'K':
		case 'k':
			Lines = GameObject.FindGameObjectsWithTag ("pink");
			break;
		case 'L':
		case 'l':
			Lines = GameObject.FindGameObjectsWithTag ("purple");
			break;
		case 'M':
		case 'm':
			Lines = GameObject.FindGameObjectsWithTag ("redD");
			break;
		case 'N':
		case 'n':
			Lines = GameObject.FindGameObjectsWithTag ("gray");
			break;
		case 'O':
		case 'o':
			Lines = GameObject.FindGameObjectsWithTag ("orangeD");
			break;
		case 'P':
		case 'p':
			Lines = GameObject.FindGameObjectsWithTag ("brownL");
			break;
		}
		return Lines;
	}
	/// <summary>
	/// True when a line of this color ends at startObject's cell and that cell is an uppercase
	/// endpoint other than the touch origin, meaning the path has already reached its partner.
	/// </summary>
	public bool CheckIfStartObjectEnds(GameObject startObject,int startNumber,int OriginalNumber)
	{
		foreach(GameObject line in getLines(int.Parse(startObject.name.Substring(1))))
		{
			if (line.name.EndsWith ("-" + startObject.name.Substring (1))) 
			{
				if (char.IsUpper (GameData [startNumber])&&startNumber!=OriginalNumber) 
				{
					return true;
				}
			}
		}
		return false;

	}
	public bool CheckIfLineExist(GameObject startObject,GameObject endObject)
	{
		return false;
	}
	/// <summary>
	/// True if the cell already has a line leading out of it.
	/// </summary>
	public bool CheckIfLoop (GameObject endObject)
	{
		foreach (GameObject line in getLines(int.Parse(endObject.name.Substring(1)))) 
		{
			if (line.name.StartsWith("Line"+endObject.name.Substring(1)+"-"))
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Handles one step between startObject and endObject. If the reverse line exists, the drag is
	/// backing up, so that line is removed and the path cell being left is emptied; if the forward
	/// line already exists, nothing happens.
	/// </summary>
	public void DrawLine()
	{
		if (startObject != null && endObject != null) 
		{
			GameObject line = GameObject.Find("Line"+startObject.name.Substring(1)+"-"+endObject.name.Substring(1));
			GameObject lineReverse = GameObject.Find("Line"+endObject.name.Substring(1)+"-"+startObject.name.Substring(1));

			if (lineReverse != null) 
			{
				Destroy(lineReverse);
				if (char.IsLower (GameData [int.Parse (startObject.name.Substring (1))])) 
				{
					GameData [int.Parse (startObject.name.Substring (1))] = '#';
				}
				isEnd = false;
			}
			else if (line == null) 
			{
				// Scans lines of the end cell's color. An outgoing line from the end means the
				// path has closed on itself; a line into the start while the start is a reached
				// endpoint sets isEnd.
				foreach(GameObject currentLine in getLines(int.Parse(endObject.name.Substring(1))))
				{
					if(currentLine.name.StartsWith("Line"+endObject.name.Substring(1)+"-"))
					{
						isLoop=true;
						break;
					}
					else if(currentLine.name.EndsWith("-" + startObject.name.Substring (1))) 
					{
						if (char.IsUpper (GameData [startNumber])&&startNumber!=OriginalNumber) 
						{
							isEnd=true;
						}
					}
				}
					// A loop is resolved by cutting the path from the end cell onward instead of
					// drawing a piece.
					if (isLoop == true) 
					{
						DeleteLine (int.Parse (endObject.name.Substring (1)), getLines (int.Parse (endObject.name.Substring (1))));
						isLoop = false;
					}
					else
					{
						if (!isEnd) 
						{
							// The piece sits midway between the two cell centres and is built for
							// the start's color; cells at (-0.5, 0.5) and (0.5, 0.5) give (0,
							// 0.5).
							Vector3 position = new Vector3 ((startObject.transform.position.x + endObject.transform.position.x) / 2, (startObject.transform.position.y + endObject.transform.position.y) / 2, 0);
							GameObject thisLine = null;
							switch (startValue) 
							{
							case 'A':
							case 'a':
								thisLine = Instantiate (LinkA, position, transform.rotation) as GameObject;
								break;
							case 'B':
							case 'b':
								thisLine = Instantiate (LinkB, position, transform.rotation) as GameObject;
								break;
							case 'C':
							case 'c':
								thisLine = Instantiate (LinkC, position, transform.rotation) as GameObject;
								break;
							case 'D':
							case 'd':
								thisLine = Instantiate (LinkD, position, transform.rotation) as GameObject;
								break;
							case 'E':
							case 'e':
								thisLine = Instantiate (LinkE, position, transform.rotation) as GameObject;
								break;
							case 'F':
							case 'f':
								thisLine = Instantiate (LinkF, position, transform.rotation) as GameObject;
								break;
							case 'G':
							case 'g':
								thisLine = Instantiate (LinkG, position, transform.rotation) as GameObject;
								break;
							case 'H':
							case 'h':
								thisLine = Instantiate (LinkH, position, transform.rotation) as GameObject;
								break;
							case 'I':
							case 'i':
								thisLine = Instantiate (LinkI, position, transform.rotation) as GameObject;
								break;
							case 'J':
							case 'j':
								thisLine = Instantiate (LinkJ, position, transform.rotation) as GameObject;
								break;
							case 'K':
							case 'k':
								thisLine = Instantiate (LinkK, position, transform.rotation) as GameObject;
								break;
							case 'L':
							case 'l':
								thisLine = Instantiate (LinkL, position, transform.rotation) as GameObject;
								break;
							case 'M':
							case 'm':
								thisLine = Instantiate (LinkM, position, transform.rotation) as GameObject;
								break;
							case 'N':
							case 'n':
								thisLine = Instantiate (LinkN, position, transform.rotation) as GameObject;
								break;
							case 'O':
							case 'o':
								thisLine = Instantiate (LinkO, position, transform.rotation) as GameObject;
								break;
							case 'P':
							case 'p':
								thisLine = Instantiate (LinkP, position, transform.rotation) as GameObject;
								break;

							}
							// Equal x means a vertical step, so the piece is turned 90 degrees.
							// Its name records the direction of travel, which the chain walks in
							// checkConnect and DeleteLine depend on.
							if (startObject.transform.position.x == endObject.transform.position.x) {
								thisLine.transform.eulerAngles = new Vector3 (0, 0, 90);
							}
							thisLine.name = "Line" + startObject.name.Substring (1) + "-" + endObject.name.Substring (1);
						}
						else
						{
							// At a reached endpoint the end is pulled back to the start, so the
							// next drag step is measured from the endpoint.
							endObject = startObject;
							endNumber = startNumber;
						}

					}
			}
		}
	}

	/// <summary>
	/// Slide piece prefabs spawned in setup mode, chosen by the code in CreateValue.
	/// </summary>
	public GameObject SlideU;
	public GameObject SlideD;
	public GameObject SlideL;
	public GameObject SlideR;

	public GameObject Slideu;
	public GameObject Slided;
	public GameObject Slidel;
	public GameObject Slider;

	public GameObject SlideB;
	public GameObject Slideb;
	public GameObject SlideH;

	public GameObject SlideV;
	public GameObject SlideW;
	public GameObject SlideX;
	public GameObject SlideY;
	public GameObject SlideZ;

	public GameObject Slideh;
	public GameObject Slidev;
	public GameObject Slidew;
	public GameObject Slidex;
	public GameObject Slidey;
	public GameObject Slidez;
	/// <summary>
	/// CompletedSign is flashed by ShowCompleteSign; LevelText supplies the label written in the
	/// file headers.
	/// </summary>
	public GameObject CompletedSign;
	public Text LevelText;

	/// <summary>
	/// Dot prefabs in letter order; Update's default case indexes them by CreateValue - 'A'.
	/// </summary>
	public GameObject DotA;
	public GameObject DotB;
	public GameObject DotC;
	public GameObject DotD;
	public GameObject DotE;
	public GameObject DotF;
	public GameObject DotG;
	public GameObject DotH;
	public GameObject DotI;
	public GameObject DotJ;
	public GameObject DotK;
	public GameObject DotL;
	public GameObject DotM;
	public GameObject DotN;
	public GameObject DotO;
	public GameObject DotP;

	/// <summary>
	/// Line piece prefabs, one per color letter; lines of a color are found only through the tag
	/// that getLines maps that letter to.
	/// </summary>
	public GameObject LinkA;
	public GameObject LinkB;
	public GameObject LinkC;
	public GameObject LinkD;
	public GameObject LinkE;
	public GameObject LinkF;
	public GameObject LinkG;
	public GameObject LinkH;
	public GameObject LinkI;
	public GameObject LinkJ;
	public GameObject LinkK;
	public GameObject LinkL;
	public GameObject LinkM;
	public GameObject LinkN;
	public GameObject LinkO;
	public GameObject LinkP;

	public Text ModeText;

	/// <summary>
	/// Assigned and resized in CreateBlankLevel.
	/// </summary>
	Camera cam;

}
