/*
 * Turns the object toward the player and bobs it vertically, switching direction every three
 * seconds. It finds the player by its tag at start.
 */
using UnityEngine;
public class headBehavior : MonoBehaviour
{
    public GameObject thePlayer;
    public bool movingUp;
    public float moveCounter;
    public float moveSpeed;
    public void Start()
    {
        thePlayer=GameObject.FindGameObjectWithTag("Player");
    }
    public void Update()
    {
        this.transform.LookAt(thePlayer.transform.position);
        Vector3 angles=this.transform.localEulerAngles;
        // After LookAt points the forward axis at the player, subtracting 90 degrees from the
        // local X angle tips the object so that a different local axis faces the player.
        angles.x-=90;
        this.transform.localEulerAngles=angles;
        moveCounter+=Time.deltaTime;
        // The test is strictly greater than 3, so each leg lasts a little over three seconds
        // before the direction and counter reset.
        if(moveCounter>3)
        {
            if(movingUp==false)
            {
            movingUp=true;
            }
            else{
            movingUp=false;
            }
            moveCounter=0;
        }
        // When movingUp is false the object rises, and when it is true it sinks. With moveSpeed 2,
        // each leg covers about 6 units.
        if(movingUp==false)
        {
        Vector3 pos=this.transform.position;
        pos.y+=moveSpeed*Time.deltaTime;
        this.transform.position=pos;
        }
	else{
        Vector3 pos=this.transform.position;
        pos.y-=moveSpeed*Time.deltaTime;
        this.transform.position=pos;
        }
    }
}
