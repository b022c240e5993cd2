/*
 * Spins the object each frame at myRotationSpeed scaled by frame time, choosing one of three ways
 * to rotate it. flipOther takes precedence and rotates about the object's up direction. Otherwise,
 * flipRot chooses between rotating about the right direction and adding to the local Z Euler
 * angle.
 */
using UnityEngine;
public class tentacleHolder : MonoBehaviour
{
    public float myRotationSpeed;
    public bool flipRot;
    public bool flipOther;
    public void Start()
    {
    }
    public void Update()
    {
        if(flipOther==false)
        {
        if(!(flipRot==true))
        {
        // Adding to the stored Euler angle rotates about the parent-relative Z axis. Unity wraps
        // the stored value, so it does not grow without bound.
        Vector3 angles=this.transform.localEulerAngles;
        angles.z+=myRotationSpeed*Time.deltaTime;
        this.transform.localEulerAngles=angles;
        }
        else{
        this.transform.RotateAroundLocal(this.transform.right,myRotationSpeed*Time.deltaTime);
        }
        }
        else{
        this.transform.RotateAroundLocal(this.transform.up,myRotationSpeed*Time.deltaTime);
        }
    }
}
