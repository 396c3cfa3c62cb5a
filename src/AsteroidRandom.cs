/*
 * Randomizes each asteroid once at start: a vertical nudge within ±1.3, a random facing, and a
 * random spin axis and rate that Update applies every frame by rotating the asteroid about its own
 * position.
 */
using UnityEngine;

public class AsteroidRandom : MonoBehaviour
{
    private Transform thisTF;
    private Vector3 randRot;
    private float randSpeed;
    [SerializeField]
    private Mesh newMesh;
    [SerializeField]
    private MeshFilter mesh;
    [SerializeField]
    private MeshCollider col;

    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
        randRot = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f));
        randSpeed = Random.Range(2f,10f);
        thisTF.position += Vector3.up*Random.Range(-1.3f,1.3f);
        thisTF.rotation = Quaternion.LookRotation(new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f)));
        // Integer Random.Range excludes its maximum, so values 0 to 3 can occur and only 3 passes,
        // giving a one-in-four chance of swapping both the render mesh and the collider mesh.
        if(Random.Range(0, 4) >= 3)
        {
            mesh.mesh = newMesh;
            col.sharedMesh = newMesh;
        }
    }

    // Update is called once per frame
    void Update()
    {
        thisTF.RotateAround(thisTF.position, randRot, randSpeed * Time.deltaTime);
    }
}
