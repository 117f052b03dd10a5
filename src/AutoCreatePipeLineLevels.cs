/*
 * Enumerates every simple path from each cell of a square grid and appends the long ones as text
 * lines, with one output file per start cell. Start fixes a 6x6 grid and launches
 * GenPipeLineLevels. That coroutine seeds an all-'#' grid with code 65 ('A') at the start cell and
 * calls the recursive CheckNextAvailPoints. CheckNextAvailPoints grows the path through free
 * neighbours that checkConnected accepts, copying the grid for each branch, and passes qualifying
 * grids to WriteLevelData, which bumps the shared fileLines counter.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class AutoCreatePipeLineLevels : MonoBehaviour
{
    public char[] LevelData;
    public char[] GameData;

    public int Dimension;
    public int PrePosition;
    public int EndPosition;

    public int UpperLetterCount;
    public int CompletedLineCount;

    /// <summary>
    /// Lines written for the current start cell. GenPipeLineLevels resets it for each start cell
    /// and CheckNextAvailPoints stops writing at 10000, so every start file has its own budget.
    /// </summary>
    public int fileLines;

    public string[] leveldatabyline;
    public string[] currentLeveldatabyline;
    public string CurrentLevelData;
    public string CurrentLevelValues;

    public char[] PipeLineLevelData;
    public int LevelCount;

    // Use this for initialization
    void Start()
    {
        Dimension = 6;
        LevelCount = 1;
        StartCoroutine(GenPipeLineLevels());
    }
	
	// Update is called once per frame
	void Update ()
    {
        
    }

    /// <summary>
    /// True when V2 is on the grid and shares an edge with V1. The row test prevents wrapping: with
    /// Dimension 6, cells 5 and 6 differ by 1 but lie in rows 0 and 1. Only V2 is range-checked,
    /// and callers evaluate this before they read the array at V2.
    /// </summary>
    public bool checkConnected(int V1, int V2)
    {
        if (V2 > Dimension * Dimension - 1 || V2 < 0) return false;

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
    /// Appends one grid as a line to a file such as RawLevels_6x6_S7.txt under persistentDataPath.
    /// Append mode creates the file if needed and keeps earlier lines.
    /// </summary>
    public void WriteLevelData(char[] leveldata,string FileName,int StartPoint)
    {
        FileStream fs = new FileStream(Application.persistentDataPath + "/" + FileName+"_"+ Dimension+"x"+ Dimension+ "_S" + StartPoint + ".txt", FileMode.Append, FileAccess.Write);
        using (StreamWriter w = new StreamWriter(fs))
        {
            w.WriteLine(leveldata);
            LevelCount++;
            fileLines++;
        }
    }

    /// <summary>
    /// Yields one frame per start cell, so the whole search from one start cell runs inside a
    /// single frame.
    /// </summary>
    IEnumerator GenPipeLineLevels()
    {
        int LevelLength = Dimension * Dimension;
        
        for (int i = 0; i < LevelLength; i++)
        {
            fileLines = 0;
            PipeLineLevelData = new char[LevelLength];

            for (int j = 0; j < LevelLength; j++)
            {
                PipeLineLevelData[j] = '#';
            }

            int startunicode = 65;
            PipeLineLevelData[i] = (char)startunicode;
            Debug.Log("Start Point:" + i + ",data=" + new string(PipeLineLevelData));
            CheckNextAvailPoints(PipeLineLevelData, i, startunicode, i);
            yield return 0;
        }
        Debug.Log("Done");
    }

    /// <summary>
    /// Grows the path that ends at CurrentPoint, whose cell holds code CurrentIndexNumber, into
    /// each free neighbour in the order right, left, down, up, and recurses from there, so every
    /// simple path from StartPoint is visited. Each branch gets its own copy of the grid, so no
    /// undo step is needed.
    /// </summary>
    public void CheckNextAvailPoints(char[] CurrentPipeLineLevelData, int CurrentPoint,int CurrentIndexNumber,int StartPoint)
    {
        int totalLevelData = Dimension * Dimension;
        // For Dimension 6, BelowThan is 65 + 16 = 81, so writing starts when the new cell gets
        // code 83, which is a path of 19 cells (codes 65 to 83).
        int BelowThan = 65 + (Dimension - 2) * (Dimension - 2);

        //dup the level data
        char[] LevelDataCopy = new char[totalLevelData];
        for (int i = 0; i < totalLevelData; i++) {
            LevelDataCopy[i] = CurrentPipeLineLevelData[i];
        }

        // Depth limit: for Dimension 6 the last code is 65 + 36 - 8 = 93, so paths stop at 29
        // cells. Codes past 90 ('Z') are the punctuation characters that follow it.
        if (CurrentIndexNumber != 65 + Dimension * Dimension - 8)
        {
            if (checkConnected(CurrentPoint, CurrentPoint + 1) && LevelDataCopy[CurrentPoint + 1] == '#')
            {
                //dup the level data
                char[] LevelDataCopyR = new char[totalLevelData];
                for (int i = 0; i < totalLevelData; i++)
                {
                    LevelDataCopyR[i] = LevelDataCopy[i];
                }

                LevelDataCopyR[CurrentPoint + 1] = (char)(CurrentIndexNumber + 1); //fill the other item
                string t = UnityEngine.Random.value.ToString();
                // Each extension is written before recursing, so a path and each longer
                // continuation become separate lines. Reaching the cap stops writing but not the
                // search.
                if (CurrentIndexNumber > BelowThan && fileLines<10000)
                {
                    WriteLevelData(LevelDataCopyR, "RawLevels", StartPoint);                   
                }
                CheckNextAvailPoints(LevelDataCopyR, CurrentPoint + 1, CurrentIndexNumber + 1, StartPoint); //check the next available start point
            }

            if (checkConnected(CurrentPoint, CurrentPoint - 1) && LevelDataCopy[CurrentPoint - 1] == '#')
            {
                //dup the level data
                char[] LevelDataCopyL = new char[totalLevelData];
                for (int i = 0; i < totalLevelData; i++)
                {
                    LevelDataCopyL[i] = LevelDataCopy[i];
                }
                LevelDataCopyL[CurrentPoint - 1] = (char)(CurrentIndexNumber + 1); //fill the other item
                string t = UnityEngine.Random.value.ToString();
                if (CurrentIndexNumber > BelowThan && fileLines < 10000)
                {
                    WriteLevelData(LevelDataCopyL, "RawLevels", StartPoint);
                }
                CheckNextAvailPoints(LevelDataCopyL, CurrentPoint - 1, CurrentIndexNumber + 1, StartPoint);
            }

            if (checkConnected(CurrentPoint, CurrentPoint + Dimension) && LevelDataCopy[CurrentPoint + Dimension] == '#')
            {
                //dup the level data
                char[] LevelDataCopyD = new char[totalLevelData];
                for (int i = 0; i < totalLevelData; i++)
                {
                    LevelDataCopyD[i] = LevelDataCopy[i];
                }
                LevelDataCopyD[CurrentPoint + Dimension] = (char)(CurrentIndexNumber + 1); //fill the other item
                string t = UnityEngine.Random.value.ToString();
                if (CurrentIndexNumber > BelowThan && fileLines < 10000)
                {
                    WriteLevelData(LevelDataCopyD, "RawLevels", StartPoint);
                }
                CheckNextAvailPoints(LevelDataCopyD, CurrentPoint + Dimension, CurrentIndexNumber + 1, StartPoint);
            }

            if (checkConnected(CurrentPoint, CurrentPoint - Dimension) && LevelDataCopy[CurrentPoint - Dimension] == '#')
            {
                //dup the level data
                char[] LevelDataCopyTop = new char[totalLevelData];
                for (int i = 0; i < totalLevelData; i++)
                {
                    LevelDataCopyTop[i] = LevelDataCopy[i];
                }
                LevelDataCopyTop[CurrentPoint - Dimension] = (char)(CurrentIndexNumber + 1); //fill the other item
                string t = UnityEngine.Random.value.ToString();
                if (CurrentIndexNumber > BelowThan && fileLines < 10000)
                {
                    WriteLevelData(LevelDataCopyTop, "RawLevels", StartPoint);
                }
                CheckNextAvailPoints(LevelDataCopyTop, CurrentPoint - Dimension, CurrentIndexNumber + 1, StartPoint);
            }
        }

    }
}
