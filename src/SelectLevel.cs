/*
 * Writes 30 consecutive level numbers from currentStartLevel into labelled text objects and shows
 * or hides the page arrows based on the page position. A chosen button stores its level in
 * Settings.control and then loads the Game3D scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour {
    public int totalPages;
    public  int currentStartLevel = 1;
    public int currentPage = 1;
    public GameObject LevelLeft;
    public GameObject LevelRight;

        // Use this for initialization
        void Start () {
        totalPages = 4;
        showLevels();

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void showLevels()
    {
        for (int i = 0; i < 30; i++)
        {
            // Needs scene objects named Text0 to Text29, each with a Text component.
            GameObject.Find("Text" + i).GetComponent<Text>().text = (currentStartLevel + i).ToString();
        }

        // Page 1 hides the left arrow; any page at or past totalPages hides the right arrow.
        if (currentPage == 1)
        {
            LevelLeft.SetActive(false);
            LevelRight.SetActive(true);
        }
        else if (currentPage < totalPages)
        {
            LevelLeft.SetActive(true);
            LevelRight.SetActive(true);
        }
        else
        {
            LevelLeft.SetActive(true);
            LevelRight.SetActive(false);
        }
    }

    public void StartLevel(int levelnumber)
    {
        // levelnumber is an offset from the first level on the page: with currentStartLevel 31,
        // button 4 selects level 35.
        Settings.control.SelectedLevel = currentStartLevel+levelnumber;
        SceneManager.LoadScene("Game3D");
    }

}
