using UnityEngine;

public class pointAt : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    private Transform thisTF;
    // Start is called before the first frame update
    void Start()
    {
       thisTF = GetComponent<Transform>(); 
    }

    // Update is called once per frame
    void Update()
    {
        // Faces the player every frame.
        thisTF.LookAt(player);
    }
}
