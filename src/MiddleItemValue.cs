/*
 * Holds two direction strings as inspector-visible fields; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiddleItemValue : MonoBehaviour
{
    public string OpenPortDirection1;
    public string OpenPortDirection2;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


}
