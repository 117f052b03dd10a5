/*
 * Scores a 6x6 board string in which '#' marks a blank cell. It counts links from blanks to filled
 * neighbours, blanks enclosed on all four sides, how many columns and rows hold a filled cell, and
 * the filled neighbours of one point. checkConnected decides adjacency without wrapping between
 * rows. SaveLevelData appends numbered level records to a text file. Start sets Dimension, and
 * every other method depends on it.
 */
using UnityEngine;
using System.IO;
using System.Linq;

public class SelectLevelbyRule : MonoBehaviour {
    string[] leveldatabyline;
     int LevelCount;
    int Dimension;



    // Use this for initialization
    void Start()
    {
        // Every method indexes a Dimension-by-Dimension board, and GetXRange and GetYRange only
        // count indices 0 to 5, so their results assume this value of 6.
        Dimension = 6;

        // Record numbers written by SaveLevelData start from 0.
        LevelCount = 0;

        Debug.Log("Done!!! Total Levels:" + LevelCount);
    }
    /// <summary>
    /// For each '#' cell, counts the in-grid orthogonal neighbours that are not '#' and adds that
    /// count only when it is 2 or more: a blank touching 3 filled cells adds 3, and a blank
    /// touching a single filled cell adds nothing. rawdata must hold at least Dimension squared
    /// characters.
    /// </summary>
    public int GetBlankNext(string rawdata)
    {
        int count = 0;
        for (int i = 0; i < Dimension* Dimension; i++)
        {
            if(rawdata.Substring(i,1)=="#")
            {
                int filledNeighbours = 0;
                int[] neighbours = { i + 1, i -1, i + Dimension, i -Dimension };
                for (int j = 0; j < 4; j++)
                {
                    // checkConnected runs first, so the && stops before Substring receives an
                    // index outside the board, such as -1 or 36.
                    if (checkConnected(i, neighbours[j]) && rawdata.Substring(neighbours[j], 1) != "#")
                    {
                        filledNeighbours++;
                    }
                }

                if(filledNeighbours>1)
                {
                    count += filledNeighbours;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Counts blanks whose four neighbours are all on the board and filled; edge and corner cells
    /// have fewer than four neighbours and never count.
    /// </summary>
    public int GetBlankNext4(string rawdata)
    {
        int count = 0;
        for (int i = 0; i < Dimension * Dimension; i++)
        {
            if (rawdata.Substring(i, 1) == "#")
            {
                int filledNeighbours = 0;
                int[] neighbours = { i + 1, i - 1, i + Dimension, i - Dimension };
                for (int j = 0; j < 4; j++)
                {
                    if (checkConnected(i, neighbours[j]) && rawdata.Substring(neighbours[j], 1) != "#")
                    {
                        filledNeighbours++;
                    }
                }

                if (filledNeighbours==4)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Counts how many columns contain at least one non-'#' cell, giving 0 to 6; each flag is set
    /// at most to 1 and only the sum is returned. Example: filled cells only in columns 1 and 4
    /// give 2.
    /// </summary>
    public int GetXRange(string rawdata)
    {
        int r0=0;
        int r1=0;
        int r2=0;
        int r3=0;
        int r4=0;
        int r5=0;


        for (int i = 0; i < Dimension*Dimension; i++)
        {
            switch (i % Dimension)
            {
                case 0:
                    if (rawdata.Substring(i, 1) !="#")
                        r5 = 1;
                    break;
                case 1:
                    if (rawdata.Substring(i, 1) != "#")
                        r0 = 1;
                    break;
                case 2:
                    if (rawdata.Substring(i, 1) != "#")
                        r1 = 1;
                    break;
                case 3:
                    if (rawdata.Substring(i, 1) != "#")
                        r2 = 1;
                    break;
                case 4:
                    if (rawdata.Substring(i, 1) != "#")
                        r3 = 1;
                    break;
                case 5:
                    if (rawdata.Substring(i, 1) != "#")
                        r4 = 1;
                    break;

            }
        }

        return r0 + r1 + r2 + r3 + r4 + r5;
    }
    /// <summary>
    /// Works like GetXRange but groups cells by row (i / Dimension), giving the number of rows that
    /// have any filled cell.
    /// </summary>
    public int GetYRange(string rawdata)
    {
        int r0 = 0;
        int r1 = 0;
        int r2 = 0;
        int r3 = 0;
        int r4 = 0;
        int r5 = 0;


        for (int i = 0; i < Dimension * Dimension; i++)
        {
            switch (i / Dimension)
            {
                case 0:
                    if (rawdata.Substring(i, 1) != "#")
                        r5 = 1;
                    break;
                case 1:
                    if (rawdata.Substring(i, 1) != "#")
                        r0 = 1;
                    break;
                case 2:
                    if (rawdata.Substring(i, 1) != "#")
                        r1 = 1;
                    break;
                case 3:
                    if (rawdata.Substring(i, 1) != "#")
                        r2 = 1;
                    break;
                case 4:
                    if (rawdata.Substring(i, 1) != "#")
                        r3 = 1;
                    break;
                case 5:
                    if (rawdata.Substring(i, 1) != "#")
                        r4 = 1;
                    break;

            }
        }

        return r0 + r1 + r2 + r3 + r4 + r5;
    }
    /// <summary>
    /// Logs the board one row per line, top row first.
    /// </summary>
    public void PrintRawData(string rawdata)
    {
        string[] tmparr = new string[Dimension];
        for (int i = 0; i < Dimension; i++)
        {
            string line = string.Empty;

            for (int j = (i * Dimension); j < ((i + 1) * Dimension); j++)
            {

                line += rawdata.Substring(j, 1);
            }
            Debug.Log(line);

        }
    }

    /// <summary>
    /// Returns how many in-grid orthogonal neighbours of startposition are not '#', from 0 to 4.
    /// </summary>
    public int GetStartNext(string rawdata, int startposition)
    {
        int filledNeighbours = 0;
        int[] neighbours = { startposition + 1, startposition - 1, startposition + Dimension, startposition - Dimension };
        for (int j = 0; j < 4; j++)
        {
            if (checkConnected(startposition, neighbours[j]) && rawdata.Substring(neighbours[j], 1) != "#")
            {
                filledNeighbours++;
            }
        }
        return filledNeighbours;
    }

    /// <summary>
    /// True only when V2 lies on the board one step left, right, up or down from V1. Comparing rows
    /// prevents wrapping: with Dimension 6, cells 5 and 6 differ by one but sit in rows 0 and 1 and
    /// in different columns, so they are not connected.
    /// </summary>
    public bool checkConnected(int V1, int V2)

    {
        //based on point index to judge if two vertex connected
        if (V2 < 0 || V2 > Dimension * Dimension - 1)
        {
            return false;
        }

        if ((V1 / Dimension) == (V2 / Dimension))
        {
            if (((V1 - V2) == 1) || ((V1 - V2) == -1))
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
            if (((V1 / Dimension) - (V2 / Dimension) == 1) || ((V1 / Dimension) - (V2 / Dimension) == -1))
            {
                if (V1 % Dimension == V2 % Dimension)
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
                return false;
            }
        }



    }


    /// <summary>
    /// Appends a five-line record to Levels_6x6_Entrance.txt: a heading with the running number and
    /// subtitle, then the board, hint, solution and a blank line. This matches the five-line stride
    /// GenBestMoveData reads. LevelCount then rises, so the next record gets the next number.
    /// </summary>
    public void SaveLevelData(string subtitle,string leveldata, string hintdata,string solutiondata)
{
        using (FileStream fileStream = new FileStream(Application.persistentDataPath + "/Levels_6x6_Entrance.txt", FileMode.Append, FileAccess.Write))
        {
            using (StreamWriter writer = new StreamWriter(fileStream))
            {
                writer.WriteLine("Level " + LevelCount + " " + subtitle);
                writer.WriteLine(leveldata);
                writer.WriteLine(hintdata);
                writer.WriteLine(solutiondata);
                writer.WriteLine(string.Empty);
                LevelCount++;
            }
        }
    }


	
	// Update is called once per frame
	void Update () {
	
	}
}
