/*
 * Shows or hides the GameObject it is attached to: Open and Close set that object's state
 * directly, while checkEnable flips its current activeSelf state.
 */
using UnityEngine;

public class SettingsPopup : MonoBehaviour {
    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void checkEnable()
    {
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
        }
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
