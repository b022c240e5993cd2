/*
 * Builds the level while it travels: the object moves forward 20 units per second, drops a random
 * building every buildingDistance seconds until iterations runs out, then places the end building
 * and destroys itself. Start derives the building count, hazard odds and spacing from the saved
 * currentLevel. On its own timer, theRandomizer rolls one number that can add power-ups, crystals,
 * scenic buildings, a poster, a hazard or a dragon spawner.
 */
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class levelGenMain : MonoBehaviour
{
    public virtual void Start()
    {
        // On level 25 the nightmare scene is loaded unless it is already active; the rest of Start
        // still runs after the call.
        if (PlayerPrefs.GetInt("currentLevel") == 25)
        {
            if (Application.loadedLevelName != "nightmare")
                Application.LoadLevel("nightmare");
        }
        // Levels that are multiples of five up to 30 are crystal levels.
        if (PlayerPrefs.GetInt("currentLevel") != 5 && PlayerPrefs.GetInt("currentLevel") != 10 && PlayerPrefs.GetInt("currentLevel") != 15 && PlayerPrefs.GetInt("currentLevel") != 20 && PlayerPrefs.GetInt("currentLevel") != 25 && PlayerPrefs.GetInt("currentLevel") != 30)
        {
            isCrystalLevel = false;
        }
        else
        {
            isCrystalLevel = true;
        }
        myCurrentLevel = PlayerPrefs.GetInt("currentLevel");
        if (!isCrystalLevel)
        {
            // Normal levels get five more buildings than the level number, so level 7 gives 12
            // before the end building; crystal levels use a fixed 75.
            iterations = 5 + myCurrentLevel;
        }
        else
        {
            iterations = 75;
        }
        // myCurrentLevel is an int, so level / 5 is integer division: level 12 gives 18 - 2 = 16,
        // and with randomizer running 0 to 19 a hazard comes on 17, 18 or 19, 3 rolls in 20;
        // crystal level 10 gives 14, so 5 in 20.
        hazardThreshold = 18 - (myCurrentLevel / 5);
        if (isCrystalLevel)
            hazardThreshold -= 2;
        if (buildingDistance == 0)
        {
            // This is only filled in when the inspector left it at zero: level 7 gives 2.7 seconds
            // between buildings, about 54 units at 20 units per second, and level 12's 3.2 is
            // capped to 3.
            buildingDistance = 2f + (myCurrentLevel / 10f);
            if (buildingDistance > 3)
                buildingDistance = 3;
        }
        Object.Instantiate(startBuilding, transform.position, transform.rotation);
    }

    public virtual void Update()
    {
        randomizerCounter += Time.deltaTime;
        if (randomizerCounter >= randomizerCounterLimit)
        {
            theRandomizer();
            randomizerCounter = 0;
        }
        buildCounter += Time.deltaTime;
        transform.Translate(Time.deltaTime * (Vector3.forward * 20));
        // This check comes before the build step, so after the last building the end building
        // waits one more full interval and keeps the same spacing.
        if (iterations <= 0 && !isDone && buildCounter >= buildingDistance)
        {
            endMe();
            isDone = true;
        }
        if (buildCounter >= buildingDistance && iterations > 0)
        {
            Object.Instantiate(allBuildings[Random.Range(0, allBuildings.Length)], transform.position, transform.rotation);
            Vector3 angles = transform.eulerAngles;
            // Int bounds give a turn of -20 to 19 degrees after each building, so the path
            // wanders.
            angles.y += Random.Range(-20, 20);
            transform.eulerAngles = angles;
            iterations--;
            buildCounter = 0;
        }
    }

    public virtual void theRandomizer()
    {
        // One roll from 0 to 19 chooses the extras below, and the bands overlap: a 6 on a crystal
        // level spawns both a crystal and a scenic pair.
        randomizer = Random.Range(0, 20);
        if (randomizer <= 3 && randomizer > -1)
            Object.Instantiate(powerUp[Random.Range(0, powerUp.Length)], powerUpSpawn.transform.position, powerUpSpawn.transform.rotation);
        if (randomizer <= 6 && randomizer > 3 && isCrystalLevel)
        {
            Object.Instantiate(crystalObject, powerUpSpawn.transform.position, powerUpSpawn.transform.rotation);
        }
        if (randomizer > 5)
        {
            GameObject firstScenic = (GameObject)Object.Instantiate(scenicBuilding, buildingPlacer1.transform.position, buildingPlacer1.transform.rotation);
            firstScenic.transform.localScale *= Random.Range(.5f, 2f);
            GameObject secondScenic = (GameObject)Object.Instantiate(scenicBuilding, buildingPlacer2.transform.position, buildingPlacer2.transform.rotation);
            secondScenic.transform.localScale *= Random.Range(.5f, 2f);
        }
        if (randomizer > 15 && bigPoster)
        {
            GameObject poster = (GameObject)Object.Instantiate(bigPoster, transform.position, transform.rotation);
            Vector3 angles = poster.transform.eulerAngles;
            angles.x = 0;
            poster.transform.eulerAngles = angles;
            angles = poster.transform.localEulerAngles;
            angles.z = Random.Range(0f, 360f);
            poster.transform.localEulerAngles = angles;
        }
        if (randomizer > hazardThreshold)
        {
            int index = Random.Range(0, hazards.Length);
            // Hazards keep the prefab's own rotation instead of taking the generator's heading.
            Object.Instantiate(hazards[index], transform.position, hazards[index].transform.rotation);
        }
        // A dragon spawner needs a 10 and then a coin of 91 to 99, about 9 in every 2000 rolls.
        if (randomizer == 10)
        {
            int theCoin = Random.Range(0, 100);
            if (theCoin > 90 && dragonSpawnObject)
            {
                Object.Instantiate(dragonSpawnObject, powerUpSpawn.transform.position, powerUpSpawn.transform.rotation);
            }
        }
    }

    public virtual void endMe()
    {
        Object.Instantiate(endBuilding, transform.position, transform.rotation);
        Object.Destroy(gameObject);
    }

    public virtual void buildMyCityScape()
    {
        // Lays out the whole run at once along the local x axis, using buildingDistance as a
        // distance rather than as seconds.
        Object.Instantiate(startBuilding, transform.position, transform.rotation);
        int i = 0;
        while (i < iterations)
        {
            Vector3 pos = transform.localPosition;
            pos.x += buildingDistance;
            transform.localPosition = pos;
            Object.Instantiate(allBuildings[Random.Range(0, allBuildings.Length)], transform.position, transform.rotation);
            Vector3 angles = transform.localEulerAngles;
            angles.z += Random.Range(-20, 20);
            transform.localEulerAngles = angles;
            i++;
        }
        Vector3 endPos = transform.localPosition;
        endPos.x += buildingDistance;
        transform.localPosition = endPos;
        Object.Instantiate(endBuilding, transform.position, transform.rotation);
    }

    public int iterations = 0;
    public float buildingDistance;
    public GameObject startBuilding;
    public GameObject endBuilding;
    public GameObject[] allBuildings;
    public GameObject[] hazards;
    public float buildCounter = 0;
    public bool isDone = false;
    public Transform buildingPlacer1;
    public Transform buildingPlacer2;
    public GameObject bigPoster;
    public GameObject scenicBuilding;
    public int randomizer = 0;
    public float randomizerCounter = 0;
    public float randomizerCounterLimit;
    public GameObject[] powerUp;
    public Transform powerUpSpawn;
    public int myCurrentLevel;
    public float hazardThreshold;
    public bool isCrystalLevel;
    public GameObject crystalObject;
    public GameObject dragonSpawnObject;
}
