/*
 * Tilts the object once at start by a random whole-degree offset on each of the X, Z and Y axes,
 * and does nothing per frame.
 */
using System;

using UnityEngine;
public class randomRotator : MonoBehaviour
{
    public void Start()
    {
        Vector3 angles=transform.eulerAngles;
        // The integer overload of Range excludes its upper bound, so each offset is a whole number
        // from -20 to 19 degrees.
        angles.x+=UnityEngine.Random.Range(-20,20);
        transform.eulerAngles=angles;
        // The angles are read back after each write, so each axis change starts from the engine's
        // stored rotation.
        angles=transform.eulerAngles;
        angles.z+=UnityEngine.Random.Range(-20,20);
        transform.eulerAngles=angles;
        angles=this.transform.eulerAngles;
        angles.y+=UnityEngine.Random.Range(-20,20);
        this.transform.eulerAngles=angles;
    }
    public void Update()
    {
    }
}
