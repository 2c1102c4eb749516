/*
 * Builds track pieces under anchor objects. Awake fills the two fixed anchors with the first two
 * surface prefabs, each paired with the first obstacle prefab. LevelCreation adds a random surface
 * and a random obstacle under any anchor it is given. Each spawned piece is parented to its anchor
 * so it moves with it.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour
{
    public static LevelHandler instance;

    public GameObject[] LoadLevelArray;
    public GameObject[] LoadObsticlelArray;

    public GameObject pln1;

    public GameObject pln2;
    public GameObject surface1;
    public GameObject surface2;

    void Awake()
    {
        // Fixed indices are read here, so LoadLevelArray needs at least two entries and
        // LoadObsticlelArray at least one.
        instance = this;
        surface1 = Instantiate(LoadLevelArray[0], pln1.transform.position, pln1.transform.rotation);
        GameObject aObs = Instantiate(LoadObsticlelArray[0], pln1.transform.position, pln1.transform.rotation);
        surface1.transform.parent = pln1.transform;
    
        aObs.transform.parent = pln1.transform;
    
        surface2 = Instantiate(LoadLevelArray[1], pln2.transform.position, pln2.transform.rotation);
        GameObject bObs = Instantiate(LoadObsticlelArray[0], pln2.transform.position, pln2.transform.rotation);
        surface2.transform.parent   =   pln2.transform;
    
        bObs.transform.parent   =   pln2.transform;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void LevelCreation(GameObject GenerationPos)
    {
        // The integer Random.Range excludes its maximum, so each index runs from 0 to length minus
        // one.
        int ind = Random.Range(0, LoadLevelArray.Length);
        int ObstInd = Random.Range(0, LoadObsticlelArray.Length);
    
        GameObject tempSurface = Instantiate(LoadLevelArray[ind], GenerationPos.transform.position, GenerationPos.transform.rotation);
        GameObject tempObst = Instantiate(LoadObsticlelArray[ObstInd] , GenerationPos.transform.position , GenerationPos.transform.rotation);
    
        tempSurface.transform.parent    =   GenerationPos.transform;
        tempObst.transform.parent       =   GenerationPos.transform;
    }
}
