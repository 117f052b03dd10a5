/*
 * Runs one level of the dot puzzle in which every dot is joined by a single line. Start fills
 * localized UI text, sets up ads and calls CreateLineLevel, which reads the selected pack's level
 * line from Resources and spawns a start dot or a plain dot for each grid cell. Update lets the
 * player drag a LineRenderer through orthogonally adjacent dots, keeping pointsList and the line
 * in step, and completes the level when every dot is on it. Progress and hints live in the
 * persistent Settings singleton. The isStop flag, set and cleared by popups through StopControl
 * and StartControl, gates all input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Linq;
using admob;

public class GameControl : MonoBehaviour {

	/// <summary>
	/// Static instance set in Awake; SettingsPopup reaches this object through it.
	/// </summary>
	public static GameControl control;
	public Text DiamondCount;
	
	public GameObject PlusHint;
	public int Moves= 0;
	public string CurrentAnswerData;
	public float minSwipeDistY;
	public float minSwipeDistX;

	public GameObject LevelCompleteTitle;
	public GameObject AutoSolvingImage;

	public GameObject Firework;

	private float minBoundaryX;
	private float maxBoundaryX;

	private float minBoundaryZ;
	private float maxBoundaryZ;
	private Vector2 startPos;
	public Text Log1;
	public Text Log2;

	public int randomColor;
	private Vector3 mousePos;
	public char[] AnswerData;

	public string[] currentAnswerdatabyline;
	/// <summary>
	/// Side length of the square grid, derived in CreateLineLevel. Every conversion between grid
	/// index and position divides by it or takes it as a modulus.
	/// </summary>
	public int Dimension;
	public string[] leveldatabyline;
	public string[] currentLeveldatabyline;
	public string CurrentLevelData;
	public string CurrentLevelValues;
	public string CurrentLevelSolution;
	public int CurrentLevelBestMove;
	public Vector3 CurrentLevelPlayerOriginalPosition;
	/// <summary>
	/// StartPositionX is the world x of column 0, and StartPositionZ is the coordinate of row 0.
	/// Cell i sits at column i % Dimension and row i / Dimension from these. The board uses
	/// StartPositionZ as y, while the linecasts in AutoSolving, Undo and checkSlideConnect use it
	/// as z.
	/// </summary>
	public float StartPositionX;
	public float StartPositionZ;

	public Sprite blankDotImage;
	public Sprite noneBlankDotImage1;
	public Sprite noneBlankDotImage2;
	public Sprite noneBlankDotImage3;
	public Sprite noneBlankDotImage4;
	public Sprite noneBlankDotImage5;
	public Sprite noneBlankDotImage6;
	public Sprite noneBlankDotImage7;

	private Camera cam;
	private Light lit;

	private int currentLevelLength;

	// 캐릭터 오브젝트 모음
	public GameObject Component_Dot; // 배경이 되는 Dot들
	public GameObject Component_Start1;
	public GameObject Component_Start2; // 노란색
	public GameObject Component_Start3; // 초록색
	public GameObject Component_Start4; // 하늘색
	public GameObject Component_Start5; // 파란색
	public GameObject Component_Start6; // 흐린 파란색
	public GameObject Component_Start7; // 붉은색
	// 애니메이션 담긴 오브젝트 모음
	public GameObject Anim_1;
	public GameObject Anim_2;
	public GameObject Anim_3;
	public GameObject Anim_4;
	public GameObject Anim_5;
	public GameObject Anim_6;
	public GameObject Anim_7;

	public GameObject BestIcon;

	// settings popup
	public Toggle SoundSetting;

	public Text Titletext;
	public Text Dimensiontext;
	public Text UseAllPuzzleText;
	public Text NeedText;
	public Text WatchVideoText;
	public Text UseText1;
	public Text UseText2;
	public Text ShowPathText;

	// global 변수
	public int SquareCount = 0;
	private GameObject HitObject;

	public GameObject player;

	private Vector3 playerposition;
	public List<Vector3> levelCompletedSteps;

	public Vector3 camPosition;

	public int roadPuzzleCount = 0;

	public Animator anim;
	/// <summary>
	/// Entries are "a:b" index pairs. StartAutoSolving appends them as item:blank, Undo pops the
	/// last one, and CreateLineLevel replaces the list with an empty one.
	/// </summary>
	public List<string> moveHistory;
	public Sprite Check;
	public Sprite Star;

	/// <summary>
	/// While true, Update ignores input, and AutoSolving and Undo do nothing. StopControl,
	/// levelCompleted and AutoSolving set it; only StartControl clears it.
	/// </summary>
	public bool isStop;

	// popup
	public SettingsPopup LevelCompleted;
	public SettingsPopup Msg_UseHints;
	public SettingsPopup Msg_WatchVideo;
	public SettingsPopup Msg_VideoCompleted;
	public SettingsPopup Msg_NoDiamond;
	public SettingsPopup Msg_AutoSolving;
	public SettingsPopup Msg_UseAllPuzzle;

	// sound
	public AudioSource ClickSound;
	public AudioSource PuzzleMoveSound;
	public AudioSource EnterLevelSound;
	public AudioSource LevelCompleteSound;
	
	public void PlayClickSound()
	{
		if ( Settings.control.IsSoundEnable ) {
			ClickSound.Play();
		}
	}

	public void PlayPuzzleMoveSound()
	{
		if ( Settings.control.IsSoundEnable ) {
			PuzzleMoveSound.Play();
		}
	}

	// status bar

	public bool isLoop = false;
	public GameObject Status;
	public GameObject Completed_Status;

	public Text Hintstext;
	public Text Movestext;
	public Text LevelCompletedText;

	public GameObject Msg_LevelCompleted;
	public GameObject AddHint;

	public Text startObjecttext;
	public Text endObjecttext;
	public Text gameDatatext;
	public Text touchCounttext;
	public Text Messagetext;
	public Text checkCompltetdtext;

	/// <summary>
	/// Grid letters read by checkLineCompleted, checkConnect, checkMove, getLines and
	/// CheckIfStartObjectEnds. checkLineCompleted starts only from uppercase entries, and getLines
	/// maps a letter and its lowercase form to the same tag.
	/// </summary>
	public char[] GameData;
	public char[] SolutionData;
	public string CurrentAutoSolvingData;
	public string[] AutoSolvingData;

	private int LineCountsForSound;

	/// <summary>
	/// Shared with DotScript: currentColor selects the colour to apply, and previousColor holds the
	/// first character of the tag it replaced.
	/// </summary>
	public char previousColor;
	public char currentColor;

	// 웹 상에서 로딩진행 바 활성화 
	public GameObject StatusBar;
	public GameObject StatusPrecess;
	/// <summary>
	/// Set by Back. Once it is non-null, Update stretches StatusPrecess to the load progress.
	/// </summary>
	private AsyncOperation async;

    // Admob 전역 변수
    private Admob ad;

	/// <summary>
	/// World positions of the dots on the player's line in drawing order, kept in step with the
	/// LineRenderer positions.
	/// </summary>
	public List<Vector3> pointsList;
	private Vector3 hitPos;
	private bool isMousePressed;
	public LineRenderer linerender;
	private GameObject ObjectLine;
	/// <summary>
	/// True between gestures. A press is only examined while it is true, and releasing sets it
	/// back.
	/// </summary>
	private bool IsLineEnd;
	public GameObject Line;
	/// <summary>
	/// Number of non-'#' cells in the level, start cell included. The line is complete when it
	/// holds this many points.
	/// </summary>
	private int CurrentLevelDots;

	public Material firework1;
	public Material firework2;
	public Material firework3;
	public Material firework4;
	public Material firework5;
	public Material firework6;
	public Material firework7;
	public Material firework8;
	public Material firework9;
	public Material firework10;

	/// <summary>
	/// Sets up the line state before any Start runs. The first instance becomes control, and a
	/// later one destroys its own GameObject. A destroyed Unity object compares equal to null, so
	/// the instance created after Restart reloads the scene takes over the static reference.
	/// </summary>
	void Awake ()
	{
		IsLineEnd = true;
		isMousePressed = false;
		pointsList = new List<Vector3> ();

		if (control == null) {
			control = this;

		} else if (control != this) {
			Destroy (gameObject);
		}
	}	

	// Use this for initialization
	void Start () {
		// Every line here dereferences Settings.control, so that singleton must already exist. The
		// toggle is synced from Settings first, initAdmob must run before the banner and
		// interstitial calls that use ad, and the board is built last.
		changeSettingsOptionbyValue();
		minSwipeDistY = 10f;								
		minSwipeDistX = 10f;

		Titletext.text = "L" + Settings.control.SelectedLevel;
		DiamondCount.text = Settings.control.hints.ToString();

		// Packs 1 to 6 map to wording entries 20 to 25, the grid-size labels; any other pack
		// leaves the label unchanged.
		switch ( Settings.control.SelectedPack) {
			case 1:
				Dimensiontext.text = Settings.control.getWording(20);
				break;
			case 2:
				Dimensiontext.text = Settings.control.getWording(21);
				break;
			case 3:
				Dimensiontext.text = Settings.control.getWording(22);
				break;
			case 4:
				Dimensiontext.text = Settings.control.getWording(23);
				break;
			case 5:
				Dimensiontext.text = Settings.control.getWording(24);
				break;
			case 6:
				Dimensiontext.text = Settings.control.getWording(25);
				break;
			default:
				break;
		}

		// getWording returns a resource name here, which is loaded from Resources as a sprite.
		LevelCompleteTitle.GetComponent<Image>().sprite = Resources.Load<Sprite>(Settings.control.getWording(28));
		AutoSolvingImage.GetComponent<Image>().sprite = Resources.Load<Sprite>(Settings.control.getWording(14));

		UseAllPuzzleText.text = Settings.control.getWording(26);
		NeedText.text = Settings.control.getWording(15);
		WatchVideoText.text = Settings.control.getWording(10);
		UseText1.text = Settings.control.getWording(16);
		UseText2.text = Settings.control.getWording(16);
		ShowPathText.text = Settings.control.getWording(27);
		LevelCompleted.Close();
    	Hintstext.text = "x" + Settings.control.hints;

        initAdmob();
        ad.showBannerRelative(AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0,"defaultBanner");
        Advertisement.Initialize("rewardedVideo");
        loadGoogleAd();

		// The plus-hint button reflects whether a rewarded video is ready at this moment only;
		// nothing in this class refreshes it later.
		if(!Advertisement.IsReady("rewardedVideo"))
		{
			PlusHint.SetActive(false);
		}else {
			PlusHint.SetActive(true);
		}

		if ( Settings.control.IsSoundEnable ) {
			EnterLevelSound.Play();
		}

		CreateLineLevel();
	}

	/// <summary>
	/// Destroys every object carrying any of the six board tags, plus the drawn line, and then
	/// rebuilds the board. Destroy takes effect at the end of the frame, so the old objects still
	/// exist while CreateLineLevel creates the new ones.
	/// </summary>
	public void resetLevel() {
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("middle"))
		{
			Destroy (o);
		}
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("start"))
		{
			Destroy (o);
		}

		foreach (GameObject o in GameObject.FindGameObjectsWithTag("end"))
		{
			Destroy (o);
		}
		
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("fixedmiddle"))
		{
			Destroy (o);
		}
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("blank"))
		{
			Destroy (o);
		}
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("dot"))
		{
			Destroy (o);
		}
		Destroy (ObjectLine);
		CreateLineLevel();
	}

	/// <summary>
	/// Copies the toggle into Settings without calling Save, so the choice persists only when
	/// something later saves.
	/// </summary>
	public void CheckSoundSetting() {
		if (SoundSetting.isOn) {
			Settings.control.IsSoundEnable = true;
		} else {
			Settings.control.IsSoundEnable = false;
		}
	}

	/// <summary>
	/// The reverse of CheckSoundSetting: pushes the stored flag into the toggle.
	/// </summary>
	public void changeSettingsOptionbyValue() {
		if (Settings.control.IsSoundEnable) {
			SoundSetting.isOn = true;
		} else {
			SoundSetting.isOn = false;
		}
	}

	/// <summary>
	/// With hints left, it offers to use one. With none, it offers a rewarded video only if one is
	/// ready, and otherwise does nothing. Opening either popup freezes input.
	/// </summary>
	public void ShowHintCheck() {
		if (Settings.control.hints > 0) {
			Msg_UseHints.Open();
			StopControl();
		} else {
			if(Advertisement.IsReady("rewardedVideo")) {
				Msg_WatchVideo.Open();
				StopControl();
			}
		}
	}

	/// <summary>
	/// Shows the no-hints popup for two seconds; Open and Close also stop and restart input through
	/// SettingsPopup.
	/// </summary>
	IEnumerator showNoDiamond()
	{
		Msg_NoDiamond.Open();
		yield return new WaitForSeconds(2);
		Msg_NoDiamond.Close();
	}

	public void AutoSolvingCheck() 
	{
		if (Settings.control.hints > 0) {
			Msg_AutoSolving.Open();
		}
		else {
			StartCoroutine(showNoDiamond());
		}
	}

	IEnumerator showUseAllPuzzle()
	{
		Msg_UseAllPuzzle.Open();
		yield return new WaitForSeconds(3);
		Msg_UseAllPuzzle.Close();
	}

	/// <summary>
	/// Acts only while input is live. It sets isStop so the player cannot draw during playback,
	/// rebuilds the board and replays the stored moves in a coroutine. isStop stays true
	/// afterwards.
	/// </summary>
	public void AutoSolving() 
	{
		if (!isStop) {
			isStop = true;
			resetLevel();
			StartCoroutine(StartAutoSolving());	
		}
	}
	
	/// <summary>
	/// Waits half a second so the rebuilt board exists, spends one hint, then replays
	/// AutoSolvingData from the last entry to the first, one move per second.
	/// </summary>
	IEnumerator StartAutoSolving(){
		yield return new WaitForSeconds(0.5f);
		UseDiamond();

		Debug.Log("AutoSolving Length" + AutoSolvingData.Length );
		for (int i = AutoSolvingData.Length - 1; i > -1; i--) {
			Debug.Log(AutoSolvingData[i]);
			// Each entry is "blank:item" as grid indices. With Dimension 5, "7:8" gives 8 − 7 = 1,
			// which is 'L', and "7:12" gives 5, which is 'U'. A difference matching none of the
			// four keeps the default 'L'.
			int ManualSelectBlank = int.Parse(AutoSolvingData[i].Substring(0,AutoSolvingData[i].IndexOf(':')));
			int ManualSelectItem = int.Parse(AutoSolvingData[i].Substring(AutoSolvingData[i].IndexOf(':')+1));
			char moveDirection = 'L';
			if ( ManualSelectItem - ManualSelectBlank == 1)	{
				moveDirection = 'L';
			} else if (ManualSelectItem - ManualSelectBlank == -1) {
				moveDirection = 'R';
			} else if (ManualSelectItem - ManualSelectBlank == Dimension) {
				moveDirection = 'U';
			} else if (ManualSelectItem - ManualSelectBlank == -Dimension) {
				moveDirection = 'D';
			}

			RaycastHit hitObj; // classify the Raycast object
			// Casts downward from height 1 to 0.5 over the item's cell, using z as the row axis.
			// With Dimension 5, StartPositionX is −2 and StartPositionZ is 2, so cell 8 is probed
			// at x = 3 − 2 = 1 and z = 2 − 1 = 1.
			Physics.Linecast(new Vector3(ManualSelectItem % Dimension + StartPositionX, 1 ,StartPositionZ - ManualSelectItem / Dimension), new Vector3(ManualSelectItem % Dimension + StartPositionX, 0.5f ,StartPositionZ - ManualSelectItem / Dimension), out hitObj);
			if(hitObj.collider != null) {
				Debug.Log(hitObj.collider.name);	
			} else {
				Debug.Log("Null");
			}
			if(hitObj.collider != null) {
				switch(moveDirection)
				{
					case 'U': // Up
						// Moves the object found by name one world unit. GameObject.Find returns
						// the first active object with that name, so piece names need to be
						// unique.
						GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(0,0,1);
						break;
					case 'D': // Down
						GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(0,0,-1);
						break;
					case 'L': // Left
						GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(-1,0,0);
						break;
					case 'R': // Right
						GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(1,0,0);
						break;
				}

				if ( Settings.control.IsSoundEnable ) {
					PuzzleMoveSound.Play();
				}
			}
			// Stored as item:blank, the reverse of the input order, which Undo relies on to move
			// the piece back.
			moveHistory.Add(ManualSelectItem+":"+ManualSelectBlank);
			Movestext.text = moveHistory.Count.ToString();
			yield return new WaitForSeconds(1);
		}
	
		// Marks the level solved and saves. Unlike levelCompleted, it neither unlocks the next
		// level nor plays the completion sequence.
		checkLevelCompleted();
	}

	/// <summary>
	/// Because entries are stored as item:blank, the values parsed here as blank and item are
	/// swapped relative to StartAutoSolving. The linecast therefore lands on the cell the piece
	/// moved into, and the direction comes out reversed. Example with Dimension 5: "8:7" gives 7 −
	/// 8 = −1, so the piece at cell 7 moves right back to 8.
	/// </summary>
	public void Undo() 
	{
		if (!isStop) {
			if(moveHistory.Count > 0) {
				int ManualSelectBlank = int.Parse(moveHistory[moveHistory.Count - 1].Substring(0,moveHistory[moveHistory.Count - 1].IndexOf(':')));
				int ManualSelectItem = int.Parse(moveHistory[moveHistory.Count - 1].Substring(moveHistory[moveHistory.Count - 1].IndexOf(':')+1));
				char moveDirection = 'L';
				if ( ManualSelectItem - ManualSelectBlank == 1)	{
					moveDirection = 'L';
				} else if (ManualSelectItem - ManualSelectBlank == -1) {
					moveDirection = 'R';
				} else if (ManualSelectItem - ManualSelectBlank == Dimension) {
					moveDirection = 'U';
				} else if (ManualSelectItem - ManualSelectBlank == -Dimension) {
					moveDirection = 'D';
				}

				RaycastHit hitObj; // classify the Raycast object
				Physics.Linecast(new Vector3(ManualSelectItem % Dimension + StartPositionX, 1 ,StartPositionZ - ManualSelectItem / Dimension), new Vector3(ManualSelectItem % Dimension + StartPositionX, 0.5f ,StartPositionZ - ManualSelectItem / Dimension), out hitObj);
				if(hitObj.collider != null) {
					switch(moveDirection)
					{
						case 'U': // Up
							GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(0,0,1);
							break;
						case 'D': // Down
							GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(0,0,-1);
							break;
						case 'L': // Left
							GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(-1,0,0);
							break;
						case 'R': // Right
							GameObject.Find(hitObj.collider.name).transform.position = GameObject.Find(hitObj.collider.name).transform.position + new Vector3(1,0,0);
							break;
					}
				}
				// The entry is removed even when the linecast hit nothing, so the history can
				// shrink without any piece moving.
				moveHistory.RemoveAt(moveHistory.Count - 1);
	            Movestext.text = moveHistory.Count.ToString();
			}
		}
	}

	// 레벨 Data를 읽어서 Level을 생성함
	public void CreateLineLevel() { // 레벨 색 생성

		// Builds the board for Settings.control.SelectedPack and SelectedLevel. It is called from
		// Start and resetLevel and always starts from an empty move history.
		moveHistory = new List<string>(); 

		// 불러온 데이터를 myObj 라는 곳에 집어넣는다.
		string levelPack = string.Empty;
		// Packs 1 to 6 each name a text asset in Resources; the load below depends on one of them
		// being selected.
		switch ( Settings.control.SelectedPack) {
			case 1:
				levelPack = "OneStroke_Levels_Practice";
				break;
			case 2:
				levelPack = "OneStroke_Levels_Entrance";
				break;
			case 3:
				levelPack = "OneStroke_Levels_Easy";
				break;
			case 4:
				levelPack = "OneStroke_Levels_Medium";
				break;
			case 5:
				levelPack = "OneStroke_Levels_Hard";
				break;
			case 6:
				levelPack = "OneStroke_Levels_Extreme";
				break;
			default:
				break;
		}
		TextAsset myObj = Resources.Load(levelPack) as TextAsset;

		// 저장된 레벨 데이터를 한줄씩 읽어낸다.
		// \n이 필요하다.
		leveldatabyline = myObj.text.Split('\n');
		// 저장된 해당 레벨의 데이터를 넣어두는 곳
		CurrentLevelData = leveldatabyline[Settings.control.SelectedLevel-1];

		// 싸각형 가로세로 길이를 확인합니다.
		// sqrt를 사용해서 루트
		Dimension = (int) Mathf.Sqrt(CurrentLevelData.Length);
		
		// Dimension is the truncated square root of the line's length. A 25-character line gives
		// 5, and a 26-character line, such as one with a trailing '\r', also gives 5; the row
		// split then ignores the extra character.
		currentLeveldatabyline = new string [Dimension];
		
		// Cuts the flat string into Dimension rows; row i holds characters i·Dimension up to
		// (i+1)·Dimension − 1.
		for (int i = 0; i < Dimension ; i++) {
			string tmpData = string.Empty;
			for (int j = (i) * (Dimension); j < ( (i+1) * (Dimension)) ; j++)
			{
				tmpData = tmpData + CurrentLevelData[j];	
			}
			currentLeveldatabyline[i] = tmpData;
		}
		
		// Set start position of squares
		StartPositionX = -(Dimension/2f) + 0.5f;
		// Centres the grid on the origin with one world unit per cell. Dimension 5 gives
		// StartPositionX −2 and StartPositionZ 2, so columns run from x = −2 to 2 and rows from y
		// = 2 down to −2.
		StartPositionZ = Dimension/2f - 0.5f;

		minBoundaryX = -(Dimension/2f) + 0.5f;
		maxBoundaryX = -(Dimension/2f) + 0.5f + (Dimension - 1);

		maxBoundaryZ = Dimension/2f - 0.5f;
		minBoundaryZ = Dimension/2f - 0.5f - (Dimension - 1);

		//Create Level
		SquareCount = 0;
		CurrentLevelDots = 0;
		
		// Picks one of seven palettes for this board. Palettes 1 to 5 each take a band of 0.14,
		// palette 6 covers 0.7 to 0.85, and palette 7 covers everything from 0.85 up.
		float tmpRandom = Random.value;
		if(tmpRandom < 0.14)
		{
			randomColor = 1;
		} else if (tmpRandom >= 0.14 && tmpRandom < 0.28 )
		{
			randomColor = 2;
		} else if (tmpRandom >= 0.28 && tmpRandom < 0.42)
		{
			randomColor = 3;
		} else if (tmpRandom >= 0.42 && tmpRandom < 0.56)
		{
			randomColor = 4;
		} else if (tmpRandom >= 0.56 && tmpRandom < 0.7)
		{
			randomColor = 5;
		} else if (tmpRandom >= 0.7 && tmpRandom < 0.85)
		{
			randomColor = 6;
		} else {
			randomColor = 7;
		}
		// loop to create level
		for (int y = 0; y < currentLeveldatabyline.Length; y++) {
			for (int x = 0; x < currentLeveldatabyline[y].Length; x++) {
				// the squares position
				Vector3 Position = new Vector3(StartPositionX + x, StartPositionZ - y, 0.0f);
				GameObject square = null;
				// 'A' is the start cell. Its palette-coloured prefab is tagged "start", which
				// Update requires before a line can begin.
				if (currentLeveldatabyline[y].Substring(x, 1) == "A") {
					switch (randomColor) {
					case 1:
						square = Instantiate (Component_Start1, Position, transform.rotation) as GameObject;
						break;
					case 2:
						square = Instantiate (Component_Start2, Position, transform.rotation) as GameObject;
						break;
					case 3:
						square = Instantiate (Component_Start3, Position, transform.rotation) as GameObject;
						break;
					case 4:
						square = Instantiate (Component_Start4, Position, transform.rotation) as GameObject;
						break;
					case 5:
						square = Instantiate (Component_Start5, Position, transform.rotation) as GameObject;
						break;
					case 6:
						square = Instantiate (Component_Start6, Position, transform.rotation) as GameObject;
						break;
					case 7:
						square = Instantiate (Component_Start7, Position, transform.rotation) as GameObject;
						break;
					}
					// Naming by grid index lets GetNumberByposition find a dot again from its
					// position.
					square.name = "Dot" + SquareCount;
					square.tag = "start";
					CurrentLevelDots++;
				}
				else if (currentLeveldatabyline[y].Substring(x, 1) != "#")
				{
					// Every character other than 'A' and '#' becomes a plain dot, so '#' is the
					// only marker for an empty cell.
					square = Instantiate (Component_Dot, Position, transform.rotation) as GameObject;
					square.name = "Dot" + SquareCount;
					CurrentLevelDots++;
				}
				SquareCount++;
			}
		}

		// createAnim is a coroutine, so the spawn animations appear 0.2 s after the board.
		setupCamera();
		StartCoroutine(createAnim());
	}

	/// <summary>
	/// Spawns the palette's animation prefab on every non-'#' cell, the start cell included; both
	/// branches do the same thing.
	/// </summary>
	IEnumerator createAnim() {
		yield return new WaitForSeconds(0.2f);
		for (int y = 0; y < currentLeveldatabyline.Length; y++) {
			for (int x = 0; x < currentLeveldatabyline[y].Length; x++) {
				// the squares position
				Vector3 Position = new Vector3(StartPositionX + x, StartPositionZ - y, 0.0f);
				if (currentLeveldatabyline[y].Substring(x, 1) == "A") {
					switch (randomColor) {
						case 1:
							Instantiate (Anim_1, Position, transform.rotation);
							break;
						case 2:
							Instantiate (Anim_2, Position, transform.rotation);
							break;
						case 3:
							Instantiate (Anim_3, Position, transform.rotation);
							break;
						case 4:
							Instantiate (Anim_4, Position, transform.rotation);
							break;
						case 5:
							Instantiate (Anim_5, Position, transform.rotation);
							break;
						case 6:
							Instantiate (Anim_6, Position, transform.rotation);
							break;
						case 7:
							Instantiate (Anim_7, Position, transform.rotation);
							break;
					}
				}
				else if (currentLeveldatabyline[y].Substring(x, 1) != "#") {
					switch (randomColor) {
						case 1:
							Instantiate (Anim_1, Position, transform.rotation);
							break;
						case 2:
							Instantiate (Anim_2, Position, transform.rotation);
							break;
						case 3:
							Instantiate (Anim_3, Position, transform.rotation);
							break;
						case 4:
							Instantiate (Anim_4, Position, transform.rotation);
							break;
						case 5:
							Instantiate (Anim_5, Position, transform.rotation);
							break;
						case 6:
							Instantiate (Anim_6, Position, transform.rotation);
							break;
						case 7:
							Instantiate (Anim_7, Position, transform.rotation);
							break;
					}
				}
			}
		}
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Draws a faint grey guide line through the solution in letter order, then spends a hint.
	/// Point i is the index of the character 'A'+i in the level string, converted to a cell
	/// position. With Dimension 5, 'B' at index 6 is drawn at x = 1 − 2 = −1 and y = 2 − 1 = 1. The
	/// level string must label its CurrentLevelDots cells with consecutive letters starting at 'A'.
	/// </summary>
	public void UseLineHint()
	{
		GameObject LineObject = Instantiate (Line, transform.position, transform.rotation) as GameObject;
		LineObject.name = "ObjectHintLine";
		LineRenderer lineRenderer = LineObject.GetComponent<LineRenderer>();

		lineRenderer.numPositions = CurrentLevelDots;

		for (int i=0; i< CurrentLevelDots; i++)
		{
			int itemPosition = CurrentLevelData.IndexOf((char)(65 + i));
			lineRenderer.SetPosition(i, new Vector3(itemPosition%Dimension + StartPositionX, StartPositionZ - (itemPosition/Dimension), 0));
		}

		lineRenderer.startColor = new Color(0.5f, 0.5f, 0.5f, 0.3f);
		lineRenderer.endColor = new Color(0.5f, 0.5f, 0.5f, 0.3f);

		UseDiamond();
	}


	// Setup camera
	private void setupCamera() {
		// Sizes the orthographic camera from the aspect ratio as k·height / (2·width). k is 6 on
		// screens at least 1.55 times taller than wide and 8 otherwise. A 1080×1920 screen has
		// ratio 1.78, giving 6·1920 / 2160 ≈ 5.33.
		cam = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		if((float)Screen.height / (float)Screen.width >= 1.55f)
		{
			cam.orthographicSize = (float)(6 * Screen.height) / ( Screen.width * 2 );
		} else {
			cam.orthographicSize = (float)(8 * Screen.height) / ( Screen.width * 2 );
		}
	}

	// ADMOB 위한 코드

    // initialize AdMob
    void initAdmob()
    {
        // Hooks the event handlers before initialising. This must run before loadGoogleAd and the
        // banner call in Start, which dereference ad.
        ad = Admob.Instance();
        ad.bannerEventHandler += onBannerEvent;
        ad.interstitialEventHandler += onInterstitialEvent;
        ad.initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");

		Debug.Log ("admob inited -------------");
    }

   	public void showGoogleAd()
    {
        if (ad != null && ad.isInterstitialReady())
        {
            ad.showInterstitial();
        }
    }

    public void loadGoogleAd()
    {
        // Requests an interstitial only when none is ready yet.
        if (!ad.isInterstitialReady())
        {
            ad.loadInterstitial();
        }
    }

    void onInterstitialEvent(string eventName, string msg)
    {
        // Requests a fresh interstitial after each one is closed, ready for the next showGoogleAd
        // call.
        if (eventName == AdmobEvent.onAdClosed)
        {
            Admob.Instance().loadInterstitial();
        }

    }

    void onBannerEvent(string eventName, string msg)
    {
        Debug.Log("handler onAdmobBannerEvent---" + eventName + "   " + msg);
    }

    void OnDestroy()
    {
        // Unhooks both handlers from the object Admob.Instance returns, so it stops calling into
        // this component once the scene is gone.
        Admob.Instance().bannerEventHandler -= onBannerEvent;
        Admob.Instance().interstitialEventHandler -= onInterstitialEvent;
    }

    // 유니티 광고를 위한 코드
    public void ShowUnityAd() 
    {
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
	}

	public void ShowUnityRewardedAd() 
	{
		// Only the Finished result grants a hint; a skipped or failed view gives nothing.
		if (Advertisement.IsReady("rewardedVideo")) {
			ShowOptions options = new ShowOptions{
				resultCallback = HandleShowResult
			};
			Advertisement.Show("rewardedVideo", options);
		}
	}

	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		    case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				AddDiamond();
				StartCoroutine(ShowEarnedDiamondMessage());

		        break;
		    case ShowResult.Skipped:
		        Debug.Log("The ad was skipped before reaching the end.");
		        break;
		    case ShowResult.Failed:
		        Debug.LogError("The ad failed to be shown.");
		        break;
		}
	}

	IEnumerator ShowEarnedDiamondMessage()
	{
		Msg_VideoCompleted.Open();
		yield return new WaitForSeconds(2);
		Msg_VideoCompleted.Close();
	}

	public void ClickAddHint() 
	{
		if (Advertisement.IsReady("rewardedVideo")) {
			Msg_WatchVideo.Open();
			StopControl();
		}
	}

	/// <summary>
	/// Decrements hints by one and refreshes the counter label. Settings.Save rewrites every stored
	/// entry, not only the hint count.
	/// </summary>
	public void UseDiamond() {
		Settings.control.hints = Settings.control.hints - 1;
		Settings.control.Save();
		DiamondCount.text = Settings.control.hints.ToString();
	}

	public void AddDiamond() {
		Settings.control.hints = Settings.control.hints + 1;
		Settings.control.Save();
		DiamondCount.text = Settings.control.hints.ToString();
	}
	
	/// <summary>
	/// Counts the uppercase cells in GameData whose chain of same-colour line objects, found
	/// through getLines and followed by checkConnect, reaches another cell with the same letter.
	/// </summary>
	public int checkLineCompleted() {
		int CompleteLines = 0;
		for(int StartPosition = 0 ; StartPosition < GameData.Length ; StartPosition++) {
			if (char.IsUpper(GameData[StartPosition])) {
				if(checkConnect(StartPosition, StartPosition, getLines(StartPosition))) {
					CompleteLines++;
				}
			}
		}
		return CompleteLines;
	}

	/// <summary>
	/// Follows a pipe path cell by cell. It probes the object on CheckPosition with a downward
	/// linecast, records the probe point in levelCompletedSteps, and fails on nothing, "blank" or
	/// "fixedblank". An "end" object succeeds only if its port faces back the way the path came:
	/// arriving with "U" needs port "D". Any other object needs one of its two ports facing back;
	/// the path then continues out of the other port via FindNextCheckPoint, failing at the grid
	/// edge.
	/// </summary>
	public bool checkSlideConnect(int CheckPosition, string ConnectPosition) {
		Debug.Log("CheckPosition" + CheckPosition);
		Debug.Log("ConnectPosition" + ConnectPosition);
		Debug.Log("X:" + (CheckPosition % Dimension + StartPositionX).ToString());
		Debug.Log("Z" + (StartPositionZ - (CheckPosition / Dimension)).ToString());
		RaycastHit hitObj; // classify the Raycast object
		Physics.Linecast(new Vector3(CheckPosition % Dimension + StartPositionX, 1 ,StartPositionZ - CheckPosition / Dimension), new Vector3(CheckPosition % Dimension + StartPositionX, 0.5f ,StartPositionZ - CheckPosition / Dimension), out hitObj);
		
		levelCompletedSteps.Add(new Vector3(CheckPosition % Dimension + StartPositionX, 1, StartPositionZ - CheckPosition / Dimension));

		if (hitObj.collider == null || hitObj.collider.tag == "blank" || hitObj.collider.tag == "fixedblank" ) {
			return false;
		}

		if (hitObj.collider.tag == "end") {
			EndItemValue endObject = GameObject.Find(hitObj.collider.name).GetComponent(typeof(EndItemValue)) as EndItemValue;
			if ( ConnectPosition == "U" && endObject.OpenPortDirection1 == "D") {
				return true;
			}  else if ( ConnectPosition == "D" && endObject.OpenPortDirection1 == "U") {
				return true;
			} else if ( ConnectPosition == "L" && endObject.OpenPortDirection1 == "R") {
				return true;
			} else if ( ConnectPosition == "R" && endObject.OpenPortDirection1 == "L") {
				return true;
			} else {
				return false;
			}
		} else {
			MiddleItemValue middleObject = GameObject.Find(hitObj.collider.name).GetComponent(typeof(MiddleItemValue)) as MiddleItemValue;
			if (ConnectPosition == "U" && middleObject.OpenPortDirection1 == "D")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2), middleObject.OpenPortDirection2);
				}
			} else if (ConnectPosition == "U" && middleObject.OpenPortDirection2 == "D")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1), middleObject.OpenPortDirection1);
				}
			} else if (ConnectPosition == "D" && middleObject.OpenPortDirection1 == "U")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2), middleObject.OpenPortDirection2);
				}
			} else if (ConnectPosition == "D" && middleObject.OpenPortDirection2 == "U")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1), middleObject.OpenPortDirection1);
				}
			} else if (ConnectPosition == "L" && middleObject.OpenPortDirection1 == "R")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2), middleObject.OpenPortDirection2);
				}
			} else if (ConnectPosition == "L" && middleObject.OpenPortDirection2 == "R")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1), middleObject.OpenPortDirection1);
				}
			} else if (ConnectPosition == "R" && middleObject.OpenPortDirection1 == "L")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection2), middleObject.OpenPortDirection2);
				}
			} else if (ConnectPosition == "R" && middleObject.OpenPortDirection2 == "L")
			{
				if(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1) == -1){
					return false;
				} else {
					return checkSlideConnect(FindNextCheckPoint(CheckPosition, middleObject.OpenPortDirection1), middleObject.OpenPortDirection1);
				}
			} else {
				return false;
			}
		}
	}

	/// <summary>
	/// Returns the neighbouring index in a direction, or −1 at the edge or for an unknown
	/// direction. With Dimension 5, from 7: "U" gives 2, "D" gives 12, "L" gives 6 and "R" gives 8.
	/// From 5, "L" gives −1 because 5 % 5 is 0.
	/// </summary>
	public int FindNextCheckPoint(int currentPosition, string ConnectPosition) {
		switch(ConnectPosition) {
			case "U":
				if(currentPosition / Dimension == 0 )
				{
					return -1;
				} else {
					return currentPosition - Dimension;
				}
			case "D":
				if(currentPosition / Dimension == (Dimension-1) )
				{
					return -1;
				} else {
					return currentPosition + Dimension;
				}
			case "L":
				if(currentPosition % Dimension == 0 )
				{
					return -1;
				} else {
					return currentPosition - 1;
				}
			case "R":
				if(currentPosition % Dimension == (Dimension-1) )
				{
					return -1;
				} else {
					return currentPosition + 1;
				}
			default:
				return -1;
		}
	}

	/// <summary>
	/// Sets the selected level's entry to 1 (solved) in the selected pack's array and saves. A pack
	/// outside 1 to 6 changes nothing but is still saved.
	/// </summary>
	public void checkLevelCompleted() {
		switch ( Settings.control.SelectedPack ) {
			case 1:
				Settings.control.LevelDataPractice[Settings.control.SelectedLevel-1] = 1;
				break;
			case 2:
				Settings.control.LevelDataEntrance[Settings.control.SelectedLevel-1] = 1;
				break;
			case 3:
				Settings.control.LevelDataEasy[Settings.control.SelectedLevel-1] = 1;
				break;
			case 4:
				Settings.control.LevelDataMedium[Settings.control.SelectedLevel-1] = 1;
				break;
			case 5:
				Settings.control.LevelDataHard[Settings.control.SelectedLevel-1] = 1;
				break;
			case 6:
				Settings.control.LevelDataExtreme[Settings.control.SelectedLevel-1] = 1;
				break;
		}
		Settings.control.Save();
	}

	/// <summary>
	/// Takes the first line object leaving CurrentPosition, with names of the form
	/// "Line&lt;from&gt;-&lt;to&gt;". If its target holds the origin's letter and is not the
	/// origin, the chain is connected. Otherwise the method recurses from the target, unless the
	/// target is the origin. The result is false when the chain returns to the origin or no line
	/// leaves CurrentPosition.
	/// </summary>
	public bool checkConnect(int OriginalPosition, int CurrentPosition, GameObject[] Lines) {
		foreach (GameObject o in Lines)
		{
			// The trailing '-' keeps position 1 from matching "Line12-" names.
			if(o.name.StartsWith("Line" + CurrentPosition + "-")) {
				if(GameData[int.Parse(o.name.Substring(o.name.IndexOf('-') + 1 ))] == GameData[ OriginalPosition ] && OriginalPosition != int.Parse(o.name.ToString().Substring(o.name.IndexOf('-') + 1 )))
				{
					return true;
				} else if (OriginalPosition != int.Parse(o.name.ToString().Substring(o.name.IndexOf('-') + 1 ))) {
					return checkConnect(OriginalPosition, int.Parse(o.name.ToString().Substring(o.name.IndexOf('-') + 1 )), Lines);
				}
				break;
			}
		}
		return false;
	}

	/// <summary>
	/// Same walk as checkConnect, except that the first step accepts a same-letter target even if
	/// it is the origin. Further steps are handed to checkConnect.
	/// </summary>
	public bool checkMove(int OriginalPosition, int CurrentPosition, GameObject[] Lines) {
		foreach (GameObject o in Lines)
		{
			if(o.name.StartsWith("Line" + CurrentPosition + "-")) {
				if(GameData[int.Parse(o.name.Substring(o.name.IndexOf('-') + 1 ))] == GameData[ OriginalPosition ] )
				{
					return true;
				} else if (OriginalPosition != int.Parse(o.name.ToString().Substring(o.name.IndexOf('-') + 1 ))) {
					return checkConnect(OriginalPosition, int.Parse(o.name.ToString().Substring(o.name.IndexOf('-') + 1 )), Lines);
				}
				break;
			}
		}
		return false;
	}

	/// <summary>
	/// True only for orthogonal neighbours by index: indices one apart within the same row, or rows
	/// one apart in the same column. With Dimension 5, indices 4 and 5 differ by 1 but lie in rows
	/// 0 and 1 and in different columns, so the result is false.
	/// </summary>
	public bool checkConnected(int V1, int V2) {
		if(V1 / Dimension == V2 / Dimension ) {
			if(V1 - V2 == 1 || V1 - V2 == -1) {
				return true;
			} else {
				return false;
			}
		} else {
			if ( (( V1 / Dimension - V2 / Dimension) == 1 )|| ((V1 / Dimension - V2 / Dimension) == -1) ) {
				if (V1 % Dimension == V2 % Dimension ) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Maps a cell's letter, 'A' to 'J' in either case, to every object carrying that colour's tag;
	/// this is the same letter-to-tag mapping as DotScript.colorChange. Any other letter returns
	/// null.
	/// </summary>
	public GameObject[] getLines(int Position) {
		GameObject[] targetLines = null;
		switch(GameData[Position]) {
			case 'A': case 'a':
				targetLines = GameObject.FindGameObjectsWithTag("blue");
				break;
			case 'B': case 'b':
				targetLines = GameObject.FindGameObjectsWithTag("red");
				break;
			case 'C': case 'c':
				targetLines = GameObject.FindGameObjectsWithTag("green");
				break;
			case 'D': case 'd':
				targetLines = GameObject.FindGameObjectsWithTag("yellow");
				break;
			case 'E': case 'e':
				targetLines = GameObject.FindGameObjectsWithTag("orange");
				break;
			case 'F': case 'f':
				targetLines = GameObject.FindGameObjectsWithTag("blueD");
				break;
			case 'G': case 'g':
				targetLines = GameObject.FindGameObjectsWithTag("white");
				break;
			case 'H': case 'h':
				targetLines = GameObject.FindGameObjectsWithTag("brown");
				break;
			case 'I': case 'i':
				targetLines = GameObject.FindGameObjectsWithTag("greenD");
				break;
			case 'J': case 'j':
				targetLines = GameObject.FindGameObjectsWithTag("milk");
				break;
		}
		return targetLines;
	}

	/// <summary>
	/// Adjacency test on world positions: equal x with y one apart, or equal y with x one apart.
	/// The exact float comparisons work because CreateLineLevel places dots at whole-unit offsets
	/// from the start position.
	/// </summary>
	public bool IsDotConnected(Vector3 pos1, Vector3 pos2) {
		if((pos1.x == pos2.x && System.Math.Abs(pos1.y - pos2.y) == 1) || (pos1.y == pos2.y && System.Math.Abs(pos1.x - pos2.x) == 1)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Plays the palette animation on every point of the finished line. Half a second later it
	/// clears the dots, hint line, start dot and drawn line, switches the camera to perspective and
	/// spawns a firework with one of ten materials chosen by tenths of Random.value. After another
	/// 0.3 s it plays the sound and shows the completion panel.
	/// </summary>
	IEnumerator CompleteAnim()
	{
		switch (randomColor) {
			case 1:
				for (int i = 0; i < pointsList.Count; i++) {
					Instantiate (Anim_1, pointsList[i], transform.rotation);
				}
				break;
			case 2:
				for (int i = 0; i < pointsList.Count; i++) {
					Instantiate (Anim_2, pointsList[i], transform.rotation);
				}
				break;
			case 3:
				for (int i = 0; i < pointsList.Count; i++) {
					Instantiate (Anim_3, pointsList[i], transform.rotation);
				}
				break;
			case 4:
				for (int i = 0; i < pointsList.Count; i++) {
					Instantiate (Anim_4, pointsList[i], transform.rotation);
				}
				break;
			case 5:
				for (int i = 0; i < pointsList.Count; i++) {
					Instantiate (Anim_5, pointsList[i], transform.rotation);
				}
				break;
			case 6:
				for (int i = 0; i < pointsList.Count; i++) {
					Instantiate (Anim_6, pointsList[i], transform.rotation);
				}
				break;
			case 7:
				for (int i = 0; i < pointsList.Count; i++) {
					Instantiate (Anim_7, pointsList[i], transform.rotation);
				}
				break;
		}
		yield return new WaitForSeconds(0.5f);

		foreach (GameObject o in GameObject.FindGameObjectsWithTag("dot"))
		{
			Destroy (o);
		}
		if(GameObject.Find("ObjectHintLine") != null) {
			Destroy (GameObject.Find("ObjectHintLine"));
		}
		Destroy(GameObject.FindWithTag("start"));
		Destroy(ObjectLine);
		cam = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		cam.orthographic = false;
		GameObject fireWork = Instantiate(Firework, new Vector3(0f, 5f, -5f), Quaternion.Euler(90, 0, 0)) as GameObject;

		float tmpRandom2 = Random.value;
		if(tmpRandom2 < 0.1)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework1;
		} else if (tmpRandom2 >= 0.1 && tmpRandom2 < 0.2 )
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework2;
		} else if (tmpRandom2 >= 0.20 && tmpRandom2 < 0.3)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework3;
		} else if (tmpRandom2 >= 0.3 && tmpRandom2 < 0.4)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework4;
		} else if (tmpRandom2 >= 0.4 && tmpRandom2 < 0.5)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework5;
		} else if (tmpRandom2 >= 0.5 && tmpRandom2 < 0.6)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework6;
		} else if (tmpRandom2 >= 0.6 && tmpRandom2 < 0.7)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework7;
		} else if (tmpRandom2 >= 0.7 && tmpRandom2 < 0.8)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework8;
		} else if (tmpRandom2 >= 0.8 && tmpRandom2 < 0.9)
		{
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework9;
		} else {
			fireWork.GetComponent<ParticleSystemRenderer>().material = firework10;
		}


		yield return new WaitForSeconds(0.3f);
		if ( Settings.control.IsSoundEnable ) {
			LevelCompleteSound.Play();
		}
		Msg_LevelCompleted.SetActive(true);

	}

	/// <summary>
	/// Called from Update once the line covers every dot; setting isStop first stops Update from
	/// calling it again next frame. It marks the level 1 (solved) and, if the next level is still
	/// −1 (locked), sets it to 0 (unlocked). Level 300 is treated as the last level, so nothing is
	/// unlocked after it. Everything is saved once at the end.
	/// </summary>
	private void levelCompleted() 
	{
		isStop = true;
		StartCoroutine(CompleteAnim());
		switch (Settings.control.SelectedPack)
		{
			case 1:
				Settings.control.LevelDataPractice[Settings.control.SelectedLevel-1] = 1;
				if (Settings.control.SelectedLevel != 300 && Settings.control.LevelDataPractice[Settings.control.SelectedLevel] == -1) {
							Settings.control.LevelDataPractice[Settings.control.SelectedLevel] = 0;
				}
				break;
			case 2:
				Settings.control.LevelDataEntrance[Settings.control.SelectedLevel-1] = 1;
				if (Settings.control.SelectedLevel != 300 && Settings.control.LevelDataEntrance[Settings.control.SelectedLevel] == -1) {
							Settings.control.LevelDataEntrance[Settings.control.SelectedLevel] = 0;
				}
				break;
			case 3:
				Settings.control.LevelDataEasy[Settings.control.SelectedLevel-1] = 1;
				if (Settings.control.SelectedLevel != 300 && Settings.control.LevelDataEasy[Settings.control.SelectedLevel] == -1) {
							Settings.control.LevelDataEasy[Settings.control.SelectedLevel] = 0;
				}
				break;
			case 4:
				Settings.control.LevelDataMedium[Settings.control.SelectedLevel-1] = 1;
				if (Settings.control.SelectedLevel != 300 && Settings.control.LevelDataMedium[Settings.control.SelectedLevel] == -1) {
							Settings.control.LevelDataMedium[Settings.control.SelectedLevel] = 0;
				}
				break;
			case 5:
				Settings.control.LevelDataHard[Settings.control.SelectedLevel-1] = 1;
				if (Settings.control.SelectedLevel != 300 && Settings.control.LevelDataHard[Settings.control.SelectedLevel] == -1) {
							Settings.control.LevelDataHard[Settings.control.SelectedLevel] = 0;
				}
				break;
			case 6:
				Settings.control.LevelDataExtreme[Settings.control.SelectedLevel-1] = 1;
				if (Settings.control.SelectedLevel != 300 && Settings.control.LevelDataExtreme[Settings.control.SelectedLevel] == -1) {
							Settings.control.LevelDataExtreme[Settings.control.SelectedLevel] = 0;
				}
				break;
			default:
				break;
		}
		Settings.control.Save();
	}

	void Update()
	{
		// 로딩 진행 바
		if (async != null) {
			// While a scene load started by Back is running, the bar's width is async.progress
			// times 845, with its height unchanged.
			RectTransform tmpProcess = StatusPrecess.GetComponent<RectTransform>();
			tmpProcess.sizeDelta = new Vector2(async.progress * 845, tmpProcess.sizeDelta.y);
		}
		
		// Everything below is skipped while a popup, auto-solving or completion has set isStop.
		if(!isStop) {
			// Points are only added for dots adjacent to the line's end that are not already on
			// it. A point count equal to CurrentLevelDots therefore means each dot is on the line
			// exactly once.
			if(linerender != null && CurrentLevelDots == linerender.numPositions) { 
				levelCompleted();
			}

			// A press, meaning a touch that began or moved or a left mouse down, only counts while
			// IsLineEnd is true, so only the first frame of a gesture reaches the start and cut
			// logic.
			if( (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began ||  Input.GetTouch(0).phase == TouchPhase.Moved )) || Input.GetMouseButtonDown(0) ){
				RaycastHit2D hit;
				if(Input.touchCount > 0) {
					hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
				} else {
					hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				}

				if(hit.collider != null) {
					hitPos = hit.transform.position;
					if (IsLineEnd) {
						// A line can only start on the start dot, and only when no line exists
						// yet. It is created empty and coloured in the palette colour at 0.6
						// alpha.
						if(hit.collider.tag == "start" && ObjectLine == null) {
							ObjectLine = Instantiate (Line, transform.position, transform.rotation) as GameObject;
							linerender = ObjectLine.GetComponent<LineRenderer>();
							
							linerender.numPositions = 0;
							// Clears any points left from a previous line.
							pointsList.RemoveRange(0, pointsList.Count);
							switch (randomColor) {
								case 1:
									linerender.startColor = new Color(1, 0.584f, 0, 0.6f);
									linerender.endColor = new Color(1, 0.584f, 0, 0.6f);
									break;
								case 2:
									linerender.startColor = new Color(1, 0.8f, 0, 0.6f);
									linerender.endColor = new Color(1, 0.8f, 0, 0.6f);
									break;
								case 3:
									linerender.startColor = new Color(0.298f, 0.851f, 0.392f, 0.6f);
									linerender.endColor = new Color(0.298f, 0.851f, 0.392f, 0.6f);
									break;
								case 4:
									linerender.startColor = new Color(0.353f, 0.784f, 0.98f, 0.6f);
									linerender.endColor = new Color(0.353f, 0.784f, 0.98f, 0.6f);
									break;
								case 5:
									linerender.startColor = new Color(0, 0.478f, 1, 0.6f);
									linerender.endColor = new Color(0, 0.478f, 1, 0.6f);
									break;
								case 6:
									linerender.startColor = new Color(0.345f, 0.337f, 0.839f, 0.6f);
									linerender.endColor = new Color(0.345f, 0.337f, 0.839f, 0.6f);
									break;
								case 7:
									linerender.startColor = new Color(1f, 0.176f, 0.333f, 0.6f);
									linerender.endColor = new Color(1, 0.176f, 0.333f, 0.6f);
									break;
							}
						} else if(ObjectLine != null && pointsList.IndexOf(hitPos) > -1) {
							// Pressing a dot already on the line cuts the line there. Every later
							// dot goes back to the blank sprite, and the pressed point itself is
							// removed as well. Example: for the line [S, a, b, c], pressing b
							// blanks c and leaves [S, a]; the same frame's drag then re-adds b as
							// the new end.
							for (int i = pointsList.IndexOf(hitPos); i < pointsList.Count - 1 ; i++) {
								// Dots are found by name from their position, which relies on
								// CreateLineLevel's "Dot"+index naming.
								GameObject.Find("Dot"+GetNumberByposition(pointsList[i+1])).GetComponent<SpriteRenderer>().sprite = blankDotImage;
							}
							
							pointsList.RemoveRange(pointsList.IndexOf(hitPos), pointsList.Count - pointsList.IndexOf(hitPos));
							linerender = ObjectLine.GetComponent<LineRenderer>();
							linerender.numPositions = pointsList.Count;
						}
						isMousePressed = true;
						IsLineEnd = false;
					}
				}				
			} 
				
			// Release ends the gesture, so the next press goes through the start and cut logic
			// again.
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetMouseButtonUp(0)){
				isMousePressed = false;
				IsLineEnd = true;
			}
				
			// While held, the dot under the pointer is appended on each frame it is adjacent to
			// the line's last point and not already on it.
			if (isMousePressed && linerender != null)
			{
				RaycastHit2D hit;
				if(Input.touchCount > 0) {
					hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
				} else {
					hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				}
				if(hit.collider != null) {
					hitPos = hit.transform.position;

					// An empty line accepts any dot as its first point. A line only exists after
					// pressing the start dot, and this block runs in that same frame, so the start
					// dot is normally added first.
					if(pointsList.Count == 0 || IsDotConnected(hitPos, pointsList[pointsList.Count -1]) )
					{
						if( !pointsList.Contains(hitPos) ) {
							pointsList.Add(hitPos);
							linerender.numPositions = pointsList.Count;
							linerender.SetPosition(pointsList.Count -1, pointsList[pointsList.Count -1]);
							
							// Every palette case sets the dot sprite and the line colour to that
							// palette and plays its animation at the new end point.
							switch (randomColor) {
								case 1:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage1;
									linerender.startColor = new Color(1, 0.584f, 0, 0.6f);
									linerender.endColor = new Color(1, 0.584f, 0, 0.6f);
									Instantiate (Anim_1, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 2:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage2;
									linerender.startColor = new Color(1, 0.8f, 0, 0.6f);
									linerender.endColor = new Color(1, 0.8f, 0, 0.6f);
									Instantiate (Anim_2, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 3:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage3;
									linerender.startColor = new Color(0.298f, 0.851f, 0.392f, 0.6f);
									linerender.endColor = new Color(0.298f, 0.851f, 0.392f, 0.6f);
									Instantiate (Anim_3, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 4:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage4;
									linerender.startColor = new Color(0.353f, 0.784f, 0.98f, 0.6f);
									linerender.endColor = new Color(0.353f, 0.784f, 0.98f, 0.6f);
									Instantiate (Anim_4, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 5:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage5;
									linerender.startColor = new Color(0, 0.478f, 1, 0.6f);
									linerender.endColor = new Color(0, 0.478f, 1, 0.6f);
									Instantiate (Anim_5, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 6:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage6;
									linerender.startColor = new Color(0.345f, 0.337f, 0.839f, 0.6f);
									linerender.endColor = new Color(0.345f, 0.337f, 0.839f, 0.6f);
									Instantiate (Anim_6, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 7:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage7;
									linerender.startColor = new Color(1f, 0.176f, 0.333f, 0.6f);
									linerender.endColor = new Color(1, 0.176f, 0.333f, 0.6f);
									Instantiate (Anim_7, pointsList[pointsList.Count -1], transform.rotation);
									break;
							}
						}
						else
						{
							
							// Reached when the pointer moves back onto an earlier dot that is
							// adjacent to the end. The line is cut at that dot and the dot is
							// appended again as the new end. For [S, a, b], moving back onto a
							// blanks b, cuts to [S], then re-adds a, so the line becomes [S, a].
							if(pointsList.IndexOf(hitPos) > -1)
							{
								for (int i = pointsList.IndexOf(hitPos); i < pointsList.Count - 1; i++)
								{
									GameObject.Find("Dot" + GetNumberByposition(pointsList[i+1])).GetComponent<SpriteRenderer>().sprite = blankDotImage;
								}
								pointsList.RemoveRange(pointsList.IndexOf(hitPos), pointsList.Count - pointsList.IndexOf(hitPos));
							}
							pointsList.Add(hitPos);
							
							linerender.numPositions = pointsList.Count;
							linerender.SetPosition(pointsList.Count -1, pointsList[pointsList.Count -1]);
							
							switch (randomColor) {
								case 1:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage1;
									linerender.startColor = new Color(1, 0.584f, 0, 0.6f);
									linerender.endColor = new Color(1, 0.584f, 0, 0.6f);
									Instantiate (Anim_1, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 2:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage2;
									linerender.startColor = new Color(1, 0.8f, 0, 0.6f);
									linerender.endColor = new Color(1, 0.8f, 0, 0.6f);
									Instantiate (Anim_2, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 3:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage3;
									linerender.startColor = new Color(0.298f, 0.851f, 0.392f, 0.6f);
									linerender.endColor = new Color(0.298f, 0.851f, 0.392f, 0.6f);
									Instantiate (Anim_3, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 4:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage4;
									linerender.startColor = new Color(0.353f, 0.784f, 0.98f, 0.6f);
									linerender.endColor = new Color(0.353f, 0.784f, 0.98f, 0.6f);
									Instantiate (Anim_4, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 5:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage5;
									linerender.startColor = new Color(0, 0.478f, 1, 0.6f);
									linerender.endColor = new Color(0, 0.478f, 1, 0.6f);
									Instantiate (Anim_5, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 6:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage6;
									linerender.startColor = new Color(0.345f, 0.337f, 0.839f, 0.6f);
									linerender.endColor = new Color(0.345f, 0.337f, 0.839f, 0.6f);
									Instantiate (Anim_6, pointsList[pointsList.Count -1], transform.rotation);
									break;
								case 7:
									GameObject.Find(hit.collider.name).GetComponent<SpriteRenderer>().sprite = noneBlankDotImage7;
									linerender.startColor = new Color(1f, 0.176f, 0.333f, 0.6f);
									linerender.endColor = new Color(1, 0.176f, 0.333f, 0.6f);
									Instantiate (Anim_7, pointsList[pointsList.Count -1], transform.rotation);
									break;
							}
						}
					}
				}	
			}
		}
	}
	
	/// <summary>
	/// Inverse of the board layout: index = row·Dimension + column, where row = maxY − y and column
	/// = x − minX. With Dimension 5, minX is −2 and maxY is 2, so position (1, 1) gives row 1,
	/// column 3 and index 8, the suffix of "Dot8".
	/// </summary>
	public int GetNumberByposition(Vector3 position)
	{
		float tmpX = position.x;
		float tmpY = position.y;
		float minX = -(Dimension/2f) + 0.5f;
		float maxY =  Dimension/2f - 0.5f;

		return (int)((-tmpY + maxY) * Dimension + (tmpX - minX));
		
	}
	
	/// <summary>
	/// Reads an index from the object's name after its first character. It returns true if any
	/// same-colour line ends at that index, the letter at startNumber is uppercase, and startNumber
	/// differs from OriginalNumber.
	/// </summary>
	public bool CheckIfStartObjectEnds(GameObject startObject, int startNumber, int OriginalNumber) {
		foreach (GameObject o in getLines(int.Parse(startObject.name.Substring(1)))) 
		{
			if(o.name.EndsWith("-"+startObject.name.Substring(1)) && char.IsUpper(GameData[startNumber]) && startNumber != OriginalNumber)
			{
				return true;
			} 
		}
		return false;
	}
	
	public bool CheckIfLineExist(GameObject startObject, GameObject endObject)
	{
		return false;
	}

	/// <summary>
	/// True if any same-colour line starts at the index read from the object's name after its first
	/// character.
	/// </summary>
	public bool CheckIfLoop(GameObject endObject)
	{
		foreach (GameObject o in getLines(int.Parse(endObject.name.Substring(1))))
		{
			if(o.name.StartsWith("Line" + endObject.name.Substring(1) + "-"))
			{
				return true;
			} 
		}
		return false;
	}

	/// <summary>
	/// SettingsPopup calls StartControl on every Close and StopControl on every Open, so popups
	/// freeze and release input.
	/// </summary>
	public void StartControl() {
		isStop = false;
	}

	public void StopControl() {
		isStop = true;
	}

	/// <summary>
	/// Shows an interstitial, if one is ready, more often on higher packs. Pack 1 shows one every
	/// 5th level, pack 2 every 4th, pack 3 every 3rd and pack 4 every 2nd; packs 5 and 6 show one
	/// every level. It then advances the selection the same way NextLevel does.
	/// </summary>
	public void NextLevelCompleted() 
	{
		switch ( Settings.control.SelectedPack ) {
			case 1:
				if (Settings.control.SelectedLevel % 5 == 0) {
					showGoogleAd();
				}
				break;
			case 2:
				if (Settings.control.SelectedLevel % 4 == 0) {
					showGoogleAd();
				}
				break;
			case 3:
				if (Settings.control.SelectedLevel % 3 == 0) {
					showGoogleAd();
				}
				break;
			case 4:
				if (Settings.control.SelectedLevel % 2 == 0) {
					showGoogleAd();
				}
				break;
			case 5:
				showGoogleAd();
				break;
			case 6:
				showGoogleAd();
				break;
		}
		// Level 300 is the last of a pack. From it, level 1 of the next pack is chosen, and pack 6
		// level 300 stays where it is. The new selection is not saved here.
		if(Settings.control.SelectedLevel != 300){
	      	Settings.control.SelectedLevel++;
		} else if(Settings.control.SelectedPack != 6)
		{
			Settings.control.SelectedPack++;
			Settings.control.SelectedLevel = 1;
		} else {
		  	Settings.control.SelectedLevel = 300;	
		}
         
		Restart();
	}

	public void NextLevel() 
	{		
		if(Settings.control.SelectedLevel != 300){
			Settings.control.SelectedLevel++;
		} else if(Settings.control.SelectedPack != 6) 
		{
			Settings.control.SelectedPack++;
			Settings.control.SelectedLevel = 1;
		} else {
		  	Settings.control.SelectedLevel = 300;	
		}
        Restart();
	}

	/// <summary>
	/// Stops at level 1 and never moves back to an earlier pack.
	/// </summary>
	public void PreviousLevel() 
	{               
		if(Settings.control.SelectedLevel != 1){
			Settings.control.SelectedLevel--;
		} else {
		  	Settings.control.SelectedLevel = 1;	
		}
        Restart();
	}
	
	/// <summary>
	/// Reloads the game scene, which rebuilds the board from the selection in Settings; Settings
	/// itself persists across the load.
	/// </summary>
	public void Restart()
    {
		SceneManager.LoadScene("Game3D");
    }

	/// <summary>
	/// Shows an interstitial if one is ready, then sets isFromGame for the menu's loading-bar
	/// check. It shows the loading bar here and loads the "Start" scene asynchronously.
	/// </summary>
	public void Back() {
		showGoogleAd();
		Settings.control.isFromGame = true;
		StatusBar.SetActive(true);
		StartCoroutine(LoadALevel());
	}

	IEnumerator LoadALevel()
    {
		async = SceneManager.LoadSceneAsync("Start");
		yield return async;
	}
}
