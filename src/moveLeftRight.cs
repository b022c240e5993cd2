/*
 * Swings the object back and forth along its local Z axis, reversing every three seconds. When
 * movingUp is false, z increases.
 */
using UnityEngine;
public class moveLeftRight : MonoBehaviour
{
    public GameObject thePlayer;
    public bool movingUp;
    public float moveCounter;
    public float moveSpeed;
    public void Start()
    {
        thePlayer=GameObject.FindGameObjectWithTag("Player");
        // Starting the counter halfway makes the first leg last 1.5 seconds. With moveSpeed 2 it
        // moves +3, then -6, then +6, so the motion is centred on the starting position.
        moveCounter=1.5f;
    }
    public void Update()
    {
        moveCounter+=Time.deltaTime;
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
        if(movingUp==false)
        {
        // Using localPosition keeps the swing relative to the parent, so the swing moves along
        // with the parent.
        Vector3 pos=this.transform.localPosition;
        pos.z+=moveSpeed*Time.deltaTime;
        this.transform.localPosition=pos;
        }
	else{
        Vector3 pos=this.transform.localPosition;
        pos.z-=moveSpeed*Time.deltaTime;
        this.transform.localPosition=pos;
        }
    }
}
