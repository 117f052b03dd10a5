/*
 * Verifies and brute-forces levels stored as row-by-row strings, where an uppercase letter marks a
 * line end and the same letter in lowercase marks a cell the line passes through. Start reads each
 * level from the LinkLevels7x7 resource and hands it to CheckIsGoodLevel. CheckIsGoodLevel walks
 * each line with CompletedAllLines and FindNextPoint, and all three share the fields LevelData,
 * GameData, Dimension, PrePosition and EndPosition, so one check must finish before the next
 * begins. GenLevels builds 16-cell strings one cell at a time, drops prefixes that fail the
 * endpoint and lock checks, and passes surviving full strings through CheckIsGoodLevel to
 * WriteFile.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class AutoGenerateLevel : MonoBehaviour
{
    /// <summary>
    /// Raw characters of the level under test. FindNextPoint and CompletedAllLines read it, and
    /// CheckIsGoodLevel replaces it on each call.
    /// </summary>
    public char[] LevelData;
    /// <summary>
    /// Visit map built by CheckIsGoodLevel: lowercase cells start as '#' and CompletedAllLines
    /// restores each cell its walk reaches, so any '#' left at the end is a cell no line covered.
    /// </summary>
    public char[] GameData;

    /// <summary>
    /// Grid width. CheckIsGoodLevel sets it from the level length, and checkConnected, CheckIsLock
    /// and FindNextPoint all read it, so it must match the string being tested.
    /// </summary>
    public int Dimension;
    /// <summary>
    /// Cell the walk just left, so FindNextPoint never steps straight back. It is -1 at the start
    /// of each walk, which no cell index equals.
    /// </summary>
    public int PrePosition;
    public int EndPosition;

    /// <summary>
    /// UpperLetterCount counts lines attempted (uppercase cells not already on a finished line) and
    /// CompletedLineCount counts those that reached their other end. A level passes only when the
    /// two are equal.
    /// </summary>
    public int UpperLetterCount;
    public int CompletedLineCount;

    /// <summary>
    /// Resource text split on '\n'. A level's data is the line right after its header.
    /// </summary>
    public string[] leveldatabyline;
    public string[] currentLeveldatabyline;
    public string CurrentLevelData;
    public string CurrentLevelValues;

    // Use this for initialization
    void Start()
    {
        // Checks levels 1 to 120 of the LinkLevels7x7 resource and logs each one that fails.
        string filename = "LinkLevels7x7";
        TextAsset binData = Resources.Load(filename) as TextAsset;
        leveldatabyline = binData.text.Split('\n');

        for (int i = 1; i < 121; i++)//cases level
        {
            for (int j = 0; j < leveldatabyline.Length; j++)
            {
                // Headers are matched by substring and the first match wins, so "Level 1" also
                // matches a "Level 10 :" line; the search relies on each level's own header
                // appearing before any longer number that contains it.
                if (leveldatabyline[j].Contains("Level " + i))
                {
                    CurrentLevelData = leveldatabyline[j + 1];
                    break;
                }
            }

            // CheckIsGoodLevel resets every shared field it uses, so levels can be checked back to
            // back with no reset here.
            if (!CheckIsGoodLevel(CurrentLevelData)) Debug.Log("Level " + i + " : Bad");
        }
        Debug.Log("Done!!");
        StartCoroutine(GenLevels());
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// True when V1 and V2 share an edge: same row and one apart, or adjacent rows and the same
    /// column. With Dimension 4, cells 3 and 4 differ by 1 but sit in rows 0 and 1 with columns 3
    /// and 0, so the result is false. Neither index is range-checked.
    /// </summary>
    public bool checkConnected(int V1, int V2)
    {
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
        else
        {
            if (V1 / Dimension - V2 / Dimension == 1 || V1 / Dimension - V2 / Dimension == -1)
            {
                if (V1 % Dimension == V2 % Dimension) return true;
                else return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks a partial or full level's endpoints. For each of A, B and C it allows at most two
    /// uppercase cells and rejects the pair if the two touch, returning false as soon as one colour
    /// fails. Lowercase and other characters are ignored. With Dimension 4, "AbA" passes because
    /// cells 0 and 2 are not adjacent, while "AAb" fails at the second A in cell 1.
    /// </summary>
    public bool CheckEndPointNumbers(string level)
    {
        char[] Colors = level.ToCharArray();
        int numer_a = 0;
        int temp_V1_a = -1;
        int temp_V2_a = -1;

        int numer_b = 0;
        int temp_V1_b = -1;
        int temp_V2_b = -1;

        int numer_c = 0;
        int temp_V1_c = -1;
        int temp_V2_c = -1;

        for (int i = 0; i < Colors.Length; i++)
        {

            if (Colors[i] == 'A')
            {
                numer_a++;
                if (numer_a == 1)
                {
                    temp_V1_a = i;
                }
                else if (numer_a == 2)
                {
                    temp_V2_a = i;
                    if (checkConnected(temp_V1_a, temp_V2_a))
                    {
                        return false;
                    }
                }
                else if (numer_a > 2)
                {
                    return false;
                }
            }

            if (Colors[i] == 'B')
            {
                numer_b++;
                if (numer_b == 1)
                {
                    temp_V1_b = i;
                }
                else if (numer_b == 2)
                {
                    temp_V2_b = i;
                    if (checkConnected(temp_V1_b, temp_V2_b))
                    {
                        return false;
                    }
                }
                else if (numer_b > 2)
                {
                    return false;
                }
            }

            if (Colors[i] == 'C')
            {
                numer_c++;
                if (numer_c == 1)
                {
                    temp_V1_c = i;
                }
                else if (numer_c == 2)
                {
                    temp_V2_c = i;
                    if (checkConnected(temp_V1_c, temp_V2_c))
                    {
                        return false;
                    }
                }
                else if (numer_c > 2)
                {
                    return false;
                }
            }

        }

        return true;
    }

    /// <summary>
    /// True only when uppercase A, B and C each appear exactly twice, meaning every colour has both
    /// ends placed.
    /// </summary>
    public bool CheckEndPointNumbersEquareTwo(string level)
    {
        char[] Colors = level.ToCharArray();
        int numer_a = 0;
        int numer_b = 0;
        int numer_c = 0;
        for (int i = 0; i < Colors.Length; i++)
        {
            if (Colors[i] == 'A') numer_a++;
            if (Colors[i] == 'B') numer_b++;
            if (Colors[i] == 'C') numer_c++;
        }
        if (numer_a == 2 && numer_b == 2 && numer_c == 2) return true;
        else return false;
    }

    /// <summary>
    /// True when the level has fewer than Number uppercase A, B and C cells. GenLevels negates the
    /// result to require a minimum number of ends in a prefix.
    /// </summary>
    public bool CheckEndPointNumbersLessThanNumber(string level, int Number)
    {
        char[] Colors = level.ToCharArray();
        int numer_a = 0;
        int numer_b = 0;
        int numer_c = 0;
        for (int i = 0; i < Colors.Length; i++)
        {
            if (Colors[i] == 'A') numer_a++;
            if (Colors[i] == 'B') numer_b++;
            if (Colors[i] == 'C') numer_c++;
        }
        if (numer_a + numer_b + numer_c < Number) return true;
        else return false;
    }

    /// <summary>
    /// Called after cell currentPosition has been appended to a prefix. It inspects
    /// previousPosition, the cell one row above, and returns true (locked) when none of that cell's
    /// right, left or lower neighbours, nor for an uppercase end the upper one, has its letter,
    /// ignoring case (a lowercase cell needs two, so one is not above). All four neighbours have
    /// indices no greater than currentPosition, so they are already placed and the answer cannot
    /// change as the string grows. Precondition: currentPosition is at least Dimension and is the
    /// last index of level.
    /// </summary>
    public bool CheckIsLock(int currentPosition,string level)
    {
        char[] Colors = level.ToCharArray();
        // With Dimension 4 and "ABab" + "C" at position 4, cell 0 holds 'A'. Its right 'B' and
        // lower 'C' differ and its left index -1 is skipped, so the result is true.
        int previousPosition = currentPosition - Dimension;
        int[] nextPosition = new int[] { previousPosition + 1, previousPosition - 1, previousPosition + Dimension, previousPosition - Dimension};
        for (int i = 0; i < 4; i++)
        {
            if (nextPosition[i] >= 0)
            {
                // && binds tighter than ||, so the same-row test applies only to the right and
                // left neighbours. Without it, previousPosition + 1 at the end of a row would wrap
                // to the start of the next row.
                if ((i == 0 || i == 1) && nextPosition[i] / Dimension == previousPosition / Dimension || i == 2 || i == 3 && Char.IsUpper(Colors[previousPosition]))
                {
                    if (Char.ToLower(Colors[nextPosition[i]]) == Char.ToLower(Colors[previousPosition]))
                    {
                        return false;
                    }

                }
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true when every line, traced from its first uppercase end, reaches another cell with
    /// the same uppercase letter and the walks together cover every lowercase cell. For example, in
    /// the 3x3 level "AaABbBCcC" A walks 0 to 1 to 2, B walks 3 to 5 and C walks 6 to 8; cells 1, 4
    /// and 7 are restored and the counts are three attempted and three completed, so the level
    /// passes.
    /// </summary>
    public bool CheckIsGoodLevel(string level)
    {
        string FinishedLine = string.Empty;
        UpperLetterCount = 0;
        CompletedLineCount = 0;

        LevelData = level.ToCharArray();
        GameData = new char[LevelData.Length];
        for (int i = 0; i < LevelData.Length; i++)
        {
            // Only lowercase cells start unvisited. Uppercase ends and any other characters are
            // copied unchanged, so only lowercase cells can clear AllComplete.
            if (Char.IsLower(LevelData[i])) GameData[i] = '#';
            else GameData[i] = LevelData[i];
        }

        // Dimension is set from the length before any walk because FindNextPoint uses it: 16
        // characters give 4 and 49 give 7. A length that is not a perfect square truncates to the
        // smaller width, such as 50 giving 7.
        Dimension = (int)Mathf.Sqrt(level.Length);
        for (int i = 0; i < LevelData.Length; i++)
        {
            // FinishedLine holds the letters of completed lines, so a finished line's second end
            // is skipped rather than walked back. If the walk from the first end fails, its second
            // end is also walked and counted, and UpperLetterCount then exceeds
            // CompletedLineCount.
            if (!FinishedLine.Contains(LevelData[i].ToString()) && Char.IsUpper(LevelData[i]))
            {
                if (CompletedAllLines(i))
                {
                    CompletedLineCount++;
                    FinishedLine = FinishedLine + LevelData[i];
                }
                UpperLetterCount++;
            }
        }

        // A remaining '#' is a lowercase cell no walk reached, so the level fails even when every
        // line completes.
        bool AllComplete = true;
        for (int i = 0; i < GameData.Length; i++)
        {
            if (GameData[i] == '#')
            {
                AllComplete = false;
            }
        }

        if (UpperLetterCount == CompletedLineCount && AllComplete) return true;
        else return false;
    }

    /// <summary>
    /// Walks one line from StartPoint, which is reassigned at each step while startPointtmp keeps
    /// the origin, by repeatedly taking FindNextPoint's same-coloured neighbour and restoring each
    /// reached cell in GameData. It stops on the first cell whose character exactly equals the
    /// origin's, which is the other uppercase end or the origin itself, and returns true only when
    /// that cell is not the origin. Cells marked during a walk that then fails stay marked.
    /// </summary>
    public bool CompletedAllLines(int StartPoint)
    {
        PrePosition = -1;
        int Times = 0;
        int startPointtmp = StartPoint;
        do
        {
            // The step cap ends circling walks: FindNextPoint excludes only the cell just left, so
            // a block of same-coloured cells could otherwise be followed forever. A walk fails
            // after 51 steps.
            if (Times > 50)
            {
                return false;
            }
            else
            {
                EndPosition = FindNextPoint(StartPoint);
                if (EndPosition != StartPoint)
                {
                    // Only '#' cells are restored, so uppercase ends and revisited cells keep
                    // their values.
                    if (GameData[EndPosition] == '#') GameData[EndPosition] = LevelData[EndPosition];
                    PrePosition = StartPoint;
                    StartPoint = EndPosition;
                    Times++;
                }
                else
                {
                    return false;
                }
            }
        } while (LevelData[StartPoint] != LevelData[startPointtmp]);

        // The loop also stops on returning to its own origin; that case is not a completed line.
        if (EndPosition != startPointtmp)
        {
            if (LevelData[EndPosition] == LevelData[startPointtmp]) return true;
            else return false;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the first neighbour of startPosition, in the order right, left, below, above, that
    /// is on the grid, is not PrePosition and has the same letter ignoring case. It returns
    /// startPosition itself when none qualifies, which CompletedAllLines treats as a dead end.
    /// Because the first match wins, a branching line is followed only in the earlier direction.
    /// With Dimension 4 and start 3, the candidates are 4, 2, 7 and -1; 4 is in row 1 and fails the
    /// row test, and -1 fails the range check.
    /// </summary>
    public int FindNextPoint(int startPosition)
    {
        int[] nextPosition = new int[] { startPosition + 1, startPosition - 1, startPosition + Dimension, startPosition - Dimension};
        for (int i = 0; i < 4; i++)
        {
            if (nextPosition[i] >= 0 && nextPosition[i] < LevelData.Length && nextPosition[i] != PrePosition)
            {
                // The right and left neighbours must stay in startPosition's row; the neighbours
                // above and below only need the range check.
                if ((i == 0 || i == 1) && nextPosition[i] / Dimension == startPosition / Dimension || (i == 2 || i == 3))
                {
                    if (Char.ToLower(LevelData[nextPosition[i]]) == Char.ToLower(LevelData[startPosition]))
                    {
                        return nextPosition[i];
                    }

                }
            }
        }
        return startPosition;
    }

    /// <summary>
    /// Appends one level in the header, data and blank-line layout that Start parses, to
    /// LinkLevels5x5New.txt under persistentDataPath. Append mode creates the file when absent and
    /// keeps levels from earlier runs.
    /// </summary>
    public void WriteFile(int levelnumber, string leveldata)
    {
        FileStream fs = new FileStream(Application.persistentDataPath + "/LinkLevels5x5New.txt", FileMode.Append, FileAccess.Write);
        using (StreamWriter w = new StreamWriter(fs))
        {
            w.WriteLine("Level " + levelnumber + " :");
            w.WriteLine(leveldata);
            w.WriteLine(string.Empty);
        }
    }

    /// <summary>
    /// Enumerates 16-character strings over A, a, B, b, C and c one cell at a time, 6 choices per
    /// cell, and abandons a prefix as soon as a check fails, so none of its extensions are built.
    /// From the third cell each prefix must pass CheckEndPointNumbers, from the fifth CheckIsLock
    /// tests the cell one row above the new one, and from the eleventh a minimum endpoint count
    /// applies.
    /// </summary>
    IEnumerator GenLevels()
    {
        string[] Colors = new string[] { "A", "a", "B", "b", "C", "c" };
        // Numbers written levels 1, 2, 3 in the order they are found.
        int levelnumber = 0;
        Dimension = 4;
        for (int place1 = 0; place1 < Colors.Length; place1++)
        {
            Debug.Log("Place 1:" + place1);
            for (int place2 = 0; place2 < Colors.Length; place2++)
            {
                Debug.Log("Place 2:" + place2);
                for (int place3 = 0; place3 < Colors.Length; place3++)
                {
                    Debug.Log("Place 3:" + place3);

                    // Checking every prefix drops a colour's third end, or a touching pair of
                    // ends, at the cell where it first appears.
                    if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3]))
                    {
                        for (int place4 = 0; place4 < Colors.Length; place4++)
                        {
                            Debug.Log("Place 4:" + place4);
                            if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4]))
                            {
                                for (int place5 = 0; place5 < Colors.Length; place5++)
                                {
                                    Debug.Log("Place 5:" + place5);
                                    if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5]))
                                    {
                                        // With Dimension 4, set at the start of GenLevels,
                                        // CheckIsLock(4, ...) tests cell 0
                                        // and CheckIsLock(14, ...) tests cell 10.
                                        if (!CheckIsLock(4, Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5]))
                                        {
                                            for (int place6 = 0; place6 < Colors.Length; place6++)
                                            {
                                                Debug.Log("Place 6:" + place6);
                                                if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6]))
                                                {
                                                    if (!CheckIsLock(5, Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6]))
                                                    {
                                                        for (int place7 = 0; place7 < Colors.Length; place7++)
                                                        {
                                                            Debug.Log("Place 7:" + place7);
                                                            if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7]))
                                                            {
                                                                if (!CheckIsLock(6, Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7]))
                                                                {
                                                                    for (int place8 = 0; place8 < Colors.Length; place8++)
                                                                    {
                                                                        Debug.Log("Place 8:" + place8);
                                                                        if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8]))
                                                                        {
                                                                            if (!CheckIsLock(7, Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8]))
                                                                            {
                                                                                for (int place9 = 0; place9 < Colors.Length; place9++)
                                                                                {
                                                                                    Debug.Log("Place 9:" + place9);
                                                                                    if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9]))
                                                                                    {
                                                                                        if (!CheckIsLock(8, Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9]))
                                                                                        {
                                                                                            for (int place10 = 0; place10 < Colors.Length; place10++)
                                                                                            {
                                                                                                if (CheckEndPointNumbers(Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10]))
                                                                                                {
                                                                                                    if (!CheckIsLock(9, Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10]))
                                                                                                    {
                                                                                                        for (int place11 = 0; place11 < Colors.Length; place11++)
                                                                                                        {
                                                                                                            string leveldata = Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10] + Colors[place11];

                                                                                                            if (CheckEndPointNumbers(leveldata))
                                                                                                            {
                                                                                                                // The minimum number of ends is 6 minus the cells
                                                                                                                // still to place: at least 1 among 11 cells, rising
                                                                                                                // to 5 among 15. Since each remaining cell can add
                                                                                                                // at most one end, a prefix below this bound could
                                                                                                                // never reach the six ends required at 16 cells.
                                                                                                                if (!CheckEndPointNumbersLessThanNumber(leveldata, 1))
                                                                                                                {
                                                                                                                    if (!CheckIsLock(10, leveldata))
                                                                                                                    {
                                                                                                                        for (int place12 = 0; place12 < Colors.Length; place12++)
                                                                                                                        {
                                                                                                                            string leveldatal = Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10] + Colors[place11] + Colors[place12];
                                                                                                                            if (CheckEndPointNumbers(leveldatal))
                                                                                                                            {
                                                                                                                                if (!CheckEndPointNumbersLessThanNumber(leveldatal, 2))
                                                                                                                                {
                                                                                                                                    if (!CheckIsLock(11, leveldatal))
                                                                                                                                    {
                                                                                                                                        for (int place13 = 0; place13 < Colors.Length; place13++)
                                                                                                                                        {
                                                                                                                                            string leveldatam = Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10] + Colors[place11] + Colors[place12] + Colors[place13];
                                                                                                                                            if (CheckEndPointNumbers(leveldatam))
                                                                                                                                            {
                                                                                                                                                if (!CheckEndPointNumbersLessThanNumber(leveldatam, 3))
                                                                                                                                                {
                                                                                                                                                    if (!CheckIsLock(12, leveldatam))
                                                                                                                                                    {
                                                                                                                                                        for (int place14 = 0; place14 < Colors.Length; place14++)
                                                                                                                                                        {
                                                                                                                                                            string leveldatan = Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10] + Colors[place11] + Colors[place12] + Colors[place13] + Colors[place14];
                                                                                                                                                            if (CheckEndPointNumbers(leveldatan))
                                                                                                                                                            {
                                                                                                                                                                if (!CheckEndPointNumbersLessThanNumber(leveldatan, 4))
                                                                                                                                                                {
                                                                                                                                                                    if (!CheckIsLock(13, leveldatan))
                                                                                                                                                                    {
                                                                                                                                                                        for (int place15 = 0; place15 < Colors.Length; place15++)
                                                                                                                                                                        {
                                                                                                                                                                            string leveldatao = Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10] + Colors[place11] + Colors[place12] + Colors[place13] + Colors[place14] + Colors[place15];
                                                                                                                                                                            if (CheckEndPointNumbers(leveldatao))
                                                                                                                                                                            {
                                                                                                                                                                                if (!CheckEndPointNumbersLessThanNumber(leveldatao, 5))
                                                                                                                                                                                {
                                                                                                                                                                                    if (!CheckIsLock(14, leveldatao))
                                                                                                                                                                                    {
                                                                                                                                                                                        for (int place16 = 0; place16 < Colors.Length; place16++)
                                                                                                                                                                                        {
                                                                                                                                                                                            string leveldatap = Colors[place1] + Colors[place2] + Colors[place3] + Colors[place4] + Colors[place5] + Colors[place6] + Colors[place7] + Colors[place8] + Colors[place9] + Colors[place10] + Colors[place11] + Colors[place12] + Colors[place13] + Colors[place14] + Colors[place15] + Colors[place16];
                                                                                                                                                                                            // The last cell gets no lock test of its own; the
                                                                                                                                                                                            // full walk in CheckIsGoodLevel covers it.
                                                                                                                                                                                            if (CheckEndPointNumbersEquareTwo(leveldatap))
                                                                                                                                                                                            {
                                                                                                                                                                                                // CheckIsGoodLevel overwrites the shared fields,
                                                                                                                                                                                                // Dimension included, every time it runs.
                                                                                                                                                                                                if (CheckIsGoodLevel(leveldatap))
                                                                                                                                                                                                {
                                                                                                                                                                                                    levelnumber++;
                                                                                                                                                                                                    Debug.Log("Good:" + leveldatap);
                                                                                                                                                                                                    WriteFile(levelnumber, leveldatap);
                                                                                                                                                                                                }
                                                                                                                                                                                            }
                                                                                                                                                                                            // Yields once per full candidate, passed or not, so
                                                                                                                                                                                            // Unity resumes the search on a later frame.
                                                                                                                                                                                            yield return 0;
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                }
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
