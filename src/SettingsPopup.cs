/*
 * Shows or hides a popup by toggling its parent GameObject. When a GameControl exists, opening
 * freezes its input and closing restores it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public partial class SettingsPopup : MonoBehaviour {

	public void Close( )
	{   
		GameObject root = gameObject.transform.parent.gameObject;

		if (GameControl.control != null)
			GameControl.control.StartControl();
		root.SetActive(false);
	}

	public void Open()
	{   
		GameObject root = gameObject.transform.parent.gameObject;

		if (GameControl.control != null)
			GameControl.control.StopControl();
		root.SetActive(true);
	}
}
