/*
 * A collectible that the player picks up on contact, adding one to the count kept by the player's
 * crystalController and then removing itself.
 */
using UnityEngine;
[System.Serializable]
public class crystal : MonoBehaviour
{
    public virtual void Start()
    {
        Vector3 pos = transform.position;
        // Both bounds are ints, so the crystal is lifted by a whole number from 0 to 14.
        pos.y += Random.Range(0, 15);
        transform.position = pos;
        thePlayer = GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && !iAmActivated)
        {
            setMeOff();
            iAmActivated = true;
            AudioSource.PlayClipAtPoint(collectedSound, transform.position, .7f);
        }
    }

    public virtual void setMeOff()
    {
        ((crystalController)thePlayer.gameObject.GetComponent(typeof(crystalController))).crystalCount++;
        Object.Destroy(gameObject);
    }

    public GameObject thePlayer;
    public bool iAmActivated = false;
    public AudioClip collectedSound;
}
