/*
 * Each frame the player overlaps this capsule, pushes the player's sail along the tunnel's forward
 * direction. A sound plays on the first overlap.
 */
using UnityEngine;

public class WindTunnel : MonoBehaviour
{
    private SailSpeed sail;
    private CapsuleCollider col;
    private Transform thisTF;
    [SerializeField]
    private LayerMask playerMask;

    [SerializeField]
    private AudioClip clip;
    private bool clipPlayed;

    // Start is called before the first frame update
    void Start()
    {
        col = GetComponent<CapsuleCollider>();
        thisTF = GetComponent<Transform>();

        sail = GameObject.Find("player").GetComponent<SailSpeed>();
    }

    // Update is called once per frame
    void Update()
    {
        // The capsule runs from this position for height units along forward, using the collider's
        // radius.
        if(Physics.CheckCapsule(thisTF.position, thisTF.position+thisTF.forward*col.height, col.radius, playerMask))
        {
            sail.AddSpeed(thisTF.forward);
            if (!clipPlayed)
            {
                sail.GetComponent<AudioSource>().PlayOneShot(clip, 1f);
                clipPlayed = true;
            }
        }
    }
}
