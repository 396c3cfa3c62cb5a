using UnityEngine;

public class RigTargetBehavior : MonoBehaviour
{
    private Transform thisTF;
    [SerializeField]
    private Transform player;
    [SerializeField]
    private Transform cameraRig;
    [SerializeField]
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Matches the player's full pose exactly every frame.
        thisTF.position = player.position;
        thisTF.rotation = player.rotation;
    }
}
