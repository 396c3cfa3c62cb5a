using UnityEngine;

public class inputDebug : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 inputs = new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical"));
        Vector3 inputs2 = new Vector3(Input.GetAxis("Sideways"), 0, Input.GetAxis("Frontal"));
        // Draws both input pairs from the world origin in the Scene view; the Sideways and Frontal
        // axes must exist in the input settings.
        Debug.DrawLine(Vector3.zero, inputs, Color.blue);
        Debug.DrawLine(Vector3.zero, inputs2, Color.green);
    }
}
