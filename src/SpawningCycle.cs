using UnityEngine;

public class SpawningCycle : MonoBehaviour
{
    private Transform thisTF;
    private float lastSpawn;
    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
        lastSpawn = thisTF.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        // Spawns once per 10 units of forward z travel, and at most once per frame even after a
        // large jump.
        if(thisTF.position.z > lastSpawn)
        {
            SpawnCycle();
            lastSpawn += 10;
        }
    }

    void SpawnCycle()
    {
        // Reaches Spawn methods on this object and its children, including private ones.
        BroadcastMessage("Spawn");
    }
}
