/*
 * A one-shot trigger that sends the player to one of two scenes, chosen at random, on first
 * contact.
 */
using UnityEngine;
[System.Serializable]
public class dragonSpawner : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (!hasFired)
            {
                hasFired = true;
                int theCoin = Random.Range(0, 100);
                // The int Random.Range excludes 100, so values 0 to 69, 70 in 100, load
                // dragonLevel and the other 30 load nightmare.
                if (theCoin < 70)
                {
                    Application.LoadLevel("dragonLevel");
                }
                else
                {
                    Application.LoadLevel("nightmare");
                }
            }
        }
    }

    public bool hasFired = false;
}
