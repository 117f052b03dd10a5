/*
 * The rest of SettingsPopup (Open and Close are in SettingsPopup.cs): checkEnable flips the
 * activeSelf state of the GameObject it is attached to.
 */
using UnityEngine;

public partial class SettingsPopup : MonoBehaviour {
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
