using UnityEngine;

public class WaveBehave : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    private Transform thisTF;
    [SerializeField]
    private float speed;

    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
    }

    void OnTriggerEnter(Collider col)
    {
        // Any collider tagged "Player" kills the referenced player, not necessarily the object
        // that touched.
        if(col.tag == "Player")
        {
            Debug.Log("test");
            player.gameObject.SendMessage("Die");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the player in x while moving forward in z at speed units per second.
        thisTF.position = new Vector3(player.position.x, thisTF.position.y, thisTF.position.z);
        thisTF.position += Vector3.forward*Time.deltaTime*speed;
    }
}
