/*
 * Every three seconds, snaps this object's x and z to the Player-tagged object found at start,
 * keeping its own height.
 */
using UnityEngine;

[System.Serializable]
public class floorMover : MonoBehaviour
{
public float checkCounter; 
public GameObject thePlayer; 

void Start()
{
    thePlayer = GameObject.FindGameObjectWithTag("Player");

}

void Update()
{
    checkCounter += Time.deltaTime;
    if (checkCounter > 3)
    {
        Vector3 position = transform.position;
        position.x = thePlayer.transform.position.x;
        transform.position = position;
        position = transform.position;
        position.z = thePlayer.transform.position.z;
        transform.position = position;
        // Resetting to zero drops any time past three seconds.
        checkCounter = 0; 
    }
}
}
