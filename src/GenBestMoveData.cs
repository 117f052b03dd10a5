/*
 * Walks a fixed list of level resources and treats each one as records spaced five lines apart.
 * For every record it logs each character of the second line that is not 'b', then logs one
 * completion message per file. WriteFile separately appends a labelled entry to
 * RunBestMoveData.txt in the persistent data folder.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;

public class GenBestMoveData : MonoBehaviour
{
    public char[] LevelData;
    public char[] GameData;
    public int Dimension;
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
        string[] arr = { "Levels_4x4_Practice", "Levels_4x4_Entrance", "Levels_4x4_Easy",  "Levels_4x4_Medium", "Levels_4x4_Hard", "Levels_4x4_Extreme", "Levels_5x5_Practice", "Levels_5x5_Entrance", "Levels_5x5_Easy", "Levels_5x5_Medium", "Levels_5x5_Hard", "Levels_5x5_Extreme", "Levels_6x6_Practice", "Levels_6x6_Entrance", "Levels_6x6_Easy", "Levels_6x6_Medium", "Levels_6x6_Hard", "Levels_6x6_Extreme"};
        foreach (string mystring in arr)
        {
            TextAsset mytxtData = Resources.Load(mystring) as TextAsset;
            leveldatabyline = mytxtData.text.Split('\n');
            // i steps by five through 80 records (offsets 0 to 395) and reads line i + 1, so every
            // file must have at least 397 lines after splitting on '\n'.
            for (int i = 0; i < 400; i += 5)
            {
                // Converts the record offset to a 1-based level number: i = 0 gives 1, and i = 395
                // gives 80.
                int currentLevel = (i + 5) / 5;
                for (int j = 0; j < leveldatabyline[i + 1].Length; j++)
                {
                    if (leveldatabyline[i + 1].Substring(j, 1) != "b")
                    {
                        Debug.Log("File:" + mystring + ",Level:" + currentLevel + ",location:" + j + "!=b");
                    }
                }
            }
            
                Debug.Log("Done!!");

        }


    }

    public void WriteFile(string bestMoveData, int tmpLength, string tmplevelDataName)
    {
        // Append mode creates the file when it is missing and otherwise writes at its end, so
        // entries from repeated runs accumulate.
        using (FileStream fileStream = new FileStream(Application.persistentDataPath + "/RunBestMoveData.txt", FileMode.Append, FileAccess.Write))
        {
            using (StreamWriter writer = new StreamWriter(fileStream))
            {
                // Example: name L1, length 12 and data x give the line L1(12): {x}, followed by a
                // blank separator line.
                writer.WriteLine(tmplevelDataName + "(" + tmpLength + "): {" + bestMoveData + "}");
                writer.WriteLine(string.Empty);


            }
        }
    }


}
