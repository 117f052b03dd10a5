/*
 * Builds a grid puzzle level from a Resources text file, then lets the player drag lines of
 * matching colour between pairs of dots by touch. Each cell's state is one character in GameData:
 * an uppercase letter is a dot, a lowercase letter is a cell covered by that colour's line, and
 * '#' is an empty cell. Squares are named "S{n}" and dots "D{n}", so a raycast hit gives the cell
 * index through Substring(1). Each link segment is an object tagged with its colour and named
 * "Line{from}-{to}" in drawing order. The checking and deleting methods find and parse links only
 * through those names. Update clears lines when a touch begins, extends or trims the line while
 * the finger moves, and counts moves and checks for a finished level on release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class CreateLevels : MonoBehaviour {

    //serializable to pass value between class
    //store dot position
    public int OriginalNumber;
    /// <summary>
    /// Start of the segment being drawn; null between touches. Each extension moves the old end
    /// here, so start and end slide along the drag one cell at a time.
    /// </summary>
    public GameObject startObject;
    /// <summary>
    /// GameData character of the first cell entered in this drag. Its lowercase form is written
    /// into every cell the drag claims, and it picks the link prefab in DrawLine.
    /// </summary>
    public char startValue;
    public int startNumber;
    /// <summary>
    /// End of the segment being drawn. Null until the drag reaches a second, adjacent cell.
    /// </summary>
    public GameObject endObject;
    public char endValue;
    /// <summary>
    /// Cell index of endObject. It is not cleared on release, so the release check reads the last
    /// cell any drag reached.
    /// </summary>
    public int endNumber;

    public GameObject Square;       //prefab for drawing grid
    /// <summary>
    /// Incremented once per character while the grid is built, so "S{n}"/"D{n}" names use the same
    /// row-major index as GameData.
    /// </summary>
    public int SquareCount = 0;     //count n+= 1 until number reach dimension*dimension
    /// <summary>
    /// Closed in Start and opened by checkLevelCompleted once every pair is joined and no '#' cell
    /// is left.
    /// </summary>
    public SettingsPopup LevelCompleted;    

    public bool isLoop;             //bool value indicate whether the line has loop back to original dot
    public bool isEnd;              //bool value indicate whether the line has end on other dot

    //dot prefab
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

    //line prefab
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

    public Text Titletext;          //show level number
    public Text Dimensiontext;      //show dimension (3x3) (4x4) (5x5)
    public Text Linestext;          //show connected lines
    public Text startObjecttext;    //debug: show start dot number
    public Text endObjecttext;      //debug: show end dot number
    public Text gameDatatext;       //debug: show game data
    public Text touchCounttext;     //debug: show touch count 0 indicate first touch 1 indicate hold 2 indicate release
    public Text Messagetext;        //debug: show 
    public Text checkCompltetdtext; //debug: show

    /// <summary>
    /// Row-major cell states: index = row * Dimension + column. Example: Dimension 4, row 1, column
    /// 2 gives index 6.
    /// </summary>
    public char[] GameData;

    /// <summary>
    /// Set in Awake. After a scene reload the old instance is destroyed, and Unity's overloaded ==
    /// then treats it as null, so the new instance takes over.
    /// </summary>
    public static CreateLevels control; //serializable to pass value to other class

    /// <summary>
    /// Only incremented on touch release, when the drag ended on a dot and checkMove succeeds.
    /// </summary>
    public int Moves;    //increment of line connect and delete will count as moves

    /// <summary>
    /// Integer square root of the cell count. Example: 25 cells gives 5.
    /// </summary>
    public int Dimension;   //field box dimension (3) (4) (5)

    public string[] leveldatabyline;        //rawdata
    public string[] currentLeveldatabyline; //processed data

    /// <summary>
    /// Grid rows of the selected level, each followed by '\n'. Appended to from its default null
    /// value, which C# concatenation treats as empty.
    /// </summary>
    public string CurrentLevelData;   
    /// <summary>
    /// Same rows with no separators, so character positions match the cell indices used everywhere
    /// else.
    /// </summary>
    public string CurrentLevelValues;
    /// <summary>
    /// Lines after the grid up to the next blank line, joined without separators.
    /// </summary>
    public string CurrentLevelSolution; //display best solution from rawdata
    public int CurrentLevelBestMove;
    public Vector3 CurrentLevelPlayerOriginalPosition;
    /// <summary>
    /// Centre of the top-left cell in world units, chosen so the grid is centred on the origin.
    /// Example: Dimension 4 gives X -1.5 and Y 1.5, so columns sit at -1.5, -0.5, 0.5 and 1.5.
    /// </summary>
    public float StartPositionX;
    public float StartPositionY;

    private Camera cam;  //camera
    private Light lit;

    public Vector3 camPosition;

    //serializable to pass value to other class
    private void Awake()
    {
        // Keeps one instance in the static control field; any later duplicate destroys its own
        // game object.
        if (control == null)        
            control = this;        
        else if (control != this)        
            Destroy(this.gameObject);        
    }

	// Use this for initialization
	void Start (){

        LevelCompleted.Close();

        // The level number comes from Settings.control.SelectedLevel. NextLevel and PreviousLevel
        // change it before reloading the scene.
        Titletext.text = "Level " + Settings.control.SelectedLevel;

        // Must run before the dimension label and checkLevelCompleted, because both read Dimension
        // and GameData, which it fills.
        CreateLevel();

        Dimensiontext.text = Dimension + "x" + Dimension;

        // No links exist yet, so this normally shows zero joined lines. Example: three pairs gives
        // "lines:0/3 moves: 0".
        checkLevelCompleted();
    }


    /// <summary>
    /// Finds the selected level's block in the text file, fills GameData and Dimension, spawns a
    /// square for every cell and a dot prefab for each letter, then sizes the camera to the grid.
    /// </summary>
    public void CreateLevel()
    {
        // Resources.Load returns null if no such asset exists in a Resources folder; the next
        // line's .text would then throw.
        string sFilename = "LinkLevels";  //name of the file

        //load the file
        TextAsset textAsset = Resources.Load(sFilename) as TextAsset;
        //store contain of textasset in leveldatabyline
        leveldatabyline = textAsset.text.Split('\n');

        // Expected layout: a line containing "Level N", one line, then grid rows that each contain
        // '#', then two lines, then solution lines ending at a blank line. The first line
        // containing the text "Level N" is used.
        for (int i = 0; i < leveldatabyline.Length; i++)
        {
            //compare string to find current level rawdata
            if (leveldatabyline[i].Contains("Level " + Settings.control.SelectedLevel))
            {
                //data
                while (leveldatabyline[i+2].Contains("#"))
                {
                    // A grid row counts only if it holds at least one '#'. The first row without
                    // one ends the grid.
                    CurrentLevelData = CurrentLevelData + leveldatabyline[i + 2] + '\n';
                    CurrentLevelValues = CurrentLevelValues + leveldatabyline[i + 2];
                    i++;
                }
                
                //solution
                while (leveldatabyline[i+4].Trim()!=string.Empty)
                {
                    // After the grid loop, i equals the header index plus the row count. So i+4 is
                    // two lines past the first non-grid line.
                    CurrentLevelSolution = CurrentLevelSolution + leveldatabyline[i + 4];
                    i++;
                }

                // Stops at the first matching header so later text is not scanned.
                break;

            }
        }

        // Trim removes whitespace around the whole block, leaving one character per cell.
        GameData = CurrentLevelValues.Trim().ToCharArray();        
        // TrimEnd drops the final '\n', so Split does not return an empty last row.
        currentLeveldatabyline = CurrentLevelData.TrimEnd().Split('\n'); //store substring of the rawdata
        Dimension = (int)Mathf.Sqrt(GameData.Length);   //convert string length to square root int value

        // Half the grid width to the left plus half a cell gives the first cell centre. The Y
        // value mirrors this upward, so row 0 is at the top.
        StartPositionX = (-Dimension / 2f) + 0.5f;
        StartPositionY = (Dimension / 2f) - 0.5f;        

        //x
        for(int i = 0; i < currentLeveldatabyline.Length; i++)
        {
            //y
            for (int h = 0; h < currentLeveldatabyline[i].Length; h++)
            {                
                // i is the row and moves y downward; h is the column and moves x right. Squares
                // sit at z -5.
                Vector3 Position = new Vector3(StartPositionX +h, StartPositionY - i, -5);
                // Every cell gets a square, including dot cells, so a raycast can hit any cell.
                GameObject GridSquare = Instantiate(Square, Position, transform.rotation);
                GridSquare.name = "S" + SquareCount;

                // '#' gets only the square; A to P get the matching dot prefab; any other
                // character gets no dot.
                switch (currentLeveldatabyline[i].Substring(h, 1))
                {
                    //board line background
                    case "#":
                        break;
                    case "A":
                        GameObject DotCrA = Instantiate(DotA, Position, transform.rotation);
                        // A dot shares its square's index, so hitting either gives the same cell
                        // number.
                        DotCrA.name = "D" + SquareCount;
                        break;
                    case "B":
                        GameObject DotCrB = Instantiate(DotB, Position, transform.rotation);
                        DotCrB.name = "D" + SquareCount;
                        break;
                    case "C":
                        GameObject DotCrC = Instantiate(DotC, Position, transform.rotation);
                        DotCrC.name = "D" + SquareCount;
                        break;
                    case "D":
                        GameObject DotCrD = Instantiate(DotD, Position, transform.rotation);
                        DotCrD.name = "D" + SquareCount;
                        break;
                    case "E":
                        GameObject DotCrE = Instantiate(DotE, Position, transform.rotation);
                        DotCrE.name = "D" + SquareCount;
                        break;
                    case "F":
                        GameObject DotCrF = Instantiate(DotF, Position, transform.rotation);
                        DotCrF.name = "D" + SquareCount;
                        break;
                    case "G":
                        GameObject DotCrG = Instantiate(DotG, Position, transform.rotation);
                        DotCrG.name = "D" + SquareCount;
                        break;
                    case "H":
                        GameObject DotCrH = Instantiate(DotH, Position, transform.rotation);
                        DotCrH.name = "D" + SquareCount;
                        break;
                    case "I":
                        GameObject DotCrI = Instantiate(DotI, Position, transform.rotation);
                        DotCrI.name = "D" + SquareCount;
                        break;
                    case "J":
                        GameObject DotCrJ = Instantiate(DotJ, Position, transform.rotation);
                        DotCrJ.name = "D" + SquareCount;
                        break;
                    case "K":
                        GameObject DotCrK = Instantiate(DotK, Position, transform.rotation);
                        DotCrK.name = "D" + SquareCount;
                        break;
                    case "L":
                        GameObject DotCrL = Instantiate(DotL, Position, transform.rotation);
                        DotCrL.name = "D" + SquareCount;
                        break;
                    case "M":
                        GameObject DotCrM = Instantiate(DotM, Position, transform.rotation);
                        DotCrM.name = "D" + SquareCount;
                        break;
                    case "N":
                        GameObject DotCrN = Instantiate(DotN, Position, transform.rotation);
                        DotCrN.name = "D" + SquareCount;
                        break;
                    case "O":
                        GameObject DotCrO = Instantiate(DotO, Position, transform.rotation);
                        DotCrO.name = "D" + SquareCount;
                        break;
                    case "P":
                        GameObject DotCrP = Instantiate(DotP, Position, transform.rotation);
                        DotCrP.name = "D" + SquareCount;
                        break;
                }
                // Stays equal to the GameData index only while every row is Dimension characters
                // long.
                SquareCount += 1;
            }
        }

        //increase camera size according to dimension
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();        
        // Orthographic size is half the visible height, so this makes the visible width (2 × size
        // × width/height) exactly Dimension units. Example: 1080×1920 and Dimension 5 gives size
        // 4.44 and width 5.
        cam.orthographicSize = (Dimension * Screen.height) / (Screen.width * 2f);        
    }


    /// <summary>
    /// Writes GameData as comma-separated characters and the names of the current start and end
    /// objects into the debug texts. An empty string stands for null.
    /// </summary>
    public void updateData()
    {
        //debug purpose
        gameDatatext.text = string.Empty;
        foreach (char c in GameData)
        {
            gameDatatext.text += c + ",";
        }

        if (startObject == null)
        {
            startObjecttext.text = string.Empty;
        }
        else
        {
            startObjecttext.text = startObject.name;
        }
        if (endObject == null)
        {
            endObjecttext.text = string.Empty;
        }
        else
        {
            endObjecttext.text = endObject.name;
        }
    }

    /// <summary>
    /// Counts dots from which a chain of links reaches a cell holding the same letter. Links are
    /// followed only in drawing direction, so a chain is found only from the dot it starts at.
    /// </summary>
    public int checkLineCompleted()
    {
        int LinesCompleted = 0;

        for (int i = 0; i < GameData.Length; i++)
        {
            //check if character is a value and connected
            if (char.IsUpper(GameData[i]) && checkConnect(i, i, getLines(i)))
            {
                LinesCompleted += 1;
            }
        }
        return LinesCompleted;
    }

    /// <summary>
    /// The level is complete when the uppercase count is twice the joined-line count and no '#'
    /// cell is left. Every pair must be joined and every cell filled.
    /// </summary>
    public void checkLevelCompleted()
    {
        int Lines = 0;
        int BackgroundLine = 0;

        foreach (char c in GameData)
        {
            //count total lines upper case + lower case
            if (char.IsUpper(c))
            {
                Lines += 1;
            }

            //count total background line
            if (c=='#')
            {
                BackgroundLine += 1;
            }
        }

        // Example: two pairs (4 dots), both joined (2) and no '#' cells, so the popup opens. With
        // one pair joined, the text shows "lines:1/2".
        if (Lines == checkLineCompleted() * 2 && BackgroundLine == 0)
        {
            LevelCompleted.Open();
            
        }
        else
        {
            Linestext.text = "lines:" + checkLineCompleted() + "/" + Lines / 2 + "     moves: " + Moves;
        }
    }

    /// <summary>
    /// Follows the first link named "Line{CurrentPosition}-X" to cell X. It succeeds when X holds
    /// the original dot's letter and is not the original cell. Otherwise it recurses from X. It
    /// fails when no link leaves the cell or the chain returns to the start. Example: dots 'A' at 0
    /// and 2 with cell 1 = 'a' and links Line0-1, Line1-2: from 0 to 1 ('a' differs), then 1 to 2
    /// ('A' matches), so true.
    /// </summary>
    public bool checkConnect(int OriginalPosition, int CurrentPosition, GameObject[] Lines)
    {
        foreach(GameObject line in Lines)
        {
            // The '-' in the prefix keeps "Line1-" from matching "Line10-".
            if (line.name.StartsWith("Line" + CurrentPosition + "-"))
            {         
                if (GameData[int.Parse(line.name.Substring(line.name.IndexOf('-')+1))]==GameData[OriginalPosition] && OriginalPosition!= int.Parse(line.name.ToString().Substring(line.name.IndexOf('-') + 1)))
                {
                    return true;
                }
                else if (OriginalPosition != int.Parse(line.name.ToString().Substring(line.name.IndexOf('-') + 1)))
                {
                    return checkConnect(OriginalPosition, int.Parse(line.name.ToString().Substring(line.name.IndexOf('-') + 1)), Lines);
                }
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// Like checkConnect, but the first step accepts a matching cell even if it is the original.
    /// Further steps are handed to checkConnect.
    /// </summary>
    public bool checkMove(int OriginalPosition, int CurrentPosition, GameObject[] Lines)
    {
        foreach (GameObject line in Lines)
        {
            if (line.name.StartsWith("Line" + CurrentPosition + "-"))
            {
                if (GameData[int.Parse(line.name.Substring(line.name.IndexOf('-') + 1))] == GameData[OriginalPosition])
                {
                    return true;
                }
                else if (OriginalPosition != int.Parse(line.name.ToString().Substring(line.name.IndexOf('-') + 1)))
                {
                    return checkConnect(OriginalPosition, int.Parse(line.name.ToString().Substring(line.name.IndexOf('-') + 1)), Lines);
                }
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes every link passed in. Cells at either end are reset to '#' only when lowercase, so
    /// dots keep their letters. Example: "Line12-13" gives the text between index 4 and '-' as 12
    /// and the text after it as 13.
    /// </summary>
    public void DeleteAllLine(GameObject[] Lines)
    {
        foreach (GameObject line in Lines)
        {
            //store number before -
            if (char.IsLower(GameData[int.Parse(line.name.Substring(4, line.name.IndexOf('-') - 4))]))
            {
                GameData[int.Parse(line.name.Substring(4, line.name.IndexOf('-') - 4))] = '#';
            }

            //store num after -
            if (char.IsLower(GameData[int.Parse(line.name.Substring(line.name.IndexOf('-') + 1))]))
            {
                GameData[int.Parse(line.name.Substring(line.name.IndexOf('-') + 1))] = '#';
            }
            Destroy(line);
        }
    }

    /// <summary>
    /// Cuts a line from StartPosition forward: destroys the link leaving it, clears the next cell
    /// if lowercase, and recurses from there. StartPosition itself keeps its value. Destroy takes
    /// effect at the end of the frame, but each step matches by name, so the chain is still
    /// followed.
    /// </summary>
    public void DeleteLine(int StartPosition, GameObject[] Lines)
    {
        foreach (GameObject line in Lines)
        {
            if (line.name.StartsWith("Line" + StartPosition + "-"))
            {
                int EndPosition = int.Parse(line.name.ToString().Substring(line.name.IndexOf('-') + 1));
                if (char.IsLower(GameData[EndPosition]))
                {
                    GameData[EndPosition] = '#';
                }
                Destroy(line);
                DeleteLine(EndPosition, Lines);
                break;
            }
        }
    }

    /// <summary>
    /// Removes the single link that arrives at Position and clears Position to '#'. getLines picks
    /// the tag from GameData[Position], so the cell must still hold its colour when this is called.
    /// </summary>
    public void DeletePreviousLine(int Position)
    {
        foreach (GameObject line in getLines(Position))
        {
            if (line.name.EndsWith("-" + Position))
            {
                GameData[Position] = '#';
                Destroy(line);
                break;
            }
        }
    }
    
    //check if two dot is connected base on dimension and positioning
    public bool checkConnected(int V1, int V2)
    {
        // Same row (integer division gives the row) and columns one apart. Example: Dimension 4,
        // cells 3 and 4 are in rows 0 and 1, so there is no wrap from a row's end to the next row.
        if((V1/Dimension) == (V2 / Dimension))
        {
            if (V1 - V2 == 1 || V1 - V2 == -1)
            {
                return true;
            }
            else return false;
        }
        else if ((V1 / Dimension) - (V2 / Dimension) == 1 || (V1 / Dimension) - (V2 / Dimension) == -1)
        {
            // Rows one apart must share a column. Example: Dimension 4, cells 1 and 5 are both in
            // column 1, so true; diagonals never pass.
            if (V1%Dimension == V2%Dimension)
            {
                return true;
            }
        }
        return false;             
    }

    /// <summary>
    /// Maps a cell's letter, in either case, to its colour tag and returns every object with that
    /// tag. '#' or any other character gives an empty array.
    /// </summary>
    public GameObject[] getLines(int Position)
    {
        GameObject[] Lines = new GameObject[0];

        switch (GameData[Position])
        {
            case 'A':
            case 'a':
                // FindGameObjectsWithTag throws if the tag is not defined in the project's tag
                // list.
                Lines = GameObject.FindGameObjectsWithTag("blue");
                break;
            case 'B':
            case 'b':
                Lines = GameObject.FindGameObjectsWithTag("red");
                break;
            case 'C':
            case 'c':
                Lines = GameObject.FindGameObjectsWithTag("green");
                break;
            case 'D':
            case 'd':
                Lines = GameObject.FindGameObjectsWithTag("yellow");
                break;
            case 'E':
            case 'e':
                Lines = GameObject.FindGameObjectsWithTag("orange");
                break;
            case 'F':
            case 'f':
                Lines = GameObject.FindGameObjectsWithTag("blueD");
                break;
            case 'G':
            case 'g':
                Lines = GameObject.FindGameObjectsWithTag("white");
                break;
            case 'H':
            case 'h':                
                Lines = GameObject.FindGameObjectsWithTag("brown");
                break;
            case 'I':
            case 'i':
                Lines = GameObject.FindGameObjectsWithTag("greenD");
                break;
            case 'J':
            case 'j':
                Lines = GameObject.FindGameObjectsWithTag("milk");
                break;
            case 'K':
            case 'k':
                Lines = GameObject.FindGameObjectsWithTag("pink");
                break;
            case 'L':
            case 'l':
                Lines = GameObject.FindGameObjectsWithTag("purple");
                break;
            case 'M':
            case 'm':
                Lines = GameObject.FindGameObjectsWithTag("redD");
                break;
            case 'N':
            case 'n':
                Lines = GameObject.FindGameObjectsWithTag("gray");
                break;
            case 'O':
            case 'o':
                Lines = GameObject.FindGameObjectsWithTag("orangeD");
                break;
            case 'P':
            case 'p':
                Lines = GameObject.FindGameObjectsWithTag("brownL");
                break;
            default:
                break;
        }
        return Lines;
    }

    // Update is called once per frame
    void Update () {

        //detect touch on mobile phone
        if (Input.touchCount > 0)
        {
            //if fringer touch and hold down
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {                
                // Casts from the touch's world point; a 2D ray starting inside a collider reports
                // that collider. Its "S{n}" or "D{n}" name gives the cell.
                RaycastHit2D objectlocation = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), -Vector2.up);

                if (objectlocation.collider != null)
                {
                    //store dot number number after first indicator 'S','D'
                    OriginalNumber = int.Parse(objectlocation.collider.name.Substring(1));
                    
                    //check if letter is upper deleteAll line within selected tag color
                    if (char.IsUpper(GameData[int.Parse(objectlocation.collider.name.Substring(1))]))
                    {
                        // Touching a dot erases all links of its colour. Touching a line cell cuts
                        // that line from this cell on. Touching a '#' cell changes nothing.
                        DeleteAllLine(getLines(int.Parse(objectlocation.collider.name.Substring(1))));
                    }
                    //check if letter is lower delete line start from the dot
                    else if (char.IsLower(GameData[int.Parse(objectlocation.collider.name.Substring(1))]))
                    {
                        DeleteLine(int.Parse(objectlocation.collider.name.Substring(1)), getLines(int.Parse(objectlocation.collider.name.Substring(1))));
                    }

                }
            }            
            //detect finger drag across display
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {                
                RaycastHit2D objectlocation = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), -Vector2.up);
                if (objectlocation.collider != null)  
                {
                    // State of the cell under the finger. It decides whether this move starts,
                    // extends or is refused.
                    char currentvalue = GameData[int.Parse(objectlocation.collider.name.Substring(1))];

                    //check if no start and end location detected
                    if (startObject == null && currentvalue != '#')
                    {                        
                        // The drag starts at the first non-empty cell the finger moves over: a dot
                        // or a cell already on a line.
                        startObject = GameObject.Find(objectlocation.collider.name);
                        startValue = currentvalue;
                        startNumber = int.Parse(objectlocation.collider.name.Substring(1));
                    }
                    //check if start location detected therefore end location is not detected
                    else if (startObject != null && endObject == null && checkConnected(startNumber, int.Parse(objectlocation.collider.name.Substring(1))))
                    {
                        //first detection of current touch position and start position deferring
                        if (GameObject.Find(objectlocation.collider.name) != startObject)
                        {
                            //eg: dot pair A = 'A' + 'a'
                            if (currentvalue == char.ToUpper(startValue) || currentvalue == '#' || char.IsLower(currentvalue))
                            {
                                // Crossing another colour's line cuts it. DeleteLine runs first,
                                // while this cell still holds that colour so getLines finds its
                                // tag. DeletePreviousLine then removes the link into the cell and
                                // clears it.
                                if (char.IsLower(currentvalue) && currentvalue != char.ToLower(startValue))
                                {
                                    DeleteLine(int.Parse(objectlocation.collider.name.Substring(1)), getLines(int.Parse(objectlocation.collider.name.Substring(1))));

                                    DeletePreviousLine(int.Parse(objectlocation.collider.name.Substring(1)));
                                }                                                                
                                
                                endObject = GameObject.Find(objectlocation.collider.name);
                                endNumber = int.Parse(objectlocation.collider.name.Substring(1));
                                
                                if (!char.IsUpper(currentvalue))
                                {
                                    // Dots keep their uppercase letter. Empty and line cells are
                                    // claimed with the drag's lowercase colour before DrawLine
                                    // reads them.
                                    GameData[int.Parse(objectlocation.collider.name.Substring(1))] = char.ToLower(startValue);
                                }
                                
                                DrawLine();
                            }
                        }
                    }
                    //check if start and end location detected
                    else if(startObject != null && endObject != null && checkConnected(endNumber,int.Parse(objectlocation.collider.name.Substring(1))) && GameObject.Find(objectlocation.collider.name) != endObject)
                    {
                        // Only the partner dot, empty cells or line cells may be entered. A dot of
                        // another letter is refused, because its uppercase never equals
                        // char.ToUpper(startValue).
                        if(currentvalue == char.ToUpper(startValue) || currentvalue == '#' || char.IsLower(currentvalue))
                        {
                            if (char.IsLower(currentvalue) && currentvalue != char.ToLower(startValue))
                            {
                                DeleteLine(int.Parse(objectlocation.collider.name.Substring(1)), getLines(int.Parse(objectlocation.collider.name.Substring(1))));

                                DeletePreviousLine(int.Parse(objectlocation.collider.name.Substring(1)));
                            }

                            //close loop front update start number
                            startObject = endObject;
                            startNumber = endNumber;

                            endObject = GameObject.Find(objectlocation.collider.name);
                            endNumber = int.Parse(objectlocation.collider.name.Substring(1));

                            // True when the cell just left is the partner dot, so the finger has
                            // already reached the other end of the pair.
                            isEnd = CheckIfStartObjectEnds(startObject, startNumber, OriginalNumber);


                            // After the partner dot is reached, further cells are not claimed.
                            if (!isEnd && !char.IsUpper(currentvalue))
                            {
                                GameData[int.Parse(objectlocation.collider.name.Substring(1))] = char.ToLower(startValue);
                            }
                            
                            DrawLine();
                        }
                    }                  
                                       
                }
            }
            //detect finger off display
            else if(Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                //if drag to end location count a move
                if (char.IsUpper(GameData[endNumber]))
                {
                    // A move counts only when the drag ended on a dot and the chain from the touch
                    // origin reaches a matching cell.
                    if (checkMove(OriginalNumber, OriginalNumber, getLines(endNumber)))
                    {
                        Moves += 1;
                    }                    
                }

                //reset start and stop value
                startObject = null;
                endObject = null;
                
                // Runs after the window is reset, so a finished level is detected at the end of
                // each drag.
                checkLevelCompleted();

                isLoop = false;

                isEnd = false;


                checkCompltetdtext.text = checkLineCompleted().ToString();
            }
        }        
    }

    /// <summary>
    /// True when the given cell is an uppercase dot other than the touch origin and a link of its
    /// colour ends there. The parameters hide the fields of the same names.
    /// </summary>
    public bool CheckIfStartObjectEnds(GameObject startObject, int startNumber, int OriginalNumber)
    {
        foreach(GameObject line in getLines(int.Parse(startObject.name.Substring(1))))
        {
            if (line.name.EndsWith("-" + startObject.name.Substring(1)) && char.IsUpper(GameData[startNumber]) && startNumber != OriginalNumber)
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
    /// True when a link of this cell's colour starts at this cell.
    /// </summary>
    public bool CheckIfLoop(GameObject endObject)
    {
        foreach (GameObject line in getLines(int.Parse(endObject.name.Substring(1))))
        {
            if (line.name.StartsWith("Line" + endObject.name.Substring(1) + "-"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Applies one step of the drag between the adjacent start and end cells: it backtracks, trims
    /// a loop, stops at the partner dot, or spawns a new link.
    /// </summary>
    public void DrawLine()
    {
        if (startObject != null && endObject != null)
        {
            // A link already drawn in this direction makes the step do nothing.
            GameObject DuplicateLine = GameObject.Find("Line" + startObject.name.Substring(1) + "-" + endObject.name.Substring(1));
            // A link in the opposite direction means the finger went back over the last step.
            GameObject lineReverse = GameObject.Find("Line" + endObject.name.Substring(1) + "-" + startObject.name.Substring(1));

            if (lineReverse!=null)
            {
                // Backtracking erases that link and frees the cell being left. Example: drawing
                // 5→6 and returning to 5 makes start 6 and end 5, finds "Line5-6", destroys it and
                // clears cell 6.
                Destroy(lineReverse);

                if (char.IsLower(GameData[int.Parse(startObject.name.Substring(1))]))
                {
                    GameData[int.Parse(startObject.name.Substring(1))] = '#';
                }

                // Clearing isEnd lets the drag move again after stepping back from the partner
                // dot.
                isEnd = false;
            }
            else
            if(DuplicateLine==null)
            {
                
                //check if there is a line start from end position and as end to itself 
                foreach (GameObject line in getLines(int.Parse(endObject.name.Substring(1))))
                {
                    // Update has already written the drag's colour into the end cell, so these are
                    // the drag's own links. One leaving the end cell means the drag crossed its
                    // own line.
                    if (line.name.StartsWith("Line"+ endObject.name.Substring(1) + "-"))
                    {
                        isLoop = true;
                        break;
                    }
                    else if (line.name.EndsWith("-" + startObject.name.Substring(1)) && char.IsUpper(GameData[startNumber]) && startNumber != OriginalNumber)
                    {
                        isEnd = true;
                    }
                }

                if (isLoop)
                {                    
                    // The part of the line after the crossed cell is removed, and no new link is
                    // drawn on this step.
                    DeleteLine(int.Parse(endObject.name.Substring(1)), getLines(int.Parse(endObject.name.Substring(1))));
                    isLoop = false;
                }
                
                else if (!isEnd)
                {
                    // Midway between the two cell centres, at z 0.
                    Vector3 linkPosition = new Vector3((startObject.transform.position.x + endObject.transform.position.x) / 2, (startObject.transform.position.y + endObject.transform.position.y) / 2, 0);
                    GameObject DrawLine = null;

                    switch (startValue)
                    {
                        case 'A':
                        case 'a':
                            DrawLine = Instantiate(LinkA, linkPosition, transform.rotation);                            
                            break;
                        case 'B':
                        case 'b':
                            DrawLine = Instantiate(LinkB, linkPosition, transform.rotation);
                            break;
                        case 'C':
                        case 'c':
                            DrawLine = Instantiate(LinkC, linkPosition, transform.rotation);
                            break;
                        case 'D':
                        case 'd':
                            DrawLine = Instantiate(LinkD, linkPosition, transform.rotation);
                            break;
                        case 'E':
                        case 'e':
                            DrawLine = Instantiate(LinkE, linkPosition, transform.rotation);
                            break;
                        case 'F':
                        case 'f':
                            DrawLine = Instantiate(LinkF, linkPosition, transform.rotation);
                            break;
                        case 'G':
                        case 'g':
                            DrawLine = Instantiate(LinkG, linkPosition, transform.rotation);
                            break;
                        case 'H':
                        case 'h':
                            DrawLine = Instantiate(LinkH, linkPosition, transform.rotation);
                            break;
                        case 'I':
                        case 'i':
                            DrawLine = Instantiate(LinkI, linkPosition, transform.rotation);
                            break;
                        case 'J':
                        case 'j':
                            DrawLine = Instantiate(LinkJ, linkPosition, transform.rotation);
                            break;
                        case 'K':
                        case 'k':
                            DrawLine = Instantiate(LinkK, linkPosition, transform.rotation);
                            break;
                        case 'L':
                        case 'l':
                            DrawLine = Instantiate(LinkL, linkPosition, transform.rotation);
                            break;
                        case 'M':
                        case 'm':
                            DrawLine = Instantiate(LinkM, linkPosition, transform.rotation);
                            break;
                        case 'N':
                        case 'n':
                            DrawLine = Instantiate(LinkN, linkPosition, transform.rotation);
                            break;
                        case 'O':
                        case 'o':
                            DrawLine = Instantiate(LinkO, linkPosition, transform.rotation);
                            break;
                        case 'P':
                        case 'p':
                            DrawLine = Instantiate(LinkP, linkPosition, transform.rotation);
                            break;
                    }
                    //check horizontal or vertical position
                    //vertical position rotated 90 degree
                    if (startObject.transform.position.x == endObject.transform.position.x)
                    {
                        // Cells with the same x are stacked vertically, so the link is turned 90
                        // degrees; horizontal links keep the prefab's rotation.
                        DrawLine.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                    }
                    
                    // This name carries both cell indices in drawing order; every other method
                    // finds and parses links through it.
                    DrawLine.name = "Line" + startObject.name.Substring(1) + "-" + endObject.name.Substring(1);
                }
                //line has ended on its dot: the drag stays there
                else
                {
                    // isEnd stays true, so later moves also snap back here until the finger
                    // retreats or the touch ends.
                    endObject = startObject;
                    endNumber = startNumber;
                }
                
            }
        }
    }

    //move to next level and restart again
    public void NextLevel()
    {
        // Levels stop at 50; at the last level the same level is reloaded.
        if (Settings.control.SelectedLevel != 50)
        {
            Settings.control.SelectedLevel++;
        }
        else Settings.control.SelectedLevel = 50;

        Restart();
    }

    //move to previous level and restart again
    public void PreviousLevel()
    {
        if (Settings.control.SelectedLevel != 1)
        {
            Settings.control.SelectedLevel--;
        }
        else Settings.control.SelectedLevel = 1;

        Restart();
    }
    //retstart current level
    public void Restart()
    {
        // Reloading the active scene runs Start again, which builds the level from the current
        // SelectedLevel.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
