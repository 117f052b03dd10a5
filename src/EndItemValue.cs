using UnityEngine;

public class EndItemValue : MonoBehaviour
{
    public string OpenPortDirection1;

	// Use this for initialization
	void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
}
