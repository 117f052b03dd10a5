using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class SettingsPopup : MonoBehaviour {

	public void Close( )
	{   
		GameObject root = gameObject.transform.parent.gameObject;

		GameControl.control.StartControl();
		root.SetActive(false);
	}

	public void Open()
	{   
		GameObject root = gameObject.transform.parent.gameObject;

		GameControl.control.StopControl();
		root.SetActive(true);
	}
}
