using UnityEngine;

public class DestroyOldSpawns : MonoBehaviour
{
    private Transform player;
    private Transform thisTF;
    [SerializeField]
    private float cutoff;

    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
        // Needs an object named exactly "player"; if there is none, Find returns null and this
        // throws.
        player = GameObject.Find("player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Removed once it falls more than cutoff behind the player in z.
        if(thisTF.position.z < player.position.z-cutoff)
        {
            Destroy(gameObject);
        }
    }
}
