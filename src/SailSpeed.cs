/*
 * Collects speed contributions each frame through AddSpeed, from solar sources, wind tunnels and
 * rock scraping. LateUpdate publishes the sum in speed and resets the total, so readers in Update
 * see the previous frame's total. Entering a Rock trigger plays effects and keeps adding forward
 * speed for two seconds.
 */
using UnityEngine;

public class SailSpeed : MonoBehaviour
{
    private float newSpeed;
    public float speed;
    private Transform thisTF;

    [SerializeField]
    private AudioClip hitAndBurn;

    [SerializeField]
    private AudioClip hit;
    private bool scraping;
    private float scrapeTime;

    [SerializeField]
    private ParticleSystem particle;

    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Rock")
        {
            particle.Play();
            GetComponent<AudioSource>().PlayOneShot(hitAndBurn);
            scrapeTime = Time.time + 2f;
        }
    }

    void OnCollisionEnter()
    {
        GetComponent<AudioSource>().PlayOneShot(hit);
    }

    void Update()
    {
        scraping =scrapeTime > Time.time;
        if(scraping)
        {
            AddSpeed(thisTF.forward);
        }
    }

    public void AddSpeed(Vector3 direction)
    {
        float dist = Vector3.Distance(thisTF.forward, direction.normalized);
        // A direction matching the facing gives a distance of 0 and adds 1.4. A perpendicular one
        // gives about 1.41 and adds nothing, so only directions just under 90° from the facing
        // count.
        if(1.4f-dist > 0)
        {
            newSpeed += 1.4f - dist;
        }
    }

    void LateUpdate()
    {
        speed = newSpeed;
        newSpeed = 0;
    }
}
