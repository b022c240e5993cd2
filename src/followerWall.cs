/*
 * Turns to face the player each frame, then moves mySpeed units per second along its local
 * negative x axis, sideways to that facing.
 */
using UnityEngine;
[System.Serializable]
public class followerWall : MonoBehaviour
{
    public virtual void Start()
    {
        thePlayer = GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        transform.LookAt(thePlayer.transform.position);
        transform.Translate(Time.deltaTime * (-Vector3.right * mySpeed));
    }

    public float mySpeed;
    public GameObject thePlayer;
}
