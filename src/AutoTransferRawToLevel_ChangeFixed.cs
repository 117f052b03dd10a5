/*
 * Turns raw letter-grid pipe levels into scrambled sliding puzzles and appends them to text files,
 * and can also lay out and replay a level in the scene. Go drives the batch: for each raw line it
 * traces each letter's path into pipe codes (LevelData, copied to AnswerData), keeps one blank,
 * then calls RandomMove until no legal move remains, marks untouched pieces as fixed lowercase
 * codes and saves through SaveLevelData. Every applied move is logged in SliderLevelSolution as
 * "from:to," entries, which NoMoveRecord and AutoSolving parse. CreateLevel and UseLineHint
 * instantiate prefabs for LevelData and AnswerData on a grid centred on the origin. ManualMove and
 * the auto-solver find those objects by raycasting at a cell. Much of the index math assumes a
 * 16-cell board with a row step of 4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All methods share one level's state through these fields, and Go overwrites them for each raw
/// line it processes.
/// </summary>
public class AutoTransferRawToLevel_ChangeFixed : MonoBehaviour {

    /// <summary>
    /// Characters of the current raw level line; Go scans it for the letters 'A' to 'O', which mark
    /// the cells of the pipe paths.
    /// </summary>
    [HideInInspector]
    public char[] RawData;

    /// <summary>
    /// Side length of the board: Go sets it to the integer square root of the raw line length, and
    /// CreateLevel forces it to 4. checkConnected and the grid layout divide by it.
    /// </summary>
    [HideInInspector]
    public int Dimension;

    /// <summary>
    /// One row per cell: [i,0] holds the direction toward the previous matched cell and [i,1] the
    /// direction toward the next one, with '#' meaning no link. Go turns each pair into one pipe
    /// code.
    /// </summary>
    [HideInInspector]
    public char[,] Position;

    public Text textMoveCount;
    /// <summary>
    /// Number of applied moves; RandomMove and ManualMove both add to it, and SaveLevelData writes
    /// it in the level header.
    /// </summary>
    [HideInInspector]
    public int moveCount;

    //components(2x2)
    public GameObject  Component_u, Component_d, Component_l, Component_r;

    //components(3x3)
    public GameObject  Component_U, Component_D, Component_L, Component_R, Component_B;

    //components(4x4)
    public GameObject Component_h, Component_v, Component_w, Component_x, Component_y, Component_z;

    //components(5x5)
    public GameObject Component_H, Component_V, Component_W, Component_X, Component_Y, Component_Z;

    /// <summary>
    /// Move log of "from:to," entries, one per applied move, ending with a comma. Reading it
    /// backward and moving each piece from 'to' back to 'from' undoes the scramble.
    /// </summary>
    public string SliderLevelSolution;

    GameObject HitObject;

    /// <summary>
    /// Highest number of cells that has differed from OriginalLevelData so far in this scramble;
    /// RandomMove rejects moves that would leave the count more than one below it.
    /// </summary>
    [HideInInspector]
    public int differenceWithOriginal;

    /// <summary>
    /// Blank cell used by the last applied move, or -1 before any move.
    /// </summary>
    [HideInInspector]
    public int previousBlankPosition;
    [HideInInspector]
    public string previousMove;
    /// <summary>
    /// Every board string reached in this scramble, starting with the unscrambled one. A move that
    /// would recreate any of them is rejected, so the scramble never revisits a state.
    /// </summary>
    private List<string> previousPositionAll;
    /// <summary>
    /// Same "from:to" entries as SliderLevelSolution, without commas; CheckIfInpreviousMoves
    /// searches it.
    /// </summary>
    private List<string> previousMoves;

    public string CurrentAutoSolvingData;
    /// <summary>
    /// Split entries of SliderLevelSolution; AutoSolving fills it, and each NoMoveRecord call
    /// overwrites it.
    /// </summary>
    public string[] AutoSolvingData;

    /// <summary>
    /// Blank cells beside a two-ended piece (H, V, W, X, Y or Z), built in Go. checkNextSlideItem2
    /// reads it, so it must be filled before that call.
    /// </summary>
    private List<int> blankPositionNextSlideItem;
    /// <summary>
    /// How many blanks Go keeps on the board; every other empty cell becomes a 'B' block.
    /// </summary>
    int blankNumbers;

    /// <summary>
    /// Per-length counters for WriteLevelData, each holding the next level number for
    /// PipeLevel4.txt through PipeLevel15.txt; Go resets them all to 1 for every raw line.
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
    public Text message;
    //hint components(2x2)
    public GameObject Hint_u, Hint_d, Hint_l, Hint_r;

    //hint components(3x3)
    public GameObject Hint_U, Hint_D, Hint_L, Hint_R, Hint_B;

    //hint components(4x4)
    public GameObject Hint_h, Hint_v, Hint_w, Hint_x, Hint_y, Hint_z;

    //hint components(5x5)
    public GameObject Hint_H, Hint_V, Hint_W, Hint_X, Hint_Y, Hint_Z;

    public Text textManualSelectBlank,textManualSelectItem;
    /// <summary>
    /// Cell indices chosen for a manual move, with -1 meaning not chosen yet. ManualMove acts only
    /// when both are set and resets both to -1 afterward.
    /// </summary>
    public int ManualSelectBlank, ManualSelectItem;
    public GameObject Square;
    /// <summary>
    /// Running cell counter placed in object names by CreateLevel and UseLineHint, so each name is
    /// unique. GameObject.Find on a collider name depends on that.
    /// </summary>
    [HideInInspector]
    public int SquareCount;
    public Sprite OriginalSquare;
    /// <summary>
    /// Loop flag for the scramble loop in Go; RandomMove clears it when it finds no legal move.
    /// </summary>
    bool RunRanDomMove;


    public string CurrentAnswerData;

    public float minSwipeDistY;
    public float minSwipeDistX;
    private float minBoundaryX;
    private float maxBoundaryX;
    private float minBoundaryY;
    private float maxBoundaryY;
    private Vector2 startPos;

    // Log 文字用のオブジェクト
    public Text Log1;  // 左上タッチ
    public Text Log2;  // 右下タッチ
    private Vector3 mousePos;

    /// <summary>
    /// Solved pipe codes for the current level, copied from LevelData before any blank is chosen.
    /// </summary>
    [HideInInspector]
    public char[] AnswerData;

    [HideInInspector]
    public string[] currentAnswerdatabyline;

    /// <summary>
    /// LevelData after one blank is kept and the other empty cells have become 'B', taken before
    /// scrambling. The difference counts and the fixed-piece check compare against it.
    /// </summary>
    [HideInInspector]
    public char[] OriginalLevelData;
    [HideInInspector]
    public string[] leveldatabyline;
    [HideInInspector]
    public string[] currentLeveldatabyline;
    public string CurrentLevelData;
    public string CurrentLevelValues;
    public string CurrentLevelSolution;
    public int CurrentLevelBestMove;
    public Vector3 CurrentLevelPlayerOriginalPosition;

    /// <summary>
    /// World position of the centre of cell 0: the cell at row r, column c sits at (StartPositionX
    /// + c, StartPositionY - r).
    /// </summary>
    [HideInInspector]
    public float StartPositionX, StartPositionY;

    private Camera cam;
    private Light lit;
    public Vector3 camPosition;

    public Sprite Check, Star;

    public int LevelCount;
    /// <summary>
    /// Working board of pipe codes; RandomMove and ManualMove change it in place.
    /// </summary>
    public char[] LevelData;

    void ResetData(){

    }

    public void Go(){

        // Each line of the text asset is one raw level. The loop reads the first 100 lines, so the
        // asset needs at least that many.
        TextAsset l_textAsset = Resources.Load("PipeLineRawLevels") as TextAsset;
        leveldatabyline = l_textAsset.text.Split('\n');
                

        for (int i = 0; i < 100; i++) {

            CurrentLevelData = leveldatabyline[i];
            LevelCount = i+1;
            Debug.Log("Level "+LevelCount);

            // Every per-level value is reset here because this one component processes every line
            // in turn.
            moveCount = 0;
            RunRanDomMove = true;
            SliderLevelSolution = string.Empty;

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

            previousBlankPosition = -1;
            previousPositionAll = new List<string>();
            previousMoves = new List<string>();

            // A 16-character line gives Dimension 4; the link offsets below use 4 as one row step,
            // which matches that size.
            Dimension = (int)Mathf.Sqrt(CurrentLevelData.Length);
            RawData = CurrentLevelData.ToCharArray();

            int tempPosition1 = -1, tempPosition2 = -1;
            // Every cell starts with no link on either side.
            Position = new char[CurrentLevelData.Length, 2];

            for (int i1 = 0; i1 < CurrentLevelData.Length; i1++) {
                Position[i1, 0] = '#';
                Position[i1, 1] = '#';
            }
            bool letterFound = false;
            // Scans the letters 'A' through 'O'. Each cell found is paired with the cell found
            // just before it in scan order, and when the two are neighbours they get matching link
            // directions. Example: matches at cells 5 and 9 differ by 4, so cell 5 gets 'D' toward
            // its next cell and cell 9 gets 'U' toward its previous one.
            for (int j = 'A'; j < 'P'; j++) {
                for (int i1 = 0; i1 < RawData.Length; i1++) {
                    if (RawData[i1] == j) {
                        tempPosition1 = tempPosition2;
                        tempPosition2 = i1;
                        // if tow lines are not swapped and
                        // the location of tempPosition1 and tempPosition2 are not initial state
                        if (tempPosition1 != -1 && tempPosition2 != -1) {

                            if (tempPosition2 - tempPosition1 == 1) //when tempPosition2 is on the right.
                            {
                                Position[tempPosition1, 1] = 'R';
                                Position[tempPosition2, 0] = 'L';
                            }
                            else if (tempPosition2 - tempPosition1 == -1) //when tempPosition2 is on the left.
                            {
                                Position[tempPosition1, 1] = 'L';
                                Position[tempPosition2, 0] = 'R';
                            }
                            else if (tempPosition2 - tempPosition1 == 4) //when tempPosition2 is under.
                            {
                                Position[tempPosition1, 1] = 'D';
                                Position[tempPosition2, 0] = 'U';
                            }
                            else if (tempPosition2 - tempPosition1 == -4) //when tempPosition2 is above.
                            {
                                Position[tempPosition1, 1] = 'U';
                                Position[tempPosition2, 0] = 'D';
                            }
                        }
                        letterFound = true;
                    }
                }
                // letterFound is never cleared, so the letter loop stops early only when no cell
                // has matched yet.
                if (!letterFound) {
                    break;
                }
            }




            // Maps each cell's pair of links to one code. A cell with only a next link becomes a
            // lowercase start (u, d, l, r) and one with only a previous link an uppercase end (U,
            // D, L, R). A cell with both links becomes a two-ended piece: H horizontal, V
            // vertical, W right-down, X left-down, Y right-up, Z left-up. Any other pair becomes
            // '#'.
            LevelData = new char[CurrentLevelData.Length];
            int tempWire1 = 0;
            for (int idx = 0; idx < CurrentLevelData.Length; idx++) {
                if (Position[idx, 0] == '#' && Position[idx, 1] == 'U') {
                    LevelData[idx] = 'u';
                    tempWire1++;
                }
                else if (Position[idx, 0] == '#' && Position[idx, 1] == 'D') {
                    LevelData[idx] = 'd';
                    tempWire1++;
                }
                else if (Position[idx, 0] == '#' && Position[idx, 1] == 'L') {
                    LevelData[idx] = 'l';
                    tempWire1++;
                }
                else if (Position[idx, 0] == '#' && Position[idx, 1] == 'R') {
                    LevelData[idx] = 'r';
                    tempWire1++;
                }
                else if (Position[idx, 0] == 'U' && Position[idx, 1] == '#') {
                    LevelData[idx] = 'U';
                    tempWire1++;
                }
                else if (Position[idx, 0] == 'D' && Position[idx, 1] == '#') {
                    LevelData[idx] = 'D';
                    tempWire1++;
                }
                else if (Position[idx, 0] == 'L' && Position[idx, 1] == '#') {
                    LevelData[idx] = 'L';
                    tempWire1++;
                }
                else if (Position[idx, 0] == 'R' && Position[idx, 1] == '#') {
                    LevelData[idx] = 'R';
                    tempWire1++;
                }
                else if ((Position[idx, 0] == 'R' && Position[idx, 1] == 'L') || (Position[idx, 0] == 'L' && Position[idx, 1] == 'R')) {
                    LevelData[idx] = 'H';
                    tempWire1++;
                }
                else if ((Position[idx, 0] == 'U' && Position[idx, 1] == 'D') || (Position[idx, 0] == 'D' && Position[idx, 1] == 'U')) {
                    LevelData[idx] = 'V';
                    tempWire1++;
                }
                else if ((Position[idx, 0] == 'R' && Position[idx, 1] == 'D') || (Position[idx, 0] == 'D' && Position[idx, 1] == 'R')) {
                    LevelData[idx] = 'W';
                    tempWire1++;
                }
                else if ((Position[idx, 0] == 'L' && Position[idx, 1] == 'D') || (Position[idx, 0] == 'D' && Position[idx, 1] == 'L')) {
                    LevelData[idx] = 'X';
                    tempWire1++;
                }
                else if ((Position[idx, 0] == 'R' && Position[idx, 1] == 'U') || (Position[idx, 0] == 'U' && Position[idx, 1] == 'R')) {
                    LevelData[idx] = 'Y';
                    tempWire1++;
                }
                else if ((Position[idx, 0] == 'L' && Position[idx, 1] == 'U') || (Position[idx, 0] == 'U' && Position[idx, 1] == 'L')) {
                    LevelData[idx] = 'Z';
                    tempWire1++;
                }
                else
                {
                    LevelData[idx] = '#';
                }
            }//for



            // AnswerData keeps the solved layout from before the blanks are chosen and the board
            // is scrambled; UseLineHint and SaveLevelData read it.
            AnswerData = new char[CurrentLevelData.Length];
            for (int idx = 0; idx < AnswerData.Length; idx++) {
                AnswerData[idx] = LevelData[idx];
            }

            //////////////////////////Remove BlankPositionNextSlideItem
            blankPositionNextSlideItem = new List<int>();
            for (int idx = 0; idx < LevelData.Length; idx++) {
                if (LevelData[idx] == '#' && checkNextSlideItem(idx)) {
                    blankPositionNextSlideItem.Add(idx);
                }
            }

            // Second list: empty cells beside an entry of the first list. It is used only when the
            // first list is empty.
            List<int> blankPositionNextSlideItem2 = new List<int>();
            for (int idx = 0; idx < LevelData.Length; idx++) {
                if (LevelData[idx] == '#' && checkNextSlideItem2(idx)) {
                    blankPositionNextSlideItem2.Add(idx);
                }
            }

            blankNumbers = 1; //1 is the most difficult, 4 is the easiest;
            int[] selectedBlank = new int[blankNumbers];
            for (int idx = 0; idx < blankNumbers; idx++) {
                selectedBlank[idx] = -1;
            }


            // Each pick after the first removes the previous pick from both lists, so no cell is
            // chosen twice when blankNumbers is above 1. If both lists are empty, the slot stays
            // -1.
            for (int idx = 0; idx < blankNumbers; idx++) {
                if (idx > 0) {
                    blankPositionNextSlideItem.Remove(selectedBlank[idx - 1]);
                    blankPositionNextSlideItem2.Remove(selectedBlank[idx - 1]);
                }

                if (blankPositionNextSlideItem.Count > 0) {
                    selectedBlank[idx] = blankPositionNextSlideItem[UnityEngine.Random.Range(0, blankPositionNextSlideItem.Count)];
                }
                else if (blankPositionNextSlideItem2.Count > 0) {
                    selectedBlank[idx] = blankPositionNextSlideItem2[UnityEngine.Random.Range(0, blankPositionNextSlideItem2.Count)];
                }
            }
            // Every empty cell that was not picked becomes a 'B' block. This leaves blankNumbers
            // blanks, or none if no pick was made.
            for (int idx = 0; idx < LevelData.Length; idx++) {
                if (LevelData[idx] == '#') {
                    bool isSelectedBlank = false;
                    for (int idx2 = 0; idx2 < blankNumbers; idx2++) {
                        if (selectedBlank[idx2] == idx) {
                            isSelectedBlank = true;
                        }
                    }
                    if (!isSelectedBlank) {
                        LevelData[idx] = 'B';
                    }
                }
            }

            // Taken after the blank is chosen, so the difference count of the start state is 0.
            OriginalLevelData = new char[LevelData.Length];
            for (int idx = 0; idx < OriginalLevelData.Length; idx++) {
                OriginalLevelData[idx] = LevelData[idx];
            }

            // Seeding the history with the start state stops the scramble from ever returning to
            // it.
            previousPositionAll.Add(new string(LevelData));

            // Each RandomMove call applies one move or clears RunRanDomMove. Every applied move
            // reaches a state not yet in previousPositionAll, and the number of states is finite,
            // so the loop ends.
            do {


                RandomMove();
            } while (RunRanDomMove);

            //For Level 1-2
            if(ChangeSomeObjectsToFixed() < 3){
                SaveLevelData();
            }
        }


        Debug.Log("Done!!");
    }


    /// <summary>
    /// Changes each cell that holds a 'B' block or a two-ended piece, still matches
    /// OriginalLevelData and appears in no move entry into its lowercase, fixed form. Returns how
    /// many of those were two-ended pieces. Example: a 'V' at cell 6 that no move touched becomes
    /// 'v' and adds 1; a 'B' becomes 'b' and adds nothing. Endpoint codes fail the first test and
    /// keep their letter.
    /// </summary>
    public int ChangeSomeObjectsToFixed()
    {
        int sixfixed=0;
        // Scans a fixed 16 cells, which assumes a 4 by 4 board.
        for (int idx = 0; idx < 16; idx++)
        {
            if ("BHVWXYZ".Contains(LevelData[idx].ToString()) && LevelData[idx] == OriginalLevelData[idx] && NoMoveRecord(idx))
            {

                if("HVWXYZ".Contains(LevelData[idx].ToString())){
                    sixfixed++;
                }

                // The lowercase letter comes from OriginalLevelData, which equals LevelData at
                // this cell.
                LevelData[idx] = char.ToLower(OriginalLevelData[idx]);


            }
        }//for
        return sixfixed;
    }//Method

    /// <summary>
    /// Returns false when the cell appears on either side of any "from:to" entry in
    /// SliderLevelSolution. It trims the trailing comma before splitting, so it expects at least
    /// one entry, and it overwrites AutoSolvingData as it runs.
    /// </summary>
    bool NoMoveRecord(int checkNumber){
        AutoSolvingData = SliderLevelSolution.Substring(0,SliderLevelSolution.Length-1).Split(',');
        for (int i = AutoSolvingData.Length - 1; i > -1; i--)
        {
            // These locals hide the fields of the same names, so the manual selection is left
            // unchanged.
            int ManualSelectBlank = int.Parse(AutoSolvingData[i].Substring(0, AutoSolvingData[i].IndexOf(':')));
            int ManualSelectItem = int.Parse(AutoSolvingData[i].Substring(AutoSolvingData[i].IndexOf(':') + 1));

            if(checkNumber == ManualSelectBlank || checkNumber == ManualSelectItem)
            {
                return false;
            }
        }
        return true;
        
        
    }

    void Start() {

    }

    /// <summary>
    /// Parses the move log and starts the replay. The log is expected to hold at least one entry
    /// and to end with a comma.
    /// </summary>
    public void AutoSolving()
    {
        AutoSolvingData = SliderLevelSolution.Substring(0, SliderLevelSolution.Length - 1).Split(',');



        StartCoroutine(StartAutoSolving());
    }

    /// <summary>
    /// Replays the log from its last entry to its first, moving the piece now at the second index
    /// back to the first, which undoes the scramble step by step. Example: for the log "6:5,10:6,"
    /// it first moves the piece at 6 down to 10, then the piece at 5 right to 6.
    /// </summary>
    IEnumerator StartAutoSolving()
    {
        yield return new WaitForSeconds(0.2f);

        for (int i = AutoSolvingData.Length - 1; i > -1; i--)
        {
            int ManualSelectBlank = int.Parse(AutoSolvingData[i].Substring(0, AutoSolvingData[i].IndexOf(':')));
            int ManualSelectItem = int.Parse(AutoSolvingData[i].Substring(AutoSolvingData[i].IndexOf(':') + 1));

            char moveDirection = 'L';

            // Item minus blank gives the slide direction. +1 means the piece is right of the blank
            // and moves left; +4 means it is one row below and moves up. Any other difference
            // leaves the default 'L'.
            switch (ManualSelectItem - ManualSelectBlank) {
                case 1://when tempPosition2 is on the right.
                    moveDirection = 'L';
                    break;
                case -1: //when tempPosition2 is on the left.
                    moveDirection = 'R';
                    break;
                case 4: //when tempPosition2 is under.
                    moveDirection = 'U';
                    break;
                case -4: //when tempPosition2 is above.
                    moveDirection = 'D';
                    break;
            }

            // The ray origin is the centre of the item cell in the same layout CreateLevel uses;
            // the second argument is passed to Raycast as the direction.
            RaycastHit2D hitObj = Physics2D.Raycast(new Vector2((ManualSelectItem % Dimension + StartPositionX), (StartPositionY - ManualSelectItem / Dimension)),
                new Vector2(ManualSelectItem % Dimension + StartPositionX + 0.1f, (StartPositionY - ManualSelectItem / Dimension)));

            if (hitObj.collider != null) {


                switch (moveDirection) {
                    case 'U':
                        // Looks up the hit object by its collider's name, which CreateLevel makes
                        // unique per cell, and shifts it one world unit, the width of one cell.
                        GameObject.Find(hitObj.collider.name).transform.position += new Vector3(00f, 1f, 0.0f);
                        break;
                    case 'D':
                        GameObject.Find(hitObj.collider.name).transform.position += new Vector3(00f, -1f, 0.0f);
                        break;
                    case 'L':
                        GameObject.Find(hitObj.collider.name).transform.position += new Vector3(-1f, 0.0f, 0.0f);
                        break;
                    case 'R':
                        GameObject.Find(hitObj.collider.name).transform.position += new Vector3(1f, 0.0f, 0.0f);
                        break;
                }

            }

            // One-second pause, so each replayed move can be seen.
            yield return new WaitForSeconds(1); //Wait


            

        }
    }


    /// <summary>
    /// Simulates moving the piece at checkselectMoveNumber into the blank at
    /// checkselectRandomNumber on a copy of LevelData, then counts the cells that differ from
    /// OriginalLevelData. Returns -1 when the moving cell is outside 0 to 15. Example: the first
    /// slide from the start state, with blank 5 and piece 6, makes cells 5 and 6 differ, so it
    /// returns 2.
    /// </summary>
    public int CheckDifferenceThanOriginal(int checkselectRandomNumber, int checkselectMoveNumber)
    {
        if (checkselectMoveNumber < 0 || checkselectMoveNumber > 15)
        {
            return -1;
        }
        else
        {
            char[] tempLevelData = new char[16];
            for (int idx = 0; idx < 16; idx++)
            {
                tempLevelData[idx] = LevelData[idx];
            }

            tempLevelData[checkselectRandomNumber] = tempLevelData[checkselectMoveNumber];
            tempLevelData[checkselectMoveNumber] = '#';

            int tempDifference = 0;
            for (int idx = 0; idx < 16; idx++)
            {
                if (tempLevelData[idx] != OriginalLevelData[idx])
                {
                    tempDifference++;
                }
            }
            return tempDifference;
        }
    }

    /// <summary>
    /// True when the same simulated move would produce a board already in previousPositionAll. In
    /// RandomMove, checkConnected runs earlier in the same &amp;&amp; chain, which keeps the move
    /// index on the board.
    /// </summary>
    public bool CheckIfInpreviousPositionAll(int checkselectRandomNumber, int checkselectMoveNumber) {

        char[] tempLevelData = new char[16];
        for (int idx = 0; idx < 16; idx++) {
            tempLevelData[idx] = LevelData[idx];
        }

        tempLevelData[checkselectRandomNumber] = tempLevelData[checkselectMoveNumber];
        tempLevelData[checkselectMoveNumber] = '#';

        return previousPositionAll.Contains(new string(tempLevelData));

    }

    /// <summary>
    /// Builds "blank:item" for the candidate and compares it with the recorded "from:to" entries.
    /// It matches only an earlier move that carried a piece from the current blank into the
    /// candidate cell, which the candidate would reverse. Example: after the entry "6:5", blank 6
    /// with item 5 gives "6:5" and is blocked.
    /// </summary>
    public bool CheckIfInpreviousMoves(int checkselectRandomNumber, int checkselectMoveNumber) {
        for (int i = 0; i < previousMoves.Count; i++) {
            if (previousMoves[i] == checkselectRandomNumber.ToString() + ":" + checkselectMoveNumber.ToString()) {
                return true;
            }
        }
        return false;
    }




    /// <summary>
    /// Lays out AnswerData as hint objects on the same grid as CreateLevel. '#', 'b' and 'B' cells
    /// get no object; every other code gets its matching Hint prefab, named with the count, row and
    /// column.
    /// </summary>
    public void UseLineHint() {

        currentAnswerdatabyline = new string[Dimension];

        for (int i = 0; i < Dimension; i++) {
            string tempdata = string.Empty;

            for (int j = (i * Dimension); j < ((i + 1) * Dimension); j++) {
                tempdata += AnswerData[j];
            }
            currentAnswerdatabyline[i] = tempdata;


        }

        // For Dimension 4 the origin is (-1.5, 1.5), so the four columns sit at -1.5, -0.5, 0.5
        // and 1.5 and the board is centred on world zero.
        StartPositionX = -(Dimension / 2f) + 0.5f;
        StartPositionY = (Dimension / 2f) - 0.5f;
        minBoundaryX = -(Dimension / 2f) + 0.5f;
        maxBoundaryX = -(Dimension / 2f) + 0.5f + (Dimension - 1);
        maxBoundaryY = (Dimension / 2f) - 0.5f;
        minBoundaryY = (Dimension / 2f) - 0.5f - (Dimension - 1);

        SquareCount = 0;
        //Generate #
        for (int i = 0; i < currentAnswerdatabyline.Length; i++) {
            for (int j = 0; j < currentAnswerdatabyline[i].Length; j++) {
                // Hints use the same position and z of -3 as the components CreateLevel places for
                // each cell.
                Vector3 tempPosition = new Vector3(StartPositionX + j, StartPositionY - i, -3.0f);

                switch (currentAnswerdatabyline[i].Substring(j, 1)) {
                    case "#":
                        break;
                    case "b":
                        break;


                    //Level 1-2
                    //u
                    case "B":
                        break;


                    
                        //Level 1-3
                        //U
                    case "u":
                        GameObject A = Instantiate(Hint_u, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "d":
                        A = Instantiate(Hint_d, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "l":
                        A = Instantiate(Hint_l, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "r":
                        A = Instantiate(Hint_r, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "U":
                        A = Instantiate(Hint_U, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "D":
                        A = Instantiate(Hint_D, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "L":
                        A = Instantiate(Hint_L, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "R":
                        A = Instantiate(Hint_R, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "h":
                         A = Instantiate(Hint_h, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "v":
                        A = Instantiate(Hint_v, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "w":
                        A = Instantiate(Hint_w, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "x":
                        A = Instantiate(Hint_x, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "y":
                        A = Instantiate(Hint_y, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "z":
                        A = Instantiate(Hint_z, tempPosition, transform.rotation) as GameObject;
                        A.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;

                        //6pcs
                    case "H":
                        GameObject P = Instantiate(Hint_H, tempPosition, transform.rotation) as GameObject;
                        P.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "V":
                        GameObject Q = Instantiate(Hint_V, tempPosition, transform.rotation) as GameObject;
                        Q.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "W":
                        GameObject R = Instantiate(Hint_W, tempPosition, transform.rotation) as GameObject;
                        R.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "X":
                        GameObject S = Instantiate(Hint_X, tempPosition, transform.rotation) as GameObject;
                        S.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "Y":
                        GameObject T = Instantiate(Hint_Y, tempPosition, transform.rotation) as GameObject;
                        T.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "Z":
                        GameObject U = Instantiate(Hint_Z, tempPosition, transform.rotation) as GameObject;
                        U.name = "Hint" + SquareCount + "_" + i + "_" + j;
                        break;
                }
                // Counts every cell, empty or not, so the number in a name equals the cell index
                // row*Dimension+col.
                SquareCount++;
            }

        }

        

    }


    /// <summary>
    /// Applies one scramble move to LevelData or, when no move qualifies, clears RunRanDomMove. It
    /// picks a blank, preferring one beside a two-ended piece, and collects the neighbouring cells
    /// whose piece may slide into it. Two-ended pieces are chosen over 'B' blocks, and the chosen
    /// move is written to every history.
    /// </summary>
    public void RandomMove()
    {

        //define selectRandomNumber;
        //make blankPositionNextSlideItem
        List<int> blankPositionNextSlideItem = new List<int>();
        for (int idx = 0; idx < LevelData.Length; idx++)
        {
            if (LevelData[idx] == '#' && checkNextSlideItem(idx))
            {
                blankPositionNextSlideItem.Add(idx);
            }
        }


        List<int> allBlankPositions = new List<int>();
        for (int idx = 0; idx < LevelData.Length; idx++)
        {
            if (LevelData[idx] == '#')
            {
                allBlankPositions.Add(idx);
            }
        }

        int selectRandomNumber;

        // With one blank on the board, both lists hold that same cell whenever it has a two-ended
        // neighbour.
        if (blankPositionNextSlideItem.Count > 0)
        {
            selectRandomNumber = blankPositionNextSlideItem[UnityEngine.Random.Range(0, blankPositionNextSlideItem.Count)];
        }
        else
        {
            selectRandomNumber = allBlankPositions[UnityEngine.Random.Range(0, allBlankPositions.Count)];
        }





        //define selectmovenumber
        //define moveTwoBemoved
        List<int> moveTwoBemoved = new List<int>();

        //+1
        if (checkConnected(selectRandomNumber, selectRandomNumber + 1) && "HVWXYZ".Contains(LevelData[selectRandomNumber + 1].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + 1)) && 
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + 1)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + 1) >= (differenceWithOriginal-1)))
        {
            // A neighbour qualifies only if it is on the board and adjacent (checkConnected runs
            // first, so the LevelData index stays in range) and holds a two-ended piece. The move
            // must also not undo an earlier move, not recreate a seen board, and keep the
            // difference from the original at least differenceWithOriginal - 1. Example: with a
            // peak of 6, a move leaving 5 cells different passes, but one leaving 4 fails.
            moveTwoBemoved.Add(selectRandomNumber + 1);
        }

        //-1
        if (checkConnected(selectRandomNumber, selectRandomNumber - 1) && "HVWXYZ".Contains(LevelData[selectRandomNumber - 1].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - 1)) &&
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - 1)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - 1) >= (differenceWithOriginal-1)))
        {
            moveTwoBemoved.Add(selectRandomNumber - 1);
        }

        //+4
        if (checkConnected(selectRandomNumber, selectRandomNumber + 4) && "HVWXYZ".Contains(LevelData[selectRandomNumber + 4].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + 4)) &&
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + 4)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + 4) >= (differenceWithOriginal-1)))
        {
            moveTwoBemoved.Add(selectRandomNumber + 4);
        }

        //-4
        if (checkConnected(selectRandomNumber, selectRandomNumber - 4) && "HVWXYZ".Contains(LevelData[selectRandomNumber - 4].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - 4)) &&
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - 4)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - 4) >= (differenceWithOriginal-1)))
        {
            moveTwoBemoved.Add(selectRandomNumber - 4);
        }

        //+1
        List<int> moveOneBemoved = new List<int>();
        // Same tests for 'B' blocks. Endpoint codes pass neither test, so endpoints never move
        // during the scramble.
        if (checkConnected(selectRandomNumber, selectRandomNumber + 1) && "B".Contains(LevelData[selectRandomNumber + 1].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + 1)) &&
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + 1)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + 1) >= (differenceWithOriginal-1)))
        {
            moveOneBemoved.Add(selectRandomNumber + 1);
        }

        //-1
        if (checkConnected(selectRandomNumber, selectRandomNumber - 1) && "B".Contains(LevelData[selectRandomNumber - 1].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - 1)) &&
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - 1)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - 1) >= (differenceWithOriginal-1)))
        {
            moveOneBemoved.Add(selectRandomNumber - 1);
        }

        //+4
        if (checkConnected(selectRandomNumber, selectRandomNumber + 4) && "B".Contains(LevelData[selectRandomNumber + 4].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + 4)) &&
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + 4)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + 4) >= (differenceWithOriginal-1)))
        {
            moveOneBemoved.Add(selectRandomNumber + 4);
        }

        //-4
        if (checkConnected(selectRandomNumber, selectRandomNumber - 4) && "B".Contains(LevelData[selectRandomNumber - 4].ToString()) && !(CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - 4)) &&
            !(CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - 4)) && (CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - 4) >= (differenceWithOriginal-1)))
        {
            moveOneBemoved.Add(selectRandomNumber - 4);
        }

        // Stays -1 when neither list has an entry.
        int selectmovenumber = -1;

        // Two-ended pieces always take priority; a 'B' block moves only when no two-ended piece
        // can.
        if (moveTwoBemoved.Count > 0)
        {
            selectmovenumber = moveTwoBemoved[UnityEngine.Random.Range(0, moveTwoBemoved.Count)];
        }
        else if (moveOneBemoved.Count > 0)
        {
            selectmovenumber = moveOneBemoved[UnityEngine.Random.Range(0, moveOneBemoved.Count)];
        }

        if (selectmovenumber != -1)
        {
            previousBlankPosition = selectRandomNumber;

            char direction = 'L';
            int tempDifference = CheckDifferenceThanOriginal(selectRandomNumber, selectmovenumber);

            // The piece moves into the blank, and its old cell becomes the new blank.
            LevelData[selectRandomNumber] = LevelData[selectmovenumber];
            LevelData[selectmovenumber] = '#';
            previousPositionAll.Add(new string(LevelData));

            // Entries are written as from:to, the reverse of the argument order the Check methods
            // take.
            SliderLevelSolution += selectmovenumber + ":" + selectRandomNumber + ",";
            previousMoves.Add(selectmovenumber + ":" + selectRandomNumber);

            // differenceWithOriginal only ever rises, tracking the peak of the scramble.
            if (tempDifference > differenceWithOriginal)
            {
                differenceWithOriginal = tempDifference;
            }

            switch (selectmovenumber - selectRandomNumber) {
                case 1://when tempPosition2 is on the right.
                    direction = 'L';
                    break;
                case -1: //when tempPosition2 is on the left.
                    direction = 'R';
                    break;
                case 4: //when tempPosition2 is under.
                    direction = 'U';
                    break;
                case -4: //when tempPosition2 is above.
                    direction = 'D';
                    break;
            }


            moveCount++;
        }
        else
        {
            // No qualifying move, so the do-while loop in Go stops after this call.
            RunRanDomMove = false;
        }
    }


    /// <summary>
    /// Applies the selected move only when both indices are set, the move leads to a new board, it
    /// does not undo an earlier move, and the difference from the original does not drop below the
    /// current peak. It then slides the matching scene object one cell and updates the move label.
    /// </summary>
    public void ManualMove() {
        if (ManualSelectBlank != -1 && ManualSelectItem != -1) {
            if ( !CheckIfInpreviousPositionAll(ManualSelectBlank, ManualSelectItem) &&  !CheckIfInpreviousMoves(ManualSelectBlank, ManualSelectItem) &&
                CheckDifferenceThanOriginal(ManualSelectBlank, ManualSelectItem) >= differenceWithOriginal)
            {

                char direction = 'L';
                int tempDifference = CheckDifferenceThanOriginal(ManualSelectBlank, ManualSelectItem);
                char temp = LevelData[ManualSelectItem];
                LevelData[ManualSelectBlank] = temp;
                LevelData[ManualSelectItem] = '#';

                previousPositionAll.Add(new string(LevelData));

                SliderLevelSolution += ManualSelectItem + ":" + ManualSelectBlank + ",";
                previousMoves.Add(ManualSelectItem + ":" + ManualSelectBlank);

                if (tempDifference > differenceWithOriginal)
                {
                    differenceWithOriginal = tempDifference;
                }

                switch (ManualSelectItem - ManualSelectBlank) {
                    case 1://when tempPosition2 is on the right.
                        direction = 'L';
                        break;
                    case -1: //when tempPosition2 is on the left.
                        direction = 'R';
                        break;
                    case 4: //when tempPosition2 is under.
                        direction = 'U';
                        break;
                    case -4: //when tempPosition2 is above.
                        direction = 'D';
                        break;
                }


                // Raycast at the item cell, as in StartAutoSolving; the board data has already
                // changed, but the object is still at its old cell.
                RaycastHit2D hitObj = Physics2D.Raycast(new Vector2((ManualSelectItem % Dimension + StartPositionX), (StartPositionY - ManualSelectItem / Dimension)),
                    new Vector2(ManualSelectItem % Dimension + StartPositionX + 0.1f, (StartPositionY - ManualSelectItem / Dimension)));

                if (hitObj.collider != null) {


                    switch (direction) {
                        case 'U':
                            GameObject.Find(hitObj.collider.name).transform.position += new Vector3(00f, 1f, 0.0f);
                            break;
                        case 'D':
                            GameObject.Find(hitObj.collider.name).transform.position += new Vector3(00f, -1f, 0.0f);
                            break;
                        case 'L':
                            GameObject.Find(hitObj.collider.name).transform.position += new Vector3(-1f, 0.0f, 0.0f);
                            break;
                        case 'R':
                            GameObject.Find(hitObj.collider.name).transform.position += new Vector3(1f, 0.0f, 0.0f);
                            break;
                    }

                }


                moveCount++;
                textMoveCount.text = "Move: " + moveCount;

                previousBlankPosition = ManualSelectBlank;
            }

            // Clearing both to -1 makes the next pair of picks start fresh, even after a rejected
            // move.
            ManualSelectBlank = -1;
            ManualSelectItem = -1;
            textManualSelectBlank.text = ManualSelectBlank.ToString();
            textManualSelectItem.text = ManualSelectItem.ToString();
        }

    }

    /// <summary>
    /// True when V2 is on the board and orthogonally next to V1, judged by row (index / Dimension)
    /// and column (index % Dimension) rather than by raw offset. Example with Dimension 4: cells 3
    /// and 4 differ by 1, but they sit in rows 0 and 1 at columns 3 and 0, so they are not
    /// connected. The upper limit of 15 ties the check to a 16-cell board.
    /// </summary>
    public bool checkConnected(int V1, int V2)
    {

        if (V2 > 15 || V2 < 0)
        {
            return false;
        }


        if (V1 / Dimension == V2 / Dimension)
        {
            if (V1 - V2 == 1 || V1 - V2 == -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (V1 / Dimension - V2 / Dimension == 1 || V1 / Dimension - V2 / Dimension == -1)
        {
            if (V1 % Dimension == V2 % Dimension)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when any on-board orthogonal neighbour holds a two-ended piece. checkConnected is
    /// evaluated before each LevelData index, so off-board neighbours are never read.
    /// </summary>
    public bool checkNextSlideItem(int position)
    {
        if ((checkConnected(position, position + 1) && "HVWXYZ".Contains(LevelData[position + 1].ToString())) ||
        (checkConnected(position, position - 1) && "HVWXYZ".Contains(LevelData[position - 1].ToString())) ||
        (checkConnected(position, position + 4) && "HVWXYZ".Contains(LevelData[position + 4].ToString())) ||
        (checkConnected(position, position - 4) && "HVWXYZ".Contains(LevelData[position - 4].ToString())))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// True when any on-board orthogonal neighbour is in the blankPositionNextSlideItem field, so
    /// it depends on Go having filled that list first.
    /// </summary>
    public bool checkNextSlideItem2(int position)
    {
        if ((checkConnected(position, position + 1) && blankPositionNextSlideItem.Contains(position + 1)) ||
        (checkConnected(position, position - 1) && blankPositionNextSlideItem.Contains(position - 1)) ||
        (checkConnected(position, position + 4) && blankPositionNextSlideItem.Contains(position + 4)) ||
        (checkConnected(position, position - 4) && blankPositionNextSlideItem.Contains(position - 4)))
        {
            return true;
        }
        else
        {
            return false;
        }
    }





    /// <summary>
    /// Appends a level to PipeLevel{LevelLength}.txt under the persistent data path, numbered from
    /// that length's counter, then advances the counter. A length outside 4 to 15 writes "Level 0"
    /// and advances no counter. FileMode.Append creates the file when it does not exist.
    /// </summary>
    public void WriteLevelData(char[] leveldata,char[] solutiondata, int LevelLength) {

        int LevelNumber = 0;

        switch (LevelLength) {

            case 4:
                LevelNumber = LevelCountLevel4;
                break;

            case 5:
                LevelNumber = LevelCountLevel5;
                break;

            case 6:
                LevelNumber = LevelCountLevel6;
                break;

            case 7:
                LevelNumber = LevelCountLevel7;
                break;

            case 8:
                LevelNumber = LevelCountLevel8;
                break;

            case 9:
                LevelNumber = LevelCountLevel9;
                break;

            case 10:
                LevelNumber = LevelCountLevel10;
                break;

            case 11:
                LevelNumber = LevelCountLevel11;
                break;

            case 12:
                LevelNumber = LevelCountLevel12;
                break;

            case 13:
                LevelNumber = LevelCountLevel13;
                break;

            case 14:
                LevelNumber = LevelCountLevel14;
                break;

            case 15:
                LevelNumber = LevelCountLevel15;
                break;
        }


        using (FileStream fs1 = new FileStream(Application.persistentDataPath + "/PipeLevel"+LevelLength+".txt", FileMode.Append, FileAccess.Write))
        using (StreamWriter writer1 = new StreamWriter(fs1)) {


            writer1.WriteLine("Level " + LevelNumber);
            // WriteLine with a char array writes the characters themselves, giving one line for
            // the board.
            writer1.WriteLine(leveldata);
            writer1.WriteLine(string.Empty);

            // The counter advances only after the lines have been written inside the using block.
            switch (LevelLength) {

                case 4:
                    LevelCountLevel4 += 1;
                    break;

                case 5:
                    LevelCountLevel5 += 1;
                    break;

                case 6:
                    LevelCountLevel6 += 1;
                    break;

                case 7:
                    LevelCountLevel7 += 1;
                    break;

                case 8:
                    LevelCountLevel8 += 1;
                    break;

                case 9:
                    LevelCountLevel9 += 1;
                    break;

                case 10:
                    LevelCountLevel10 += 1;
                    break;

                case 11:
                    LevelCountLevel11 += 1;
                    break;

                case 12:
                    LevelCountLevel12 += 1;
                    break;

                case 13:
                    LevelCountLevel13 += 1;
                    break;

                case 14:
                    LevelCountLevel14 += 1;
                    break;

                case 15:
                    LevelCountLevel15 += 1;
                    break;
            }





        }



    }

    void Update() {

    }

    /// <summary>
    /// Appends one record per saved level: a header with the raw line number and move count, the
    /// scrambled board with fixed pieces in lowercase, the solved board, the move log, the raw line
    /// and a blank separator line.
    /// </summary>
    public void SaveLevelData() {



        using (FileStream fs1 = new FileStream(Application.persistentDataPath + "/AutoGenSliderPuzzles_1Blank_ChangeFixed.txt", FileMode.Append, FileAccess.Write))
        using (StreamWriter writer1 = new StreamWriter(fs1)) {
            writer1.WriteLine("Level " + LevelCount + " (Move:" + moveCount + ")");
            writer1.WriteLine(LevelData);
            writer1.WriteLine(AnswerData);
            writer1.WriteLine(SliderLevelSolution);
            writer1.WriteLine(CurrentLevelData);
            writer1.WriteLine(string.Empty);


        }

    }



    /// <summary>
    /// Refreshes the two selection labels and runs ManualMove once both cells have been chosen.
    /// </summary>
    public void textChange() {
        textManualSelectBlank.text = ManualSelectBlank.ToString();
        textManualSelectItem.text = ManualSelectItem.ToString();
        if (ManualSelectBlank != -1 && ManualSelectItem != -1) {
            ManualMove();
        }
    }

    /// <summary>
    /// Builds the scene for LevelData: a Square under every cell and the matching Component prefab
    /// for each code, with '#' and 'b' cells left without a component. It then sizes the camera.
    /// </summary>
    public void CreateLevel() {

            // Fixed at 4 here, whatever Dimension Go derived.
            Dimension = 4;

            //Split LevelData by Line
            currentLeveldatabyline = new string[Dimension];

            for (int i = 0; i < Dimension; i++) {
                string tempdata = string.Empty;

                for (int j = (i * Dimension); j < ((i + 1) * Dimension); j++) {
                    tempdata += LevelData[j];
                }
                currentLeveldatabyline[i] = tempdata;


            }


        StartPositionX = -(Dimension / 2f) + 0.5f;
        StartPositionY = (Dimension / 2f) - 0.5f;


        minBoundaryX = -(Dimension / 2f) + 0.5f;
        maxBoundaryX = -(Dimension / 2f) + 0.5f + (Dimension - 1);
        maxBoundaryY = (Dimension / 2f) - 0.5f;
        minBoundaryY = (Dimension / 2f) - 0.5f - (Dimension - 1);

        SquareCount = 0;

        Debug.Log("Start X:" +StartPositionX);
        Debug.Log("Start Y:" +StartPositionY);

        //Generate Squares
        for (int i = 0; i < currentLeveldatabyline.Length; i++) {
            for (int j = 0; j < currentLeveldatabyline[i].Length; j++) {
                Vector3 tempPosition = new Vector3(StartPositionX + j, StartPositionY - i, -3.0f);
                // Squares sit at z -1 and components at z -3, so the two never share a depth.
                Vector3 tempPosition1 = new Vector3(StartPositionX + j, StartPositionY - i, -1.0f);

                GameObject a = Instantiate(Square, tempPosition1, transform.rotation) as GameObject;
                // Square and component names both carry SquareCount, which equals the cell index
                // row*4+col.
                a.name = "S" + SquareCount;

                switch (currentLeveldatabyline[i].Substring(j, 1)) {
                    case "#":
                        break;
                    case "b":
                        break;


                    //Level 1-2
                    case "B":
                        GameObject b = Instantiate(Component_B, tempPosition, transform.rotation) as GameObject;
                        b.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;


                    //Level 1-3
                    //U
                    case "u":
                        GameObject I = Instantiate(Component_u, tempPosition, transform.rotation) as GameObject;
                        I.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "d":
                        GameObject B = Instantiate(Component_d, tempPosition, transform.rotation) as GameObject;
                        B.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "l":
                        GameObject C = Instantiate(Component_l, tempPosition, transform.rotation) as GameObject;
                        C.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "r":
                        GameObject D = Instantiate(Component_r, tempPosition, transform.rotation) as GameObject;
                        D.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;

                        //9pcs
                    //U
                    case "U":
                        GameObject E = Instantiate(Component_U, tempPosition, transform.rotation) as GameObject;
                        E.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "D":
                        GameObject F = Instantiate(Component_D, tempPosition, transform.rotation) as GameObject;
                        F.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "L":
                        GameObject G = Instantiate(Component_L, tempPosition, transform.rotation) as GameObject;
                        G.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "R":
                        GameObject H = Instantiate(Component_R, tempPosition, transform.rotation) as GameObject;
                        H.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;

                        //12pcs
                        //U
                    case "h":
                        GameObject J = Instantiate(Component_h, tempPosition, transform.rotation) as GameObject;
                        J.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "v":
                        GameObject K = Instantiate(Component_v, tempPosition, transform.rotation) as GameObject;
                        K.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "w":
                        GameObject L = Instantiate(Component_w, tempPosition, transform.rotation) as GameObject;
                        L.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "x":
                        GameObject M = Instantiate(Component_x, tempPosition, transform.rotation) as GameObject;
                        M.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "y":
                        GameObject N = Instantiate(Component_y, tempPosition, transform.rotation) as GameObject;
                        N.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "z":
                        GameObject O = Instantiate(Component_z, tempPosition, transform.rotation) as GameObject;
                        O.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;

                        //6pcs
                    case "H":
                        GameObject P = Instantiate(Component_H, tempPosition, transform.rotation) as GameObject;
                        P.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "V":
                        GameObject Q = Instantiate(Component_V, tempPosition, transform.rotation) as GameObject;
                        Q.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "W":
                        GameObject R = Instantiate(Component_W, tempPosition, transform.rotation) as GameObject;
                        R.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "X":
                        GameObject S = Instantiate(Component_X, tempPosition, transform.rotation) as GameObject;
                        S.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "Y":
                        GameObject T = Instantiate(Component_Y, tempPosition, transform.rotation) as GameObject;
                        T.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                    case "Z":
                        GameObject U = Instantiate(Component_Z, tempPosition, transform.rotation) as GameObject;
                        U.name = "Component" + SquareCount + "_" + i + "_" + j;
                        break;
                }
                SquareCount++;
            }

        }


        // The camera is found by its object name, "Main Camera".
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();

       
        // On screens at least 1.55 times taller than wide, the size makes the visible width equal
        // Dimension units, since orthographic size is half the visible height. For a 1080 by 1920
        // screen, 4 * 1920 / (2 * 1080) ≈ 3.56 gives a width of 2 * 3.56 * 1080 / 1920 = 4. Wider
        // screens use 3.8 for Dimension 4.
        if ((float)Screen.height / (float)Screen.width >= 1.55f) {
            cam.orthographicSize = (float)(Dimension * Screen.height) / (float)(Screen.width*2);
        }
        else {
            cam.orthographicSize = (float)(Dimension * 0.95);
        }

    }




    /// <summary>
    /// Advances Settings.control.PipeLevel by one and reloads the TransferRawToLevel scene.
    /// </summary>
    public void Next() {
        Settings.control.PipeLevel += 1;
        SceneManager.LoadScene("TransferRawToLevel");

    }
}
