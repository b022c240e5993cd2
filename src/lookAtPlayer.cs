/*
 * Turns the object each frame to face the player horizontally, using its own height as the
 * target's y so it never tilts.
 */
using UnityEngine;
[System.Serializable]
public class lookAtPlayer : MonoBehaviour
{
    public virtual void Start()
    {
        thePlayer = GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        transform.LookAt(new Vector3(thePlayer.transform.position.x, transform.position.y, thePlayer.transform.position.z));
    }

    public GameObject thePlayer;
}
