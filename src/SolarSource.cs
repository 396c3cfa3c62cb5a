using UnityEngine;

public class SolarSource : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    private Transform thisTF;
    private SailSpeed sailScript;
    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
        sailScript = player.GetComponent<SailSpeed>();
    }

    // Update is called once per frame
    void Update()
    {
        // Pushes along the line from this source to the player, so the sail gets most when facing
        // away from it.
        sailScript.AddSpeed(player.position-thisTF.position);
    }
}
