/*
 * Sets the Animator's offset parameter to one eighth of the serialized offset.
 */
using UnityEngine;

public class Flame : MonoBehaviour
{
    [SerializeField]
    private float offset;
    public void Start()
    {
        GetComponent<Animator>().SetFloat("offset", offset * 0.125f);
    }
}
