/*
 * Each frame, moves the object a fraction of the way toward meter.
 */
using UnityEngine;

public class FlyToMeter : MonoBehaviour
{
    public GameObject meter;//这个变量用于记录目标地点

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, meter.transform.position, 1.5f * Time.deltaTime);
        
    }
}
