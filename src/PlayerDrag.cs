/*
 * Bleeds off speed when the velocity points away from the ship's facing. It then bends the
 * velocity toward that facing while keeping the magnitude.
 */
using UnityEngine;

public class PlayerDrag : MonoBehaviour
{
    private Transform thisTF;
    private Rigidbody thisRB;
    [SerializeField] 
    private float headingDrag;
    [SerializeField]
    private float headingCorrection;
    
    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
        thisRB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 heading = thisTF.forward;
        // The distance between unit vectors runs from 0 when aligned to 2 when opposite. Dividing
        // by 2.5 caps it at 0.8 before headingDrag scales it.
        float dragDir = Vector3.Distance(heading, thisRB.velocity.normalized);
        dragDir /= 2.5f;
        thisRB.velocity = thisRB.velocity*(1-dragDir*headingDrag*Time.deltaTime);
        float mag = thisRB.velocity.magnitude;
        Vector3 newDir = Vector3.Slerp(thisRB.velocity.normalized, heading, headingCorrection*Time.deltaTime).normalized;
        thisRB.velocity = newDir*mag;
    }
}
