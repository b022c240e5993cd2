/*
 * Removes its game object at start when the saved progress is below levelToLimit. With
 * levelToLimit 5 and a saved level of 3, the object is destroyed.
 */
using UnityEngine;
public class limitMeToLevel : MonoBehaviour
{
    public int levelToLimit;
    public void Start()
    {
        // GetInt returns 0 for a missing key, so on a fresh save any levelToLimit above 0 removes
        // the object.
        if(PlayerPrefs.GetInt("currentLevel")<levelToLimit)
        {
        Debug.Log("deleted myself");
        Destroy(this.gameObject);
        }
    }
    public void Update()
    {
    }
}
