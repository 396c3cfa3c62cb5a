/*
 * Caches the Flame components under this object and switches all of their GameObjects on or off
 * together.
 */
using UnityEngine;

public class MakeFlamesGonzo : MonoBehaviour
{
    private Flame[] flames;

    // Start is called before the first frame update
    void Start()
    {
        flames = GetComponentsInChildren<Flame>();
    }

    public void MakeVisible()
    {
        foreach (var item in flames)
        {
            item.gameObject.SetActive(true);
            // Rerunning Start reapplies each flame's Animator offset after its object is
            // reactivated.
            item.Start();
        }
    }

    public void MakeInvisible()
    {
         foreach (var item in flames)
        {
            item.gameObject.SetActive(false);
        }
    }
}
