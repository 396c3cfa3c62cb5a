/*
 * Each time Spawn is invoked, places a row of asteroid copies across the x width of this object's
 * box collider, separated by random gaps.
 */
using UnityEngine;

public class AsteroidSpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject asteroid;
    private BoxCollider box;
    private Transform thisTF;

    // Start is called before the first frame update
    void Start()
    {
        box = GetComponent<BoxCollider>();
        thisTF = GetComponent<Transform>();
    }

    /// <summary>
    /// Reached by name, for example through SpawningCycle's BroadcastMessage("Spawn"). The first
    /// asteroid sits 0–102 in from the minus-x edge and each later gap is 4–102, so a narrow box
    /// may get none.
    /// </summary>
    void Spawn()
    {
        float distance = -box.size.x/2;
        distance += Random.Range(0f, 102f);
        float depthDistance;
        while (distance < box.size.x/2)
        {
            depthDistance = Random.Range(-box.size.z/2, box.size.z/2);
            Instantiate(asteroid, thisTF.position+box.center+Vector3.right*distance, thisTF.rotation);

            distance += Random.Range(4f, 102f);
        }
    }
}
