/*
 * Drives the ship each frame. It steers the facing toward forward tilted by horizontal input and
 * adds thruster force and sail force, both scaled by curves that drop to zero above a speed cap.
 * It also sets the Animator's isOpen flag from a boost-layer box check, and shows or hides the
 * flames when sail speed starts or stops.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private Transform thisTF;
    private Rigidbody thisRB;
    private SailSpeed thisSail;
    [SerializeField]
    private MakeFlamesGonzo flames;
    private bool isBoosted;
    public bool isOpen;
    [SerializeField]
    private LayerMask boostMask;

    [SerializeField]
    private float solarPower;
    [SerializeField]
    private AnimationCurve solarCurve;
    [SerializeField]
    private float maxSolarSpeed;
    [SerializeField]
    private float thrusterSpeed;
    [SerializeField]
    private AnimationCurve thrusterCurve;
    [SerializeField]
    private float maxThrusterSpeed;
    [SerializeField]
    private float rotsSpeed;

    // Start is called before the first frame update
    void Start()
    {
        thisTF = GetComponent<Transform>();
        thisRB = GetComponent<Rigidbody>();
        thisSail = GetComponent<SailSpeed>();
    }

    // Update is called once per frame
    void Update()
    {
        // The box has a half-extent of 1 on each axis around the ship, in the ship's rotation.
        isOpen = Physics.CheckBox(thisTF.position, Vector3.one, thisTF.rotation, boostMask);
        GetComponent<Animator>().SetBool("isOpen", isOpen);

        Vector2 inputs = new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"));
        float mySpeed = thisRB.velocity.magnitude;

        // The target direction is forward plus input.x to the right, so input.x of 1 aims 45°.
        // Stronger vertical input in either direction turns faster, with t rising from 0.1 to 0.8.
        thisTF.rotation = Quaternion.Slerp(thisTF.rotation, Quaternion.LookRotation(Vector3.forward+Vector3.right*inputs.x), 0.1f+0.7f*Mathf.Abs(inputs.y));

        float thrustersScale = 0;
        if(mySpeed > maxThrusterSpeed)
        {
            thrustersScale = 0;
        }
        else
        {
             thrustersScale = thrusterCurve.Evaluate(mySpeed/maxThrusterSpeed);
        }
        
        // Thrust stays on for forward or neutral vertical input; only input below -0.01 cuts it.
        if(inputs.y > -0.01f)
        {
            thisRB.AddForce(thisTF.forward*Time.deltaTime*thrusterSpeed*thrustersScale);
        }
        


        float solarScale = 0;
        if(mySpeed > maxSolarSpeed)
        {
            solarScale = 0;
        }
        else
        {
             solarScale = solarCurve.Evaluate(mySpeed/maxSolarSpeed);
        }

        

        // The change is edge-triggered, so the flames are toggled once per change rather than
        // every frame.
        if(thisSail.speed > 0 && !isBoosted)
        {
            isBoosted = true;
            flames.MakeVisible();
        }
        else if(thisSail.speed <= 0 && isBoosted)
        {
            isBoosted = false;
            flames.MakeInvisible();
        }
        
        thisRB.AddForce(thisTF.forward*thisSail.speed*Time.deltaTime*solarPower*solarScale);
    }
}
