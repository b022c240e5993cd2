/*
 * Bobs the object vertically, switching direction every three seconds, without turning it. When
 * movingUp is false the y position rises by moveSpeed per second, and otherwise it falls.
 */
using UnityEngine;
public class headBehavior1 : MonoBehaviour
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
        moveCounter+=Time.deltaTime;
        // Toggling the flag and zeroing the counter keeps the legs equal in length, so the object
        // returns to about its starting height every two legs.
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
