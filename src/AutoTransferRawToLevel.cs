/*
 * Turns raw puzzle lines into scrambled sliding-tile pipe levels and appends them to text files
 * under Application.persistentDataPath; in each line, consecutive letters from 'A' trace one path
 * through a square grid. Go drives the batch. For each line it turns the letter chain into
 * pipe-tile codes, keeps one to four blanks and fills the other empty cells with 'B', then calls
 * RandomMove until no move passes its rules, marks untouched middle tiles as fixed and saves the
 * level. Each move is stored as 'item:blank,' in SliderLevelSolution, alongside the visited boards
 * and the highest difference from the unscrambled board, and these shared fields steer the next
 * move. On the scene side, CreateLevel and UseLineHint place prefabs on a grid centred on the
 * origin, while ManualMove and the AutoSolving coroutine slide the matching scene objects one unit
 * at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System;
using System.IO;
using Random=UnityEngine.Random;

/// <summary>
/// State for one level at a time lives in fields rather than parameters, so the helper methods read
/// and write the same board; Go resets these fields at the start of each raw line.
/// </summary>
public class AutoTransferRawToLevel : MonoBehaviour {
    /// <summary>
    /// Characters of the current raw line, one per cell in row-major order; letters from 'A' upward
    /// mark the path cells in order.
    /// </summary>
    public char[] RawData;
    /// <summary>
    /// Side length of the square grid, taken as the truncated square root of the raw line length,
    /// so a 36-character line gives 6.
    /// </summary>
    public int Dimension;
    /// <summary>
    /// For each cell, slot 0 holds the direction toward the previous path cell and slot 1 the
    /// direction toward the next one; each slot is 'U', 'D', 'L', 'R', or '#' when there is no such
    /// neighbour.
    /// </summary>
    public char[,] Position;
    public Text textMoveCount;
	/// <summary>
	/// Number of scramble moves applied to the current level; it is written into the saved header.
	/// </summary>
	public int moveCount=0;
    /// <summary>
    /// Scene prefabs, one per tile code, which CreateLevel picks by the matching LevelData
    /// character; lowercase h to z are the fixed forms of H to Z.
    /// </summary>
    public GameObject Component_u;
    public GameObject Component_d;
    public GameObject Component_l;
    public GameObject Component_r;
    public GameObject Component_U;
    public GameObject Component_D;
    public GameObject Component_L;
    public GameObject Component_R;
    public GameObject Component_B;
    public GameObject Component_h;
    public GameObject Component_v;
    public GameObject Component_w;
    public GameObject Component_x;
    public GameObject Component_y;
    public GameObject Component_z;
    public GameObject Component_H;
    public GameObject Component_V;
    public GameObject Component_W;
    public GameObject Component_X;
    public GameObject Component_Y;
    public GameObject Component_Z;
	/// <summary>
	/// Scramble history as 'item:blank,' pairs with a trailing comma, for example '14:8,15:14,';
	/// replayed from last to first, it restores the answer board.
	/// </summary>
	public string SliderLevelSolution;
    private GameObject HitObject;
    /// <summary>
    /// Highest count of cells differing from OriginalLevelData reached so far; a candidate move
    /// must not bring the count below it.
    /// </summary>
    public int differenceWithOriginal = 0;
    /// <summary>
    /// Blank cell filled by the most recent move, or -1 before any move.
    /// </summary>
    public int previousBlankPosition = -1;
    public string previousMove;
    /// <summary>
    /// Every board reached in the current scramble, starting with the unscrambled one; a move that
    /// would recreate any of them is refused.
    /// </summary>
    private List<String> previousPositionAll;
    /// <summary>
    /// Applied moves as 'item:blank' without the comma; they are looked up in reversed order to
    /// refuse undoing an earlier move.
    /// </summary>
    private List<String> previousMoves;
    public string CurrentAutoSolvingData;
    /// <summary>
    /// SliderLevelSolution split into its 'item:blank' entries; both AutoSolving and NoMoveRecord
    /// fill it.
    /// </summary>
    public string[] AutoSolvingData;
    /// <summary>
    /// Empty cells beside at least one middle pipe tile (H, V, W, X, Y or Z); Go rebuilds it for
    /// each line and checkNextSlideItem2 reads it.
    /// </summary>
    private List<int> blankPositionNextSlideItem;
    private int blankNumbers;
    /// <summary>
    /// Next level number for each path length from 4 to 15, used by WriteLevelData; Go resets them
    /// all to 1 for each raw line.
    /// </summary>
    public int LevelCountLevel4 = 1;
    public int LevelCountLevel5 = 1;
    public int LevelCountLevel6 = 1;
    public int LevelCountLevel7 = 1;
    public int LevelCountLevel8 = 1;
    public int LevelCountLevel9 = 1;
    public int LevelCountLevel10 = 1;
    public int LevelCountLevel11 = 1;
    public int LevelCountLevel12 = 1;
    public int LevelCountLevel13 = 1;
    public int LevelCountLevel14 = 1;
    public int LevelCountLevel15 = 1;
    public Text message;
    /// <summary>
    /// Hint prefabs paired one to one with the Component prefabs; UseLineHint places them from
    /// AnswerData.
    /// </summary>
    public GameObject Hint_u;
    public GameObject Hint_d;
    public GameObject Hint_l;
    public GameObject Hint_r;
    public GameObject Hint_U;
    public GameObject Hint_D;
    public GameObject Hint_L;
    public GameObject Hint_R;
    public GameObject Hint_B;
    public GameObject Hint_h;
    public GameObject Hint_v;
    public GameObject Hint_w;
    public GameObject Hint_x;
    public GameObject Hint_y;
    public GameObject Hint_z;
    public GameObject Hint_H;
    public GameObject Hint_V;
    public GameObject Hint_W;
    public GameObject Hint_X;
    public GameObject Hint_Y;
    public GameObject Hint_Z;
    public Text textManualSelectBlank;
    public Text textManualSelectItem;
    /// <summary>
    /// Cell indices chosen for a manual move, where -1 means nothing chosen; ManualMove acts only
    /// when both are set.
    /// </summary>
    public int ManualSelectBlank = -1;
    public int ManualSelectItem = -1;
    /// <summary>
    /// Background prefab that CreateLevel places under every cell.
    /// </summary>
    public GameObject Square;
    /// <summary>
    /// Running cell counter used in object names; it advances for every cell, including cells that
    /// get no tile.
    /// </summary>
    public int SquareCount = 0;
    public Sprite OriginalSquare;
    /// <summary>
    /// Keeps Go calling RandomMove; RandomMove clears it once no move passes its rules.
    /// </summary>
    private bool RunRanDomMove = true;
    public string CurrentAnswerData;
    public float minSwipeDistY = 50f;
    public float minSwipeDistX = 50f;
    private float minBoundaryX;
    private float maxBoundaryX;
    private float minBoundaryY;
    private float maxBoundaryY;
    private Vector2 startPos;
    public Text Log1;
    public Text Log2;
    private Vector3 mousePos;
    /// <summary>
    /// Solved board taken before the blanks are chosen and before fillers are added, so its empty
    /// cells stay '#'.
    /// </summary>
    public char[] AnswerData;
    public string[] currentAnswerdatabyline;
    /// <summary>
    /// Solved board taken after the blanks are chosen and the other empty cells become 'B';
    /// differences and fixed tiles are measured against it.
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
    /// World position of the centre of cell (row 0, column 0); CreateLevel and UseLineHint set it,
    /// and the raycasts use it to map a cell index back to a position.
    /// </summary>
    public float StartPositionX = 0f;
    public float StartPositionY = 0f;
    private Camera cam;
    private Light lit;
    public Vector3 camPosition = new Vector3(0.0f, 0.0f, -10);
    public Sprite Check;
    public Sprite Star;
    /// <summary>
    /// Number given to the next saved level in the current resource file; Go resets it to 1 per
    /// file and advances it only when a level is saved.
    /// </summary>
    public int LevelCount = 1;
    /// <summary>
    /// Working board, one char per cell: lowercase u/d/l/r mark the path start, uppercase U/D/L/R
    /// the path end, H to Z middle tiles, 'B' a filler and '#' a blank; after
    /// ChangeSomeObjectsToFixed, lowercase h to z mark fixed tiles.
    /// </summary>
    public char[] LevelData;

    private void ResetData() {
    }

    /// <summary>
    /// Appends one six-line record to Levels_6x6_S{sNum}.txt, creating the file when absent: a
    /// header with move count, path length and fixed count, then the scrambled board, the answer
    /// board, the move list, the raw line and a blank separator.
    /// </summary>
    public void SaveLevelData(int levelLength, int fixedItem, int sNum) {
        using (FileStream fileStream = new FileStream(Application.persistentDataPath + "/Levels_6x6_S" + sNum + ".txt", FileMode.Append, FileAccess.Write))
        {
          using (StreamWriter streamWriter = new StreamWriter(fileStream))
          {
            streamWriter.WriteLine("Level " + LevelCount + " (Move:" + this.moveCount + ",Length:" + levelLength + ",Fixed:" + fixedItem + ")");
            // WriteLine with a char array writes the characters themselves, so each board becomes
            // one row-major line.
            streamWriter.WriteLine(this.LevelData);
            streamWriter.WriteLine(this.AnswerData);
            streamWriter.WriteLine(this.SliderLevelSolution);
            streamWriter.WriteLine(this.CurrentLevelData);
            streamWriter.WriteLine(string.Empty);
          }
        }
    }

    /// <summary>
    /// Batch generator: for each line of each of the 36 text resources RawLevels_6x6_S0 to
    /// RawLevels_6x6_S35, it builds, scrambles and, when the fixed-tile limit allows, saves one
    /// level.
    /// </summary>
    public void Go() {
      for (int sNum = 0; sNum < 36; ++sNum) {
        TextAsset textAsset = Resources.Load("RawLevels_6x6_S" + sNum) as TextAsset;
        // Lines are split on '\n' only; each line is one square level in row-major order.
        this.leveldatabyline = textAsset.text.Split('\n');
        // Numbering restarts for every resource, matching the separate output file per sNum.
        this.LevelCount = 1;
        for (int index1 = 0; index1 < this.leveldatabyline.Length; ++index1) {
          this.CurrentLevelData = this.leveldatabyline[index1];
          // Everything the previous line left behind is reset here, because the helper methods
          // read these fields directly.
          this.moveCount = 0;
          this.RunRanDomMove = true;
          this.SliderLevelSolution = string.Empty;
          this.ManualSelectBlank = -1;
          this.ManualSelectItem = -1;
          this.differenceWithOriginal = 0;
          this.LevelCountLevel4 = 1;
          this.LevelCountLevel5 = 1;
          this.LevelCountLevel6 = 1;
          this.LevelCountLevel7 = 1;
          this.LevelCountLevel8 = 1;
          this.LevelCountLevel9 = 1;
          this.LevelCountLevel10 = 1;
          this.LevelCountLevel11 = 1;
          this.LevelCountLevel12 = 1;
          this.LevelCountLevel13 = 1;
          this.LevelCountLevel14 = 1;
          this.LevelCountLevel15 = 1;
          this.previousBlankPosition = -1;
          this.previousPositionAll = new List<string>();
          this.previousMoves = new List<string>();
          // A 36-character line gives Dimension 6.
          this.Dimension = (int) Mathf.Sqrt(this.CurrentLevelData.Length);
          this.RawData = this.CurrentLevelData.ToCharArray();
          int tempPosition1 = -1;
          int tempPosition2 = -1;
          // Both slots start as '#' so that cells without links can be told apart below.
          this.Position = new char[this.CurrentLevelData.Length, 2];
          for (int index2 = 0; index2 < this.CurrentLevelData.Length; ++index2) {
            this.Position[index2, 0] = '#';
            this.Position[index2, 1] = '#';
          }
          // Set once any cell matches and never cleared, so the letter loop stops early only when
          // no cell holds 'A'; otherwise it runs through every letter up to code 65 + Length - 2.
          bool letterFound = false;
          // tempPosition1 and tempPosition2 carry over from one letter to the next, so each cell
          // found is linked with the cell found just before it.
          for (int index2 = 65; index2 < 65 + this.CurrentLevelData.Length - 1; ++index2) {
            for (int index3 = 0; index3 < this.RawData.Length; ++index3) {
              // The char is compared with an int letter code, so index2 = 65 matches 'A', 66
              // matches 'B', and so on.
              if (this.RawData[index3] == index2) {
                tempPosition1 = tempPosition2;
                tempPosition2 = index3;
                // A pair is linked only when the positions differ by 1 or by Dimension; any other
                // gap leaves both cells' slots unchanged.
                if (tempPosition1 != -1 && tempPosition2 != -1) {
                  // On a 6x6 grid, 'A' at 0 and 'B' at 1 give Position[0,1]='R' and
                  // Position[1,0]='L'; 'C' at 7 then gives Position[1,1]='D' and
                  // Position[7,0]='U'.
                  if (tempPosition2 - tempPosition1 == 1) {
                    this.Position[tempPosition1, 1] = 'R';
                    this.Position[tempPosition2, 0] = 'L';
                  }
                  else if (tempPosition2 - tempPosition1 == -1) {
                    this.Position[tempPosition1, 1] = 'L';
                    this.Position[tempPosition2, 0] = 'R';
                  }
                  else if (tempPosition2 - tempPosition1 == this.Dimension) {
                    this.Position[tempPosition1, 1] = 'D';
                    this.Position[tempPosition2, 0] = 'U';
                  }
                  else if (tempPosition2 - tempPosition1 == -this.Dimension) {
                    this.Position[tempPosition1, 1] = 'U';
                    this.Position[tempPosition2, 0] = 'D';
                  }
                }
                letterFound = true;
              }
            }
            if (!letterFound)
              break;
          }
          // Each cell's pair of link directions becomes one tile code, and for middle tiles the
          // order within the pair does not matter. Continuing the example, cell 0 ('#','R')
          // becomes 'r', cell 1 ('L','D') becomes 'X' and cell 7 ('U','#') becomes 'U'.
          this.LevelData = new char[this.CurrentLevelData.Length];
          // Counts cells that receive a tile code, which is the path length later passed to
          // SaveLevelData.
          int tempWire1 = 0;
          for (int index2 = 0; index2 < this.CurrentLevelData.Length; ++index2) {
            // A cell with only an outgoing link is the path start; its lowercase letter names the
            // side its successor lies on.
            if (this.Position[index2, 0] == '#' && this.Position[index2, 1] == 'U') {
              this.LevelData[index2] = 'u';
              ++tempWire1;
            }
            else if (this.Position[index2, 0] == '#' && this.Position[index2, 1] == 'D') {
              this.LevelData[index2] = 'd';
              ++tempWire1;
            }
            else if (this.Position[index2, 0] == '#' && this.Position[index2, 1] == 'L') {
              this.LevelData[index2] = 'l';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == '#' && this.Position[index2, 1] == 'R') {
              this.LevelData[index2] = 'r';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'U' && this.Position[index2, 1] == '#') {
              this.LevelData[index2] = 'U';
              ++tempWire1;
            }
            else if (this.Position[index2, 0] == 'D' && this.Position[index2, 1] == '#') {
              this.LevelData[index2] = 'D';
              ++tempWire1;
            }
            else if (this.Position[index2, 0] == 'L' && this.Position[index2, 1] == '#') {
              this.LevelData[index2] = 'L';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'R' && this.Position[index2, 1] == '#') {
              this.LevelData[index2] = 'R';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'R' && this.Position[index2, 1] == 'L'
                         || this.Position[index2, 0] == 'L' && this.Position[index2, 1] == 'R') {
              this.LevelData[index2] = 'H';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'U' && this.Position[index2, 1] == 'D'
                         || this.Position[index2, 0] == 'D' && this.Position[index2, 1] == 'U') {
              this.LevelData[index2] = 'V';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'R' && this.Position[index2, 1] == 'D'
                         || this.Position[index2, 0] == 'D' && this.Position[index2, 1] == 'R') {
              this.LevelData[index2] = 'W';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'L' && this.Position[index2, 1] == 'D'
                         || this.Position[index2, 0] == 'D' && this.Position[index2, 1] == 'L') {
              this.LevelData[index2] = 'X';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'R' && this.Position[index2, 1] == 'U'
                         || this.Position[index2, 0] == 'U' && this.Position[index2, 1] == 'R') {
              this.LevelData[index2] = 'Y';
              ++tempWire1;
            }

            else if (this.Position[index2, 0] == 'L' && this.Position[index2, 1] == 'U'
                         || this.Position[index2, 0] == 'U' && this.Position[index2, 1] == 'L') {
              this.LevelData[index2] = 'Z';
              ++tempWire1;
            }
            else
              this.LevelData[index2] = '#';
          }
          // One blank for every three non-path cells, kept between 1 and 4. With 36 cells, 24 path
          // cells give 12 / 3 = 4, 30 give 2, and 35 give 0, which is raised to 1; this local
          // hides the field of the same name.
          int blankNumbers = (this.CurrentLevelData.Length - tempWire1) / 3;
          if (blankNumbers < 1)
            blankNumbers = 1;
          else if (blankNumbers > 4)
            blankNumbers = 4;
          // The answer is copied before any blank is chosen or any filler added.
          this.AnswerData = new char[this.CurrentLevelData.Length];
          for (int index2 = 0; index2 < this.AnswerData.Length; ++index2)
            this.AnswerData[index2] = this.LevelData[index2];
          // First-choice blanks are empty cells that touch a middle tile, so the first scramble
          // steps can slide real pipe pieces.
          this.blankPositionNextSlideItem = new List<int>();
          for (int index2 = 0; index2 < this.LevelData.Length; ++index2) {
            if (this.LevelData[index2] == '#' && this.checkNextSlideItem(index2))
              this.blankPositionNextSlideItem.Add(index2);
          }
          // Fallback blanks are empty cells next to a first-choice cell, used once the first list
          // runs out.
          List<int> blankPositionNextSlideItem2 = new List<int>();
          for (int index2 = 0; index2 < this.LevelData.Length; ++index2) {
            if (this.LevelData[index2] == '#' && this.checkNextSlideItem2(index2))
              blankPositionNextSlideItem2.Add(index2);
          }
          // A slot left at -1 found no candidate; it matches no cell, so fewer blanks remain.
          int[] selectedBlank = new int[blankNumbers];
          for (int index2 = 0; index2 < blankNumbers; ++index2)
            selectedBlank[index2] = -1;
          for (int index2 = 0; index2 < blankNumbers; ++index2) {
            // Before each new pick, the previous pick is removed from both lists, so no cell is
            // chosen twice.
            if (index2 > 0) {
              this.blankPositionNextSlideItem.Remove(selectedBlank[index2 - 1]);
              blankPositionNextSlideItem2.Remove(selectedBlank[index2 - 1]);
            }
            // When both lists are empty, the slot keeps -1.
            if (this.blankPositionNextSlideItem.Count > 0)
              selectedBlank[index2] = this.blankPositionNextSlideItem[Random.Range(0, this.blankPositionNextSlideItem.Count)];
            else if (blankPositionNextSlideItem2.Count > 0)
              selectedBlank[index2] = blankPositionNextSlideItem2[Random.Range(0, blankPositionNextSlideItem2.Count)];
          }
          for (int index2 = 0; index2 < this.LevelData.Length; ++index2) {
            if (this.LevelData[index2] == '#') {
              bool isSelectedBlank = false;
              for (int index3 = 0; index3 < blankNumbers; ++index3) {
                if (selectedBlank[index3] == index2)
                  isSelectedBlank = true;
              }
              // Every empty cell that was not picked becomes a 'B' filler, so only the picked
              // cells stay '#'.
              if (!isSelectedBlank)
                this.LevelData[index2] = 'B';
            }
          }
          // Snapshot of the unscrambled board with fillers, used as the reference for differences
          // and for fixed tiles.
          this.OriginalLevelData = new char[this.LevelData.Length];
          for (int index2 = 0; index2 < this.OriginalLevelData.Length; ++index2)
            this.OriginalLevelData[index2] = this.LevelData[index2];
          // The starting board counts as visited, so the scramble can never return to it.
          this.previousPositionAll.Add(new string(this.LevelData));
          // RandomMove refuses to revisit any board and the number of boards is finite, so this
          // loop ends when RandomMove clears RunRanDomMove.
          do {
            this.RandomMove();
          }
          while (this.RunRanDomMove);
          // Levels with 6 or more fixed middle tiles are dropped, without saving and without
          // advancing LevelCount.
          int fixedItem = this.ChangeSomeObjectsToFixed();
          if (fixedItem < 6)
          {
            this.SaveLevelData(tempWire1, fixedItem, sNum);
            ++this.LevelCount;
          }
        }
      }
      Debug.Log("Done!!");
    }

    /// <summary>
    /// Lowercases every middle tile that still matches OriginalLevelData and whose cell appears on
    /// neither side of any recorded move, marking it fixed, and returns how many were changed. The
    /// later 'HVWXYZ' test covers the 'BHVWXYZ' test, so 'B' fillers are never changed. It must run
    /// after the scramble, because NoMoveRecord reads SliderLevelSolution.
    /// </summary>
    public int ChangeSomeObjectsToFixed() {
        int sixfixed = 0;
        for (int index = 0; index < this.LevelData.Length; ++index) {
          if ("BHVWXYZ".Contains(this.LevelData[index].ToString()) && this.LevelData[index] == this.OriginalLevelData[index] && (this.NoMoveRecord(index) && "HVWXYZ".Contains(this.LevelData[index].ToString()))) {
            ++sixfixed;
            // Lowercasing maps H, V, W, X, Y and Z to the h to z codes that CreateLevel draws with
            // the fixed prefabs.
            this.LevelData[index] =char.ToLower(OriginalLevelData[index]);
          }
        }
        return sixfixed;
    }

    /// <summary>
    /// True when checkNumber is neither number of any 'item:blank' entry; with '14:8,15:14,', cells
    /// 8, 14 and 15 give false. The trailing comma is stripped before splitting, so at least one
    /// entry is needed, and the AutoSolvingData field is overwritten.
    /// </summary>
    private bool NoMoveRecord(int checkNumber) {
        this.AutoSolvingData = this.SliderLevelSolution.Substring(0, this.SliderLevelSolution.Length - 1).Split(',');
        for (int index = this.AutoSolvingData.Length - 1; index > -1; --index) {
            // These locals hide the fields of the same names, so the manual selection is left
            // untouched.
            int ManualSelectBlank = int.Parse(AutoSolvingData[index].Substring(0, AutoSolvingData[index].IndexOf(':')));
            int ManualSelectItem = int.Parse(AutoSolvingData[index].Substring(AutoSolvingData[index].IndexOf(':') + 1));
            if(checkNumber == ManualSelectBlank || checkNumber == ManualSelectItem)
              return false;
        }
        return true;
    }

    private void Start() {
    }

    /// <summary>
    /// Splits the move history into entries and starts the replay; it expects a non-empty history
    /// and a board built by CreateLevel, whose StartPosition values the replay reuses.
    /// </summary>
    public void AutoSolving() {
        this.AutoSolvingData = this.SliderLevelSolution.Substring(0, this.SliderLevelSolution.Length - 1).Split(',');
        this.StartCoroutine(this.StartAutoSolving());
    }

    /// <summary>
    /// Replays the history from last entry to first, which undoes the scramble one step per second
    /// after a 0.2 second wait; only scene objects move, and LevelData is not changed.
    /// </summary>
    private IEnumerator StartAutoSolving() {
        yield return new WaitForSeconds(0.2f);
        int index = this.AutoSolvingData.Length - 1;
        while (index > -1) {
            // In a stored entry, the first number is the cell the tile left, which is now the
            // blank, and the second is where the tile now sits.
            int ManualSelectBlank = int.Parse(this.AutoSolvingData[index].Substring(0, this.AutoSolvingData[index].IndexOf(':')));
            int ManualSelectItem = int.Parse(this.AutoSolvingData[index].Substring(this.AutoSolvingData[index].IndexOf(':') + 1));
            char moveDirection = 'L';
            // The tile's cell minus the blank's gives the direction: -1 means the tile is left of
            // the blank and moves right, and 6 means it is one row below and moves up. These
            // offsets assume a 6-wide grid, and any other offset keeps 'L'.
            switch (ManualSelectItem - ManualSelectBlank) {
                case -1:
                    moveDirection = 'R';
                    break;
                case 0:
                    moveDirection = 'L';
                    break;
                case 1:
                    moveDirection = 'L';
                    break;
                case 6:
                    moveDirection = 'U';
                    break;
                case -6:
                    moveDirection = 'D';
                    break;
            }
            // The ray starts at the world centre of the tile's cell, placed as in CreateLevel:
            // cell 8 on a 6x6 grid is column 2, row 1, giving (-0.5, 1.5).
            RaycastHit2D hitObj = Physics2D.Raycast(new Vector2((ManualSelectItem % this.Dimension) + this.StartPositionX, this.StartPositionY - (ManualSelectItem / this.Dimension)), new Vector2((ManualSelectItem % this.Dimension) + this.StartPositionX + 0.1f, this.StartPositionY - (ManualSelectItem / this.Dimension)));
            // When no collider is found, nothing moves and the replay goes on to the next entry.
            if (hitObj.collider != null) {
                switch (moveDirection)
                {
                  case 'D':
                    // The object is looked up again by name, relying on the distinct names
                    // CreateLevel assigns; the one-unit shift matches the cell spacing.
                    GameObject.Find(hitObj.collider.name).transform.position += new Vector3(0.0f, -1f, 0.0f);
                    break;
                  case 'L':
                    GameObject.Find(hitObj.collider.name).transform.position += new Vector3(-1f, 0.0f, 0.0f);
                    break;
                  case 'R':
                    GameObject.Find(hitObj.collider.name).transform.position += new Vector3(1f, 0.0f, 0.0f);
                    break;
                  case 'U':
                    GameObject.Find(hitObj.collider.name).transform.position += new Vector3(0.0f, 1f, 0.0f);
                    break;
                }
            }
            yield return new WaitForSeconds(1f);
            --index;
        }
    }

    /// <summary>
    /// Simulates sliding the tile at checkselectMoveNumber into the blank at
    /// checkselectRandomNumber on a copy, then counts cells that differ from OriginalLevelData;
    /// LevelData is not changed. It returns -1 when the tile index is off the board, which fails
    /// every '&gt;= differenceWithOriginal' test. Example: original cell 7 '#' and cell 8 'H';
    /// sliding 8 into 7 leaves 'H' and '#', a count of 2.
    /// </summary>
    public int CheckDifferenceThanOriginal(int checkselectRandomNumber, int checkselectMoveNumber) {
        if (checkselectMoveNumber < 0 || checkselectMoveNumber > this.CurrentLevelData.Length - 1)
            return -1;
        char[] tempLevelData = new char[this.CurrentLevelData.Length];
        for (int index = 0; index < this.CurrentLevelData.Length; ++index)
            tempLevelData[index] = this.LevelData[index];
        // The tile is copied first and its old cell cleared second; the reverse order would leave
        // both cells blank.
        tempLevelData[checkselectRandomNumber] = tempLevelData[checkselectMoveNumber];
        tempLevelData[checkselectMoveNumber] = '#';
        int tempDifference = 0;
        for (int index = 0; index < this.CurrentLevelData.Length; ++index) {
            if (tempLevelData[index] != this.OriginalLevelData[index])
                ++tempDifference;
        }
        return tempDifference;
    }

    /// <summary>
    /// True when the board after this simulated move was already reached in the current scramble;
    /// the lookup searches every stored board string in turn.
    /// </summary>
    public bool CheckIfInpreviousPositionAll(int checkselectRandomNumber, int checkselectMoveNumber) {
        char[] tempLevelData = new char[this.CurrentLevelData.Length];
        for (int index = 0; index < this.CurrentLevelData.Length; ++index)
            tempLevelData[index] = this.LevelData[index];
        tempLevelData[checkselectRandomNumber] = tempLevelData[checkselectMoveNumber];
        tempLevelData[checkselectMoveNumber] = '#';
        return this.previousPositionAll.Contains(new string(tempLevelData));
    }

    /// <summary>
    /// Looks for 'blank:item', the reverse of the stored 'item:blank', so it is true when this move
    /// would send a tile straight back along a path some earlier move took. After tile 14 moved
    /// into blank 8 (stored as '14:8'), blank 14 with item 8 matches and is refused.
    /// </summary>
    public bool CheckIfInpreviousMoves(int checkselectRandomNumber, int checkselectMoveNumber)
    {
      for (int index = 0; index < this.previousMoves.Count; ++index)
      {
        if (this.previousMoves[index] == checkselectRandomNumber.ToString() + ":" + checkselectMoveNumber.ToString())
          return true;
      }
      return false;
    }

    /// <summary>
    /// Places a hint prefab over every tile in AnswerData on the same centred grid as CreateLevel;
    /// '#', 'b' and 'B' cells get none. Objects are named 'Hint{n}_{row}_{col}', with n the
    /// row-major cell index.
    /// </summary>
    public void UseLineHint() {
        // Splits the flat answer into Dimension strings, one per row, of Dimension characters
        // each.
        this.currentAnswerdatabyline = new string[this.Dimension];
        for (int index1 = 0; index1 < this.Dimension; ++index1) {
            string line = string.Empty;
            for (int index2 = index1 * this.Dimension; index2 < (index1 + 1) * this.Dimension; ++index2) {
                line += this.AnswerData[index2];
            }
            this.currentAnswerdatabyline[index1] = line;
        }

        // Centres the grid on the origin at one world unit per cell: for Dimension 6,
        // StartPositionX = -2.5 and StartPositionY = 2.5, so cell centres span -2.5 to 2.5 on both
        // axes, which the boundary fields record.
        this.StartPositionX = -(this.Dimension / 2f) + 0.5f;
        this.StartPositionY = this.Dimension / 2f - 0.5f;
        this.minBoundaryX = -(this.Dimension / 2f) + 0.5f;
        this.maxBoundaryX = -(this.Dimension / 2f) + 0.5f + (this.Dimension - 1);
        this.maxBoundaryY = this.Dimension / 2f - 0.5f;
        this.minBoundaryY = this.Dimension / 2f - 0.5f - (this.Dimension - 1);
        this.SquareCount = 0;
        for (int index1 = 0; index1 < this.currentAnswerdatabyline.Length; ++index1) {
            for (int index2 = 0; index2 < this.currentAnswerdatabyline[index1].Length; ++index2) {
                // Rows run down the screen: the row index is subtracted from the Y start and the
                // column index added to the X start.
                Vector3 position = new Vector3(this.StartPositionX + index2, this.StartPositionY - index1, -3f);
                switch (this.currentAnswerdatabyline[index1].Substring(index2, 1)) {
                    case "#":
                        break;
                    case "b":
                        break;
                    case "B":
                        break;
                    case "u":
                        GameObject hint_u = Instantiate(this.Hint_u, position, this.transform.rotation);
                        hint_u.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "d":
                        GameObject hint_d = Instantiate(this.Hint_d, position, this.transform.rotation);
                        hint_d.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "l":
                        GameObject hint_l = Instantiate(this.Hint_l, position, this.transform.rotation);
                        hint_l.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "r":
                        GameObject hint_r = Instantiate(this.Hint_r, position, this.transform.rotation);
                        hint_r.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "U":
                        GameObject hint_U = Instantiate(this.Hint_U, position, this.transform.rotation);
                        hint_U.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "D":
                        GameObject hint_D = Instantiate(this.Hint_D, position, this.transform.rotation);
                        hint_D.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "L":
                        GameObject hint_L = Instantiate(this.Hint_L, position, this.transform.rotation);
                        hint_L.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "R":
                        GameObject hint_R = Instantiate(this.Hint_R, position, this.transform.rotation);
                        hint_R.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "h":
                        GameObject hint_h = Instantiate(this.Hint_h, position, this.transform.rotation);
                        hint_h.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "v":
                        GameObject hint_v = Instantiate(this.Hint_v, position, this.transform.rotation);
                        hint_v.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "w":
                        GameObject hint_w = Instantiate(this.Hint_w, position, this.transform.rotation);
                        hint_w.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "x":
                        GameObject hint_x = Instantiate(this.Hint_x, position, this.transform.rotation);
                        hint_x.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "y":
                        GameObject hint_y = Instantiate(this.Hint_y, position, this.transform.rotation);
                        hint_y.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "z":
                        GameObject hint_z = Instantiate(this.Hint_z, position, this.transform.rotation);
                        hint_z.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "H":
                        GameObject hint_H = Instantiate(this.Hint_H, position, this.transform.rotation);
                        hint_H.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "V":
                        GameObject hint_V = Instantiate(this.Hint_V, position, this.transform.rotation);
                        hint_V.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "W":
                        GameObject hint_W = Instantiate(this.Hint_W, position, this.transform.rotation);
                        hint_W.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "X":
                        GameObject hint_X = Instantiate(this.Hint_X, position, this.transform.rotation);
                        hint_X.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "Y":
                        GameObject hint_Y = Instantiate(this.Hint_Y, position, this.transform.rotation);
                        hint_Y.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                    case "Z":
                        GameObject hint_Z = Instantiate(this.Hint_Z, position, this.transform.rotation);
                        hint_Z.name = "Hint" + this.SquareCount + "_" + index1 + "_" + index2;
                        break;
                }
                // Advances for every cell, skipped or not, so n in each name equals row *
                // Dimension + column.
                this.SquareCount = this.SquareCount + 1;
            }
        }
    }

    /// <summary>
    /// Applies one scramble step, or clears RunRanDomMove when none qualifies. It picks a blank at
    /// random, preferring blanks beside a middle tile, then collects neighbouring tiles that may
    /// slide into it: middle tiles first, and 'B' fillers only when no middle tile qualifies. Path
    /// ends (u/d/l/r and U/D/L/R) are never moved.
    /// </summary>
    public void RandomMove() {
        List<int> canMoveItem = new List<int>();
        for (int index = 0; index < this.LevelData.Length; ++index) {
            if (this.LevelData[index] == '#' && this.checkNextSlideItem(index))
                canMoveItem.Add(index);
        }
        List<int> canMoveBlank = new List<int>();
        for (int index = 0; index < this.LevelData.Length; ++index) {
            if (this.LevelData[index] == '#')
                canMoveBlank.Add(index);
        }
        // Blank chosen for this step; it stays -1 only when no cell is '#'.
        int selectRandomNumber = -1;
        if (canMoveItem.Count > 0)
            selectRandomNumber = canMoveItem[Random.Range(0, canMoveItem.Count)];
        else if (canMoveBlank.Count > 0)
            selectRandomNumber = canMoveBlank[Random.Range(0, canMoveBlank.Count)];
        List<int> canMove = new List<int>();
        // A neighbour qualifies when it is orthogonally adjacent and on the board, is a middle
        // tile, would not undo an earlier move, would not recreate a visited board, and keeps the
        // difference at or above the best so far. The && chain stops at the first failed test, so
        // LevelData is indexed only after checkConnected has confirmed the neighbour is on the
        // board.
        if (this.checkConnected(selectRandomNumber, selectRandomNumber + 1) && "HVWXYZ".Contains(this.LevelData[selectRandomNumber + 1].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + 1) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + 1)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + 1) >= this.differenceWithOriginal)
            canMove.Add(selectRandomNumber + 1);
        if (this.checkConnected(selectRandomNumber, selectRandomNumber - 1) && "HVWXYZ".Contains(this.LevelData[selectRandomNumber - 1].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - 1) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - 1)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - 1) >= this.differenceWithOriginal)
            canMove.Add(selectRandomNumber - 1);
        if (this.checkConnected(selectRandomNumber, selectRandomNumber + this.Dimension) && "HVWXYZ".Contains(this.LevelData[selectRandomNumber + this.Dimension].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + this.Dimension) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + this.Dimension)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + this.Dimension) >= this.differenceWithOriginal)
            canMove.Add(selectRandomNumber + this.Dimension);
        if (this.checkConnected(selectRandomNumber, selectRandomNumber - this.Dimension) && "HVWXYZ".Contains(this.LevelData[selectRandomNumber - this.Dimension].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - this.Dimension) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - this.Dimension)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - this.Dimension) >= this.differenceWithOriginal)
            canMove.Add(selectRandomNumber - this.Dimension);
        List<int> canMove2 = new List<int>();
        // The same tests are applied to 'B' filler neighbours, which are used only as a fallback.
        if (this.checkConnected(selectRandomNumber, selectRandomNumber + 1) && "B".Contains(this.LevelData[selectRandomNumber + 1].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + 1) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + 1)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + 1) >= this.differenceWithOriginal)
            canMove2.Add(selectRandomNumber + 1);
        if (this.checkConnected(selectRandomNumber, selectRandomNumber - 1) && "B".Contains(this.LevelData[selectRandomNumber - 1].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - 1) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - 1)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - 1) >= this.differenceWithOriginal)
            canMove2.Add(selectRandomNumber - 1);
        if (this.checkConnected(selectRandomNumber, selectRandomNumber + this.Dimension) && "B".Contains(this.LevelData[selectRandomNumber + this.Dimension].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber + this.Dimension) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber + this.Dimension)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber + this.Dimension) >= this.differenceWithOriginal)
            canMove2.Add(selectRandomNumber + this.Dimension);
        if (this.checkConnected(selectRandomNumber, selectRandomNumber - this.Dimension) && "B".Contains(this.LevelData[selectRandomNumber - this.Dimension].ToString()) && (!this.CheckIfInpreviousMoves(selectRandomNumber, selectRandomNumber - this.Dimension) && !this.CheckIfInpreviousPositionAll(selectRandomNumber, selectRandomNumber - this.Dimension)) && this.CheckDifferenceThanOriginal(selectRandomNumber, selectRandomNumber - this.Dimension) >= this.differenceWithOriginal)
            canMove2.Add(selectRandomNumber - this.Dimension);
        // Slides a middle tile whenever one qualifies, and a filler otherwise; -1 means neither
        // qualified.
        int selectMoveNumber = -1;
        if (canMove.Count > 0)
            selectMoveNumber = canMove[Random.Range(0, canMove.Count)];
        else if (canMove2.Count > 0)
            selectMoveNumber = canMove2[Random.Range(0, canMove2.Count)];
        if (selectMoveNumber != -1) {
            this.previousBlankPosition = selectRandomNumber;
            char moveDirection = 'L';
            // Measured before LevelData changes, since the helper simulates the move on the
            // current board.
            int tempDifference = this.CheckDifferenceThanOriginal(selectRandomNumber, selectMoveNumber);
            this.LevelData[selectRandomNumber] = this.LevelData[selectMoveNumber];
            this.LevelData[selectMoveNumber] = '#';
            // Records the new board, the 'item:blank,' entry and the reversal key; all three feed
            // the rules of later steps, and the entry also goes into the saved level.
            this.previousPositionAll.Add(new string(this.LevelData));
            this.SliderLevelSolution += selectMoveNumber + ":" + selectRandomNumber + ",";
            this.previousMoves.Add(selectMoveNumber + ":" + selectRandomNumber);
            // Every accepted move keeps the difference at or above this value, so it never drops
            // during one scramble.
            if (tempDifference > this.differenceWithOriginal)
                this.differenceWithOriginal = tempDifference;
            switch (selectMoveNumber - selectRandomNumber) {
                case -1:
                    moveDirection = 'R';
                    break;
                case 1:
                    moveDirection = 'L';
                    break;
                case 5:
                    moveDirection = 'U';
                    break;
                case -5:
                    moveDirection = 'D';
                    break;
            }

            this.moveCount++;
            // Go calls this on every step, so textMoveCount must be assigned in the scene.
            this.textMoveCount.text = "Move: " + this.moveCount;
        }
        else
            this.RunRanDomMove = false;
    }

    /// <summary>
    /// Applies a hand-picked move: the tile at ManualSelectItem slides into ManualSelectBlank under
    /// the visited-board, reversal and difference rules RandomMove uses, and the matching scene
    /// object is shifted one unit. Accepted or not, both selections are cleared afterwards, so both
    /// cells must be picked again.
    /// </summary>
    public void ManualMove() {
      // With either selection unset, nothing happens, and the labels are left as they are.
      if (this.ManualSelectBlank == -1 || this.ManualSelectItem == -1)
        return;
      if (!this.CheckIfInpreviousPositionAll(this.ManualSelectBlank, this.ManualSelectItem) && !this.CheckIfInpreviousMoves(this.ManualSelectBlank, this.ManualSelectItem) && this.CheckDifferenceThanOriginal(this.ManualSelectBlank, this.ManualSelectItem) >= this.differenceWithOriginal) {
        char moveDirection = 'L';
        int tempDifference = this.CheckDifferenceThanOriginal(this.ManualSelectBlank, this.ManualSelectItem);
        this.LevelData[this.ManualSelectBlank] = this.LevelData[this.ManualSelectItem];
        this.LevelData[this.ManualSelectItem] = '#';
        this.previousPositionAll.Add(new string(this.LevelData));
        // Stored in the same 'item:blank,' form as RandomMove, so AutoSolving can replay manual
        // and random moves alike.
        this.SliderLevelSolution += this.ManualSelectItem + ":" + this.ManualSelectBlank + ",";
        this.previousMoves.Add(this.ManualSelectItem + ":" + this.ManualSelectBlank);
        if (tempDifference > this.differenceWithOriginal)
          this.differenceWithOriginal = tempDifference;
        // The direction comes from the tile's cell minus the blank's: 1 means the tile is to the
        // right and moves left, and 6 means it is one row below and moves up.
        switch (this.ManualSelectItem - this.ManualSelectBlank) {
          case -1:
            moveDirection = 'R';
            break;
          case 1:
            moveDirection = 'L';
            break;
          case 6:
            moveDirection = 'U';
            break;
          case -6:
            moveDirection = 'D';
            break;
        }

        // The ray starts at the tile's cell centre, computed from the StartPosition values set by
        // CreateLevel.
        RaycastHit2D raycastHit2D = Physics2D.Raycast(
          new Vector2((this.ManualSelectItem % this.Dimension) + this.StartPositionX, this.StartPositionY - (this.ManualSelectItem / this.Dimension)),
          new Vector2((this.ManualSelectItem % this.Dimension) + this.StartPositionX + 0.1f, StartPositionY - (this.ManualSelectItem / this.Dimension)));
        if (raycastHit2D.collider != null) {
          switch (moveDirection) {
            case 'D':
              GameObject.Find(raycastHit2D.collider.name).transform.position += new Vector3(0.0f, -1f, 0.0f);
              break;
            case 'L':
              GameObject.Find(raycastHit2D.collider.name).transform.position += new Vector3(-1f, 0.0f, 0.0f);
              break;
            case 'R':
              GameObject.Find(raycastHit2D.collider.name).transform.position += new Vector3(1f, 0.0f, 0.0f);
              break;
            case 'U':
              GameObject.Find(raycastHit2D.collider.name).transform.position += new Vector3(0.0f, 1f, 0.0f);
              break;
          }
        }

        this.moveCount++;
        this.textMoveCount.text = "Move: " + this.moveCount;
        this.previousBlankPosition = this.ManualSelectBlank;
      }
      // Clearing happens after both accepted and rejected moves, and the labels are refreshed to
      // show -1.
      this.ManualSelectBlank = -1;
      this.ManualSelectItem = -1;
      this.textManualSelectBlank.text = this.ManualSelectBlank.ToString();
      this.textManualSelectItem.text = this.ManualSelectItem.ToString();
    }

    /// <summary>
    /// True when V2 is on the board and orthogonally adjacent to V1, judged by row (index /
    /// Dimension) and column (index % Dimension). On 6x6, cells 5 and 6 differ by 1 but sit in rows
    /// 0 and 1 with columns 5 and 0, so they are not adjacent; cells 2 and 8 share column 2 in
    /// neighbouring rows and are. Only V2 is range-checked.
    /// </summary>
    public bool checkConnected(int V1, int V2) {
      if (V2 > this.CurrentLevelData.Length - 1 || V2 < 0)
        return false;
      // Same row: adjacent only when the indices differ by exactly 1.
      if (V1 / this.Dimension == V2 / this.Dimension) {
        if (V1 - V2 == 1 || V1 - V2 == -1)
          return true;
      }
      else if (V1 / this.Dimension - V2 / this.Dimension == 1 || V1 / this.Dimension - V2 / this.Dimension == -1) {
        if (V1 % this.Dimension == V2 % this.Dimension)
          return true;
      }
      return false;
    }

    /// <summary>
    /// True when any orthogonal neighbour of position holds a middle tile; each LevelData read
    /// comes after its checkConnected test, so cells on the edge never index outside the board.
    /// </summary>
    public bool checkNextSlideItem(int position) {
        return this.checkConnected(position, position + 1) && "HVWXYZ".Contains(this.LevelData[position + 1].ToString())
               || (this.checkConnected(position, position - 1) && "HVWXYZ".Contains(this.LevelData[position - 1].ToString())
                   || (this.checkConnected(position, position + this.Dimension) && "HVWXYZ".Contains(this.LevelData[position + this.Dimension].ToString())
                       || this.checkConnected(position, position - this.Dimension) && "HVWXYZ".Contains(this.LevelData[position - this.Dimension].ToString())));
    }

    /// <summary>
    /// True when any orthogonal neighbour is listed in blankPositionNextSlideItem, so that list
    /// must be filled first, as Go does.
    /// </summary>
    public bool checkNextSlideItem2(int position) {
        return this.checkConnected(position, position + 1) && this.blankPositionNextSlideItem.Contains(position + 1)
               || (this.checkConnected(position, position - 1) && this.blankPositionNextSlideItem.Contains(position - 1)
                   || (this.checkConnected(position, position + this.Dimension) && this.blankPositionNextSlideItem.Contains(position + this.Dimension)
                       || this.checkConnected(position, position - this.Dimension) && this.blankPositionNextSlideItem.Contains(position - this.Dimension)));
    }

    /// <summary>
    /// Appends 'Level N', the board and a blank line to PipeLevel{LevelLength}.txt under the
    /// persistent data path, taking N from the counter for that length. Lengths outside 4 to 15 are
    /// written as level 0 and advance no counter.
    /// </summary>
    public void WriteLevelData(char[] leveldata, char[] solutiondata, int LevelLength) {
        int LevelNumber = 0;
        switch (LevelLength)
        {
          case 4:
            LevelNumber = this.LevelCountLevel4;
            break;
          case 5:
            LevelNumber = this.LevelCountLevel5;
            break;
          case 6:
            LevelNumber = this.LevelCountLevel6;
            break;
          case 7:
            LevelNumber = this.LevelCountLevel7;
            break;
          case 8:
            LevelNumber = this.LevelCountLevel8;
            break;
          case 9:
            LevelNumber = this.LevelCountLevel9;
            break;
          case 10:
            LevelNumber = this.LevelCountLevel10;
            break;
          case 11:
            LevelNumber = this.LevelCountLevel11;
            break;
          case 12:
            LevelNumber = this.LevelCountLevel12;
            break;
          case 13:
            LevelNumber = this.LevelCountLevel13;
            break;
          case 14:
            LevelNumber = this.LevelCountLevel14;
            break;
          case 15:
            LevelNumber = this.LevelCountLevel15;
            break;
        }
        // FileMode.Append creates the file when absent and otherwise adds to its end.
        using (FileStream fileStream = new FileStream(Application.persistentDataPath + "/PipeLevel" + LevelLength + ".txt", FileMode.Append, FileAccess.Write))
        {
          using (StreamWriter streamWriter = new StreamWriter(fileStream))
          {
            streamWriter.WriteLine("Level " + LevelNumber);
            streamWriter.WriteLine(leveldata);
            streamWriter.WriteLine(string.Empty);
            // The counter advances only after the lines are written, so the next call for the same
            // length gets the next number.
            switch (LevelLength)
            {
              case 4:
                ++this.LevelCountLevel4;
                break;
              case 5:
                ++this.LevelCountLevel5;
                break;
              case 6:
                ++this.LevelCountLevel6;
                break;
              case 7:
                ++this.LevelCountLevel7;
                break;
              case 8:
                ++this.LevelCountLevel8;
                break;
              case 9:
                ++this.LevelCountLevel9;
                break;
              case 10:
                ++this.LevelCountLevel10;
                break;
              case 11:
                ++this.LevelCountLevel11;
                break;
              case 12:
                ++this.LevelCountLevel12;
                break;
              case 13:
                ++this.LevelCountLevel13;
                break;
              case 14:
                ++this.LevelCountLevel14;
                break;
              case 15:
                ++this.LevelCountLevel15;
                break;
            }
          }
        }
    }

    private void Update() {
    }

    /// <summary>
    /// Refreshes the two selection labels and, once both cells are chosen, performs the move;
    /// ManualMove then resets both selections to -1.
    /// </summary>
    public void textChange() {
      this.textManualSelectBlank.text = this.ManualSelectBlank.ToString();
      this.textManualSelectItem.text = this.ManualSelectItem.ToString();
      if (this.ManualSelectBlank == -1 || this.ManualSelectItem == -1)
        return;
      this.ManualMove();
    }

    /// <summary>
    /// Builds the scene for LevelData: a background Square at every cell and, on top of it, the
    /// prefab for the cell's tile code. '#' blanks and 'b' get no tile, while 'B' fillers and fixed
    /// lowercase tiles do. Tiles are named 'Component{n}_{row}_{col}', and ManualMove and the
    /// replay find them by those names.
    /// </summary>
    public void CreateLevel() {
      // Splits the flat board into Dimension row strings, the same way UseLineHint splits the
      // answer.
      this.currentLeveldatabyline = new string[this.Dimension];
      for (int index1 = 0; index1 < this.Dimension; ++index1) {
        string line = string.Empty;
        for (int index2 = index1 * this.Dimension; index2 < (index1 + 1) * this.Dimension; ++index2)
          line += this.LevelData[index2];
        this.currentLeveldatabyline[index1] = line;
      }

      // Uses the same centred layout as UseLineHint; for Dimension 6 the first cell centre is
      // (-2.5, 2.5).
      this.StartPositionX = -(this.Dimension / 2f) + 0.5f;
      this.StartPositionY = this.Dimension / 2f - 0.5f;
      this.minBoundaryX = -(this.Dimension / 2f) + 0.5f;
      this.maxBoundaryX = -(this.Dimension / 2f) + 0.5f + (this.Dimension - 1);
      this.maxBoundaryY = this.Dimension / 2f - 0.5f;
      this.minBoundaryY = this.Dimension / 2f - 0.5f - (this.Dimension - 1);
      this.SquareCount = 0;
      Debug.Log("Start X:" + this.StartPositionX);
      Debug.Log("Start Y:" + this.StartPositionY);
      for (int index1 = 0; index1 < this.currentLeveldatabyline.Length; ++index1) {
        for (int index2 = 0; index2 < this.currentLeveldatabyline[index1].Length; ++index2) {
          // Tiles sit at z -3 and backgrounds at z -1, at the same x and y.
          Vector3 tempPosition = new Vector3(this.StartPositionX + index2, this.StartPositionY - index1, -3f);
          Vector3 tempPosition1 = new Vector3(this.StartPositionX + index2, this.StartPositionY - index1, -1f);
          GameObject square = Instantiate(this.Square, tempPosition1, this.transform.rotation);
          // Backgrounds are named 'S{n}', with n the row-major cell index.
          square.name = "S" + this.SquareCount;
          switch (this.currentLeveldatabyline[index1].Substring(index2, 1)) {
            case "#":
              break;
            case "b":
              break;
            case "u":
              GameObject component_u = Instantiate(this.Component_u, tempPosition, this.transform.rotation);
              component_u.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "d":
              GameObject component_d = Instantiate(this.Component_d, tempPosition, this.transform.rotation);
              component_d.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "l":
              GameObject component_l = Instantiate(this.Component_l, tempPosition, this.transform.rotation);
              component_l.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "r":
              GameObject component_r = Instantiate(this.Component_r, tempPosition, this.transform.rotation);
              component_r.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "U":
              GameObject component_U = Instantiate(this.Component_U, tempPosition, this.transform.rotation);
              component_U.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "D":
              GameObject component_D = Instantiate(this.Component_D, tempPosition, this.transform.rotation);
              component_D.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "L":
              GameObject component_L = Instantiate(this.Component_L, tempPosition, this.transform.rotation);
              component_L.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "R":
              GameObject component_R = Instantiate(this.Component_R, tempPosition, this.transform.rotation);
              component_R.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "B":
              GameObject component_B = Instantiate(this.Component_B, tempPosition, this.transform.rotation);
              component_B.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "h":
              GameObject component_h = Instantiate(this.Component_h, tempPosition, this.transform.rotation);
              component_h.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "v":
              GameObject component_v = Instantiate(this.Component_v, tempPosition, this.transform.rotation);
              component_v.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "w":
              GameObject component_w = Instantiate(this.Component_w, tempPosition, this.transform.rotation);
              component_w.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "x":
              GameObject component_x = Instantiate(this.Component_x, tempPosition, this.transform.rotation);
              component_x.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "y":
              GameObject component_y = Instantiate(this.Component_y, tempPosition, this.transform.rotation);
              component_y.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "z":
              GameObject component_z = Instantiate(this.Component_z, tempPosition, this.transform.rotation);
              component_z.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "H":
              GameObject component_H = Instantiate(this.Component_H, tempPosition, this.transform.rotation);
              component_H.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "V":
              GameObject component_V = Instantiate(this.Component_V, tempPosition, this.transform.rotation);
              component_V.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "W":
              GameObject component_W = Instantiate(this.Component_W, tempPosition, this.transform.rotation);
              component_W.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "X":
              GameObject component_X = Instantiate(this.Component_X, tempPosition, this.transform.rotation);
              component_X.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "Y":
              GameObject component_Y = Instantiate(this.Component_Y, tempPosition, this.transform.rotation);
              component_Y.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
            case "Z":
              GameObject component_Z = Instantiate(this.Component_Z, tempPosition, this.transform.rotation);
              component_Z.name = "Component" + this.SquareCount + "_" + index1 + "_" + index2;
              break;
          }
          this.SquareCount = this.SquareCount + 1;
        }
      }

      // Looks up the camera by the object name 'Main Camera'.
      this.cam = GameObject.Find("Main Camera").GetComponent<Camera>();
      // On screens at least 1.55 times taller than wide, the orthographic size (half the visible
      // height) is chosen so the visible width equals Dimension units. With Dimension 6 on a
      // 1080x1920 portrait screen, 6 * 1920 / 2160 gives about 5.33, and 2 * 5.33 * 1080 / 1920 =
      // 6. Wider screens use 0.95 * Dimension, which is 5.7 for a 6x6 grid.
      if ((float) Screen.height / (float) Screen.width >= 1.55f) {
        this.cam.orthographicSize =(float)(this.Dimension * Screen.height) / (float)(Screen.width * 2);
      }
      else
        this.cam.orthographicSize = (float) (this.Dimension * 0.95);
    }

    /// <summary>
    /// Advances Settings.control.PipeLevel by one and reloads the TransferRawToLevel scene by name.
    /// </summary>
    public void Next() {
      Settings.control.PipeLevel = Settings.control.PipeLevel + 1;
      SceneManager.LoadScene("TransferRawToLevel");
    }
}
