using UnityEngine;

public class CameraRigFollow : MonoBehaviour
{
    private Transform thisTF;
    [SerializeField]
    private Transform player;
    [SerializeField]
    private Transform rotTarget;
    [SerializeField]
    private float rotSpeed;
    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Copies position only, so the rig's rotation is left as it is.
        thisTF.position = player.position;
    }
}
