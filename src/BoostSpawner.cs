/*
 * Works like the asteroid spawner but sparser: it walks across the box collider's width in steps
 * of 20–102, starting up to 500 in. At each stop it has a 35% chance to place a wind maker, give
 * it a small random tilt, and build its chain of segments.
 */
using UnityEngine;

public class BoostSpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject windMaker;
    private BoxCollider box;
    private Transform thisTF;

    // Start is called before the first frame update
    void Start()
    {
        box = GetComponent<BoxCollider>();
        thisTF = GetComponent<Transform>();
    }

    void Spawn()
    {
        float distance = -box.size.x/2;
        distance += Random.Range(0f, 500f);
        float depthDistance;
        while (distance < box.size.x/2)
        {
            depthDistance = Random.Range(-box.size.z/2, box.size.z/2);
            // The integer range covers 0–99, so only values 0–34 pass: 35 chances in 100.
            if (Random.Range(0,100)<35)
            {
                GameObject newWind = Instantiate(windMaker, thisTF.position+box.center+Vector3.right*distance, thisTF.rotation);
                newWind.GetComponent<WindCreator>().tilt = Random.Range(-0.1f,0.1f);
                newWind.GetComponent<WindCreator>().CreateWind();
            }

            distance += Random.Range(20f, 102f);
        }
    }
}
