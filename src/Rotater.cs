using UnityEngine;

public class Rotater : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Spins at 1.2, 2.4 and 3.6 degrees per second on x, y and z.
        transform.Rotate(new Vector3(15, 30, 45) * 0.08f * Time.deltaTime);
    }
}
