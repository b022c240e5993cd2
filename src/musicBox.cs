/*
 * Picks one clip at random from mySongs, which must hold at least one, and plays it on a loop at
 * volume 0.7.
 */
using UnityEngine;
[System.Serializable]
public class musicBox : MonoBehaviour
{
    public virtual void Start()
    {
        myAudioSource = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
        myAudioSource.audio.clip = mySongs[Random.Range(0, mySongs.Length)];
        myAudioSource.volume = .7f;
        myAudioSource.Play();
        myAudioSource.loop = true;
    }

    public virtual void Update()
    {
    }

    public AudioClip[] mySongs;
    public AudioSource myAudioSource;
}
