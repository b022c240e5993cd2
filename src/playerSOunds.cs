/*
 * Drives footstep and jump audio from input and the CharacterController's grounded state. The
 * attached AudioSource's volume is raised only while there is movement input and the controller is
 * grounded. A jump clip plays once per grounded press of Jump.
 */
using UnityEngine;
public class playerSOunds : MonoBehaviour
{
    public AudioClip jumpSound;
    public AudioSource myAudioSource;
    public CharacterController myCharController;
    public bool hasJumped;
    public void Start()
    {
        myAudioSource=(AudioSource)GetComponent(typeof(AudioSource));
        myCharController=(CharacterController)GetComponent(typeof(CharacterController));
        // Starting silent prevents a burst of sound before the first Update sets the volume.
        myAudioSource.volume=0f;
    }
    public void Update()
    {
        // Any nonzero movement axis counts as moving, but movement in the air still mutes the
        // source.
        if(Input.GetAxis("Horizontal")!=0||Input.GetAxis("Vertical")!=0)
        {
        if(myCharController.isGrounded)
        {
        myAudioSource.volume=0.1f;
        }
        else{
        myAudioSource.volume=0f;
        }
        }
        else{
        myAudioSource.volume=0;
        }
        if(Input.GetAxis("Jump")!=0&&myCharController.isGrounded)
        {
        // hasJumped holds until Jump is released, so each grounded jump sounds once.
        if(hasJumped==false)
        {
        hasJumped=true;
        // PlayClipAtPoint plays through its own temporary source, so the jump sound does not
        // depend on myAudioSource's current volume.
        AudioSource.PlayClipAtPoint(jumpSound,this.transform.position,1f);
        }
        }
        if(Input.GetAxis("Jump")==0)
        {
        hasJumped=false;
        }
    }
}
