/*
 * Spawns obstacles ahead of the player in alternating static and dynamic cycles, and hides them
 * once the player has passed them. A coroutine calls DoKeepGeneratingObstacles every `seconds`
 * seconds. Each call places one not-yet-used entry from the current cycle's array zDistance ahead
 * of the player and records it in the shared lists and counter. Update runs InactiveObstacles each
 * frame, which hides passed objects and toggles the power button through addPowerScriptObject.
 * When a cycle completes, it clears that state and switches to the other obstacle type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

    public class ObstaclesControlScript : MonoBehaviour {
    private const int STATIC_OBSTACLES = 0;
    private const int DYNAMIC_OBSTACLES = 1;
    private const int FROM = 0;
    /// <summary>
    /// With the exclusive int upper bound of Random.Range, Random.Range(STATIC_OBSTACLES, TO)
    /// yields only 0 or 1, which is one of the two obstacle types.
    /// </summary>
    private const int TO = 2;
    /// <summary>
    /// Slot 14 is overwritten at run time with either a randomly chosen owned power object or
    /// extraSet.
    /// </summary>
    public GameObject[] staticObstacles;
    public GameObject[] dynamicObstacles;
    public GameObject[] powersArray;
    public float seconds;
	public float zDistance;
    public GameObject PlayerObject;

    private int[] randomXPositions = {-6, 0, 6};
	private GameObject generatedObject;
    private float initialZ;
    /// <summary>
    /// Indices already placed in the current cycle, which keep GenerateUniqueRandomInt from
    /// repeating one; cleared at the end of each cycle.
    /// </summary>
    private List<int> usedValuesList;
    private List<GameObject> generatedObstaclesList; 
    /// <summary>
    /// Unlike generatedObstaclesList, this list is not reset with the cycle, so it keeps every
    /// object placed since OnEnable.
    /// </summary>
    private List<GameObject> tempObstaclesList;
    /// <summary>
    /// Number of objects placed in the current cycle; it also gates placement against the array
    /// length.
    /// </summary>
    private int counter;
    public int obstType;
    private IEnumerator coroutine;
    private int inActiveCounter;
    private int i;
    private int j;
    private int k;
    private int previousObstType;
    public PowerManagerScript powerManagerScriptObject;
    private string powerName;
    private Vector3 mVector;
    private Transform playerTransform;
    private Transform obstTransform;
    public AddPowersScript addPowerScriptObject;
    public HelmetPower helmetPowerObject;
    public bool powerIsOnRoad;
    /// <summary>
    /// Movers toggled together by Activate/DeActivateTranslateScript.
    /// </summary>
    private TranslateObject[] scripts;
    private int staticSetActive;
    private int staticSet2active;
    public GameObject extraSet;
    private int maxNumbers;
    private List<int> uniqueNumbers;
    private List<int> finishedNumbers;
    private List<int> powersList;
    private List<GameObject> temp;

	void OnEnable(){
        // FindObjectsOfTypeAll also returns components on inactive objects, so movers that are
        // currently hidden are included.
        scripts = Resources.FindObjectsOfTypeAll(typeof(TranslateObject)) as TranslateObject[];
        playerTransform = PlayerObject.transform;
        usedValuesList = new List<int>();
        generatedObstaclesList = new List<GameObject>();
        tempObstaclesList = new List<GameObject>();
        uniqueNumbers = new List<int>();
        finishedNumbers = new List<int>();
        powersList = new List<int>();
        temp = new List<GameObject>();

        // The lists must exist before this call, because StartCoroutine runs GenerateObstacles up
        // to its first yield at once, and that places the first object.
        StartMyCoroutine();
	}
		
    public void StartMyCoroutine(){
        // The first cycle is always dynamic.
        obstType = 1;
        previousObstType = obstType;

        coroutine = GenerateObstacles();
        StartCoroutine(coroutine);
    }

    IEnumerator GenerateObstacles() {
        while (true) {
            DoKeepGeneratingObstacles();
            yield return new WaitForSeconds(seconds);
        }
    }

    public void StopMyCoroutine(){
        StopCoroutine(coroutine);
    }
    
    private void Update()
    {
        InactiveObstacles();
        // When the object in slot 14 becomes inactive, for example after it is hidden as passed,
        // the slot falls back to extraSet.
        if (staticObstacles[14] != null)
        {
            if (!staticObstacles[14].activeInHierarchy)
            {
                staticObstacles[14] = extraSet;
            }
        }
       

    }

    IEnumerator doPanelIntract()
    {
        //wait for 3 seconds
        yield return new WaitForSeconds(3);
        // Re-enables the power button three seconds after a power object leaves the road.
        addPowerScriptObject.buttonInteractable();
    }
    

   private void DoKeepGeneratingObstacles()
    {
        Debug.Log("DoKeepGeneratingObstacles");
        SetCoinsVisible();
        if (obstType == STATIC_OBSTACLES)
        {
            
            // j is reset to 0 only at cycle end, so the power pick below runs once per static
            // cycle.
            if(j==0)
            {
                temp = new List<GameObject>();

                //get active power objects that user own
                foreach(GameObject go in powersArray)
                {
                    if(go.activeInHierarchy)
                    {
                        temp.Add(go);
                    }
                }                
                // powersList is a random permutation of 0..temp.Count-1, and the last index wins
                // slot 14. For example, with three owned powers and a permutation of [2,0,1], slot
                // 14 gets temp[1].
                powersList = GenerateRandomList(temp.Count);
                if (powersList.Count>0)
                {
                    foreach (int item in powersList)
                    {
                        staticObstacles[14] = temp[item];
                    }
                }
                else//if no power object has been owned
                {
                    staticObstacles[14] = extraSet;
                }
                j++;
            }           
            if (counter < staticObstacles.Length)
            {
                // This is called only while counter < Length. Because usedValuesList then holds
                // fewer indices than the array has, a free index exists and the retry loop ends.
                int rand = GenerateUniqueRandomInt(FROM, staticObstacles.Length, staticObstacles);
                usedValuesList.Add(rand);
                GameObject obj = staticObstacles[rand];                 
                // Power objects keep their current active state. The one in slot 14 was chosen
                // because it was already active.
                if(obj.name.Equals("kite")|| obj.name.Equals("twox")|| obj.name.Equals("eyeglass") 
                                          || obj.name.Equals("fourx")|| obj.name.Equals("shield")|| obj.name.Equals("magnet"))
                {
                    //power set is not activated here
                }
                else
                {
                    obj.SetActive(true);
                }
                
                tempObstaclesList.Add(obj);
                generatedObstaclesList.Add(obj);
                SetXPosition(obj);                
                counter++;
            }
        }
        else if (obstType == DYNAMIC_OBSTACLES)
        {
            if (counter < dynamicObstacles.Length)
            {
                int rand = GenerateUniqueRandomInt(FROM, dynamicObstacles.Length, dynamicObstacles);
                usedValuesList.Add(rand);
                GameObject obj = dynamicObstacles[rand];
                obj.SetActive(true);
                tempObstaclesList.Add(obj);
                generatedObstaclesList.Add(obj);
                SetXPosition(obj);
                counter++;
            }
        }
    }

    private void InactiveObstacles()
    {
        // Counted afresh each frame: every placed obstacle the player is past, hidden or not.
        inActiveCounter = 0;
        if (generatedObstaclesList.Count > 0)
        {
            foreach (GameObject activeObstacle in generatedObstaclesList)
            {
                // Only these three power names drive powerIsOnRoad and the button, and only while
                // they are visible.
                if (activeObstacle.name.Equals("kite") || activeObstacle.name.Equals("shield") || activeObstacle.name.Equals("eyeglass"))
                {
                    if (activeObstacle.activeInHierarchy)
                    {
                        powerIsOnRoad = true;
                        addPowerScriptObject.buttonNonInteractable();
                    }
                }

                // An object counts as passed once the player is more than 25 units beyond it. For
                // example, an obstacle at z 100 is passed when the player's z exceeds 125.
                float activeObstaclePositionZ = activeObstacle.transform.position.z + 25f;
                float playerPositionZ = playerTransform.position.z;

                if (playerPositionZ > activeObstaclePositionZ)
                {
                    inActiveCounter++;
                    if (activeObstacle.name.Equals("kite") || activeObstacle.name.Equals("shield") || activeObstacle.name.Equals("eyeglass"))
                    {
                        if (activeObstacle.activeInHierarchy)
                        {
                            powerIsOnRoad = false;
                            // This runs only if the power was still visible, so the button is
                            // re-enabled once per power object passed.
                            StartCoroutine("doPanelIntract");
                        }
                    }
                    activeObstacle.SetActive(false);
                }
            }
        }

        // && binds tighter than ||. A static cycle ends only when every placed obstacle has been
        // passed; a dynamic cycle ends once all are placed.
        if ((obstType == STATIC_OBSTACLES && counter == staticObstacles.Length) && counter == inActiveCounter
             || (obstType == DYNAMIC_OBSTACLES && counter == dynamicObstacles.Length))
        {
            counter = 0;
            inActiveCounter = 0;
            usedValuesList.Clear();
            generatedObstaclesList.Clear();
            powersList.Clear();
            temp.Clear();
            // Together, the two checks below always flip the type away from previousObstType. With
            // a previous value of 1, a roll of 1 becomes 0; with a previous value of 0, a roll of
            // 0 becomes 1. The cycles therefore strictly alternate.
            obstType = Random.Range(STATIC_OBSTACLES, TO);
            i = 0;//useful for one time only power set
            j = 0;//useful for one time only static set I
            k = 0;//usefulfor one time only static set II
            if (obstType == previousObstType && obstType == DYNAMIC_OBSTACLES)
            {
                obstType = STATIC_OBSTACLES;
            }
            if (obstType == previousObstType && obstType == STATIC_OBSTACLES)
            {
                obstType = DYNAMIC_OBSTACLES;
            }
            previousObstType = obstType;
        }
        // This pass also hides passed objects from earlier cycles. Objects reused in the current
        // cycle have been moved ahead of the player, so they are not affected.
        if (tempObstaclesList.Count > 0)
        {
            for (int i = 0; i < tempObstaclesList.Count; i++)
            {
                GameObject obj = tempObstaclesList[i];
                float activeObstaclePositionZ = obj.transform.position.z+25f;
                float playerPositionZ = playerTransform.position.z ;
                if (playerPositionZ > activeObstaclePositionZ)
                {                    
                    if (obj.name.Equals("kite") || obj.name.Equals("shield") || obj.name.Equals("eyeglass"))
                    {
                        if (obj.activeInHierarchy)
                        {
                            powerIsOnRoad = false;
                            StartCoroutine("doPanelIntract");
                        }
                    }
                    obj.SetActive(false);
                    
                }

            }
        }
                
    }

    /// <summary>
    /// The returned list is the finishedNumbers field itself. Clearing powersList at cycle end
    /// therefore empties finishedNumbers for the next call, and uniqueNumbers ends each call empty
    /// because every value added is removed.
    /// </summary>
    public List<int> GenerateRandomList(int maxNumbers)
    {
        for (int i = 0; i < maxNumbers; i++)
        {
            uniqueNumbers.Add(i);
        }



        for (int i = 0; i < maxNumbers; i++)
        {
            // Each draw takes a remaining value and removes it. With maxNumbers 3, a draw order of
            // 1, 2, 0 gives [1, 2, 0]; with maxNumbers 0, the result is empty.
            int index = uniqueNumbers[Random.Range(0, uniqueNumbers.Count)];
            finishedNumbers.Add(index);
            uniqueNumbers.Remove(index);

        }

        return finishedNumbers;
    }

    /// <summary>
    /// Enables every TranslateObject found in OnEnable; each enabled one moves its object along -z
    /// by moveSpeed per second.
    /// </summary>
    void ActivateTranslateScript()
    {       
        for (int i = 0; i < scripts.Length; i++)
        {
            scripts[i].enabled = true;
        }
    }

    void DeActivateTranslateScript()
    {
        for (int i = 0; i < scripts.Length; i++)
        {
            scripts[i].enabled = false;
        }
    }


    //generates unique random intgers
    int GenerateUniqueRandomInt(int min, int max, GameObject[] currentObstArray)
    {
        // The int overload excludes max, so indices run from min to max-1. The loop redraws until
        // it hits an index not yet used this cycle.
        int rand = Random.Range(min, max);
        while (usedValuesList.Contains(rand))
        {
            rand = Random.Range(min, max);
        }
        return rand;
    }    
    
    public void SetCoinsVisible()
    {
        // FindGameObjectsWithTag returns only active objects, so the renderers of inactive coins
        // are left unchanged.
        GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");
        foreach (GameObject coin in coins)
        {
            coin.GetComponent<Renderer>().enabled = true;
        }
    }
    //places the object zDistance ahead of the player
    private void SetXPosition(GameObject obst)
    {
        mVector.x = obst.transform.position.x;
        mVector.y = obst.transform.position.y;
        // Keeps the object's x and y. For example, a player at z 40 with a zDistance of 60 puts
        // the obstacle at z 100.
        mVector.z = playerTransform.position.z+zDistance;
        obst.transform.position = mVector;
    }

    void OnDisable() {
        StopMyCoroutine();        
        // Resets the cycle count so that re-enabling starts a fresh cycle; OnEnable recreates the
        // lists anyway.
        counter = 0;
        inActiveCounter = 0;
        usedValuesList.Clear();
        generatedObstaclesList.Clear();

    }

    private void OnDestroy()
    {
        // Drops the list references when the component is destroyed.
        usedValuesList = null;
        generatedObstaclesList = null;
        tempObstaclesList = null;
        uniqueNumbers = null;
        finishedNumbers = null;
        powersList = null;
        temp = null;
    }



}
