/*
 * Loads a 9x9 level resource, finds the board line under each heading for levels 1 to 120, and
 * counts the colours of each board. The counts are appended as one braced, comma-separated line to
 * a file. The other methods treat a flat string as a square grid in row-major order: they flip it,
 * rotate it, split it into rows, or check whether it is a solved board. CheckIsGoodLevel traces
 * each colour with CompletedAllLines and FindNextPoint. These three share the Dimension,
 * PrePosition, EndPosition, LevelData and GameData fields, so CheckIsGoodLevel must set those
 * fields before the tracing helpers run.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;

public class ModifyLevels : MonoBehaviour
{
    public char[] LevelData;
    /// <summary>
    /// Working board for CheckIsGoodLevel: lowercase path cells start as '#' and get their letters
    /// back as traces pass over them, so any '#' that remains marks a cell no trace reached.
    /// </summary>
    public char[] GameData;
    /// <summary>
    /// Side length of the square board, recomputed from the string length by each transform and by
    /// CheckIsGoodLevel; FindNextPoint reads it.
    /// </summary>
    public int Dimension;
    /// <summary>
    /// The cell the trace has just left; FindNextPoint skips it so a trace never steps straight
    /// back.
    /// </summary>
    public int PrePosition;
    public int EndPosition;
    public int UpperLetterCount;
    public int CompletedLineCount;
    public string[] leveldatabyline;
    public string[] currentLeveldatabyline;
    public string CurrentLevelData;
    public string CurrentLevelValues;




    // Use this for initialization
    void Start()
    {
        string currentline = string.Empty;

        string levelfilename = "FlowRaceLevels9x9";
        TextAsset mytxtData = Resources.Load(levelfilename) as TextAsset;
        leveldatabyline = mytxtData.text.Split('\n');
        // Collects counts for levels 1 to 120 in order.
        for (int i = 1; i < 121; i++)
        {

            for (int j = 0; j < leveldatabyline.Length; j++)
            {
                // This is a substring test: the first line from the top that contains 'Level '
                // plus the number is taken as the heading, and the line after it as the board.
                // When nothing matches, CurrentLevelData keeps the previous level's board, so that
                // level's count is written again.
                if (leveldatabyline[j].Contains("Level " + i))
                {
                    CurrentLevelData = leveldatabyline[j + 1];
                    break;
                }
            }

            // Each count is followed by a comma, so the written line ends with one, e.g. {3,4,5,}.
            currentline += CheckColorNumbers(CurrentLevelData) + ",";
        }
        WriteFile(currentline);

        Debug.Log("Done!!");
    }

    public void WriteFile(string leveldata)
    {
        using (FileStream fileStream = new FileStream(Application.persistentDataPath + "/FlowRaceLevelLineData.txt", FileMode.Append, FileAccess.Write))
        {
            using (StreamWriter writer = new StreamWriter(fileStream))
            {
                writer.WriteLine("{" + leveldata + "}");

            }
        }
    }


    /// <summary>
    /// Cuts the string into rows whose length is the square root of the string length, then joins
    /// the rows bottom first, which mirrors the board top to bottom: 'abcd' (rows ab and cd)
    /// becomes 'cdab'. Characters beyond the largest square are dropped, because the row loop
    /// covers only arrLength squared of them.
    /// </summary>
    public string FlipV(string leveldatav)
    {
        char[] carrtmp = leveldatav.ToCharArray();
        int arrLength = (int)Mathf.Sqrt(carrtmp.Length);
        currentLeveldatabyline = new string[arrLength];

        for (int i = 0; i < arrLength; i++)
        {
            string tmp = string.Empty;
            for (int j = (i * arrLength); j < ((i + 1) * arrLength); j++)
            {
                tmp += carrtmp[j];
            }
            currentLeveldatabyline[i] = tmp;
        }
        string tmpFlip = string.Empty;
        for (int j = currentLeveldatabyline.Length - 1; j > -1; j--)
        {
            tmpFlip += currentLeveldatabyline[j];
        }
        return tmpFlip;
    }

    /// <summary>
    /// Reverses each row while keeping the row order, which mirrors the board left to right: 'abcd'
    /// becomes 'badc'. This also overwrites Dimension.
    /// </summary>
    public string FlipH(string leveldata)
    {
        char[] carr = leveldata.ToCharArray();
        Dimension = (int)Mathf.Sqrt(carr.Length);
        currentLeveldatabyline = new string[Dimension];

        for (int i = 0; i < Dimension; i++)
        {
            string tmp = string.Empty;
            for (int j = (i * Dimension); j < ((i + 1) * Dimension); j++)
            {
                tmp += carr[j];
            }
            currentLeveldatabyline[i] = reserveString(tmp);
        }
        string tmpresult = string.Empty;
        for (int i = 0; i < currentLeveldatabyline.Length; i++)
        {
            tmpresult += currentLeveldatabyline[i];
        }
        return tmpresult;
    }

    /// <summary>
    /// Returns the characters in reverse order; an empty string gives an empty string.
    /// </summary>
    public string reserveString(string originalString)
    {
        char[] carr = originalString.ToCharArray();
        string tmpRe = string.Empty;
        for (int i = carr.Length - 1; i > -1; i--)
        {
            tmpRe += carr[i];
        }
        return tmpRe;
    }

    /// <summary>
    /// Output cell i sits at row i / Dimension and column i % Dimension. It takes source row i %
    /// Dimension, column Dimension - 1 - i / Dimension, which turns the board a quarter turn
    /// counter-clockwise: 'abcd' (ab over cd) gives 'bdac' (bd over ac).
    /// </summary>
    public string RotateLeft(string leveldata)
    {
        char[] carr = leveldata.ToCharArray();
        Dimension = (int)Mathf.Sqrt(carr.Length);
        currentLeveldatabyline = new string[Dimension];

        for (int i = 0; i < Dimension; i++)
        {
            string tmp = string.Empty;
            for (int j = (i * Dimension); j < ((i + 1) * Dimension); j++)
            {
                tmp += carr[j];
            }
            currentLeveldatabyline[i] = tmp;
        }
        string tmpresult = string.Empty;
        for (int i = 0; i < carr.Length; i++)
        {
            tmpresult += currentLeveldatabyline[i % Dimension].Substring(Dimension - (i / Dimension + 1), 1);
        }
        return tmpresult;
    }

    /// <summary>
    /// Output cell i takes source row Dimension - 1 - i % Dimension, column i / Dimension, which is
    /// a quarter turn clockwise: 'abcd' gives 'cadb' (ca over db). Running RotateLeft on the result
    /// gives back the input.
    /// </summary>
    public string RotateRight(string leveldata)
    {
        char[] carr = leveldata.ToCharArray();
        Dimension = (int)Mathf.Sqrt(carr.Length);
        currentLeveldatabyline = new string[Dimension];

        for (int i = 0; i < Dimension; i++)
        {
            string tmp = string.Empty;
            for (int j = (i * Dimension); j < ((i + 1) * Dimension); j++)
            {
                tmp += carr[j];
            }
            currentLeveldatabyline[i] = tmp;
        }
        string tmpresult = string.Empty;
        for (int i = 0; i < carr.Length; i++)
        {
            tmpresult += currentLeveldatabyline[Dimension - (i % Dimension + 1)].Substring(i / Dimension, 1);
        }
        return tmpresult;
    }


    /// <summary>
    /// Returns every row followed by '\n', including the last row: 'abcd' gives ab, a newline, cd
    /// and a newline.
    /// </summary>
    public string splitByLine(string leveldata)
    {
        char[] carr = leveldata.ToCharArray();
        Dimension = (int)Mathf.Sqrt(carr.Length);
        currentLeveldatabyline = new string[Dimension];

        for (int i = 0; i < Dimension; i++)
        {
            string tmp = string.Empty;
            for (int j = (i * Dimension); j < ((i + 1) * Dimension); j++)
            {
                tmp += carr[j];
            }
            currentLeveldatabyline[i] = tmp;
        }
        string tmpLine = string.Empty;
        for (int i = 0; i < currentLeveldatabyline.Length; i++)
        {
            tmpLine += (currentLeveldatabyline[i] + "\n");
        }
        return tmpLine;
    }


    /// <summary>
    /// The count is halved because each colour is marked by two uppercase cells; integer division
    /// drops an odd leftover, so 7 uppercase cells give 3.
    /// </summary>
    public int CheckColorNumbers(string level)
    {

        char[] leveldata = level.ToCharArray();
        int count = 0;
        for (int i = 0; i < leveldata.Length; i++)
        {

            if (char.IsUpper(leveldata[i]))
            {
                count++;
            }
        }
        return count / 2;
    }

    /// <summary>
    /// Returns true only when every colour joins its two uppercase cells through cells of its own
    /// letter and every lowercase cell lies on some traced path. Each call resets the counters and
    /// rebuilds GameData and Dimension.
    /// </summary>
    public bool CheckIsGoodLevel(string level)
    {

        string gamecompletedcolorstr = string.Empty;
        UpperLetterCount = 0;
        CompletedLineCount = 0;
        LevelData = level.ToCharArray();

        GameData = new char[LevelData.Length];
        for (int i = 0; i < LevelData.Length; i++)
        {
            // Lowercase cells are path cells still to be visited; uppercase cells and any other
            // characters are copied unchanged.
            if (char.IsLower(LevelData[i]))
            {
                GameData[i] = '#';
            }
            else
            {
                GameData[i] = LevelData[i];
            }

        }

        Dimension = (int)Mathf.Sqrt(level.Length);

        for (int i = 0; i < LevelData.Length; i++)
        {

            // Each colour is traced from its first uppercase cell in reading order, and a
            // successful trace records the letter so the colour's other endpoint is skipped. If
            // the trace fails, the other endpoint is traced and counted as well, so
            // UpperLetterCount ends up above CompletedLineCount and the level is rejected.
            if (!gamecompletedcolorstr.Contains(LevelData[i].ToString()) && char.IsUpper(LevelData[i]))
            {

                if (CompletedAllLines(i))
                {
                    CompletedLineCount++;

                    gamecompletedcolorstr += LevelData[i];

                }

                UpperLetterCount++;
            }
        }

        bool isCompletedGameData = true;

        for (int i = 0; i < GameData.Length; i++)
        {
            if (GameData[i] == '#')
            {
                isCompletedGameData = false;
            }
        }


        if ((UpperLetterCount == CompletedLineCount) && isCompletedGameData)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Moves from StartPoint to neighbouring cells with the same letter, ignoring case, and marks
    /// each one in GameData. It stops when it reaches a cell equal to the starting character, which
    /// is the colour's other uppercase cell. Returns false at a dead end, or once 51 steps have
    /// been taken without reaching that cell; the step limit also ends any trace that loops, and
    /// any path longer than 51 steps counts as incomplete.
    /// </summary>
    public bool CompletedAllLines(int StartPoint)
    {

        PrePosition = -1;
        int count = 0;
        int startPointtmp = StartPoint;
        do
        {
            if (count > 50)
            {
                return false;
            }
            else
            {
                EndPosition = FindNextPoint(StartPoint);
                if (EndPosition != StartPoint)
                {
                    if (GameData[EndPosition] == '#')
                    {
                        GameData[EndPosition] = LevelData[EndPosition];

                    }

                    PrePosition = StartPoint;
                    StartPoint = EndPosition;
                    count++;
                }
                else
                {
                    return false;
                }
            }


        } while (LevelData[StartPoint] != LevelData[startPointtmp]);



        // The trace must end on a different cell with the starting letter; a trace that loops back
        // to the start cell fails.
        if (EndPosition != startPointtmp && LevelData[EndPosition] == LevelData[startPointtmp])
        {

            return true;
        }
        else
        {
            return false;
        }


    }
    /// <summary>
    /// Tries right, left, down and up in that order and returns the first in-grid neighbour, other
    /// than PrePosition, whose letter matches ignoring case; when two neighbours match, the earlier
    /// direction wins. Left and right must share the start cell's row, so on a 9-wide board cells 8
    /// and 9 are not neighbours; up and down need only the bounds test. When nothing matches it
    /// returns startPosition, which CompletedAllLines treats as a dead end.
    /// </summary>
    public int FindNextPoint(int startPosition)

    {
        int[] nextPoints = { startPosition + 1, startPosition - 1, startPosition + Dimension, startPosition - Dimension };
        for (int i = 0; i < 4; i++)
        {

            if (nextPoints[i] >= 0 && nextPoints[i] < LevelData.Length && nextPoints[i] != PrePosition)
            {
                if (((i == 0 || i == 1) && nextPoints[i] / Dimension == startPosition / Dimension) || ((i == 2 || i == 3)))
                {

                    if (char.ToLower(LevelData[nextPoints[i]]) == char.ToLower(LevelData[startPosition]))
                    {
                        return nextPoints[i];
                    }
                }
            }
        }
        return startPosition;

    }

    // Update is called once per frame
    void Update()
    {

    }


}
