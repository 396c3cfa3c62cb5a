/*
 * Keeps each star inside a cube of side StarsInfo.size centred on the player. When the player
 * moves more than half a side away on any axis, the star jumps a full side toward them, so a fixed
 * set of stars seems endless; ExecuteInEditMode runs this in the editor too.
 */
using UnityEngine;

public static class StarsInfo
{
    public static float size = 50;
}

[ExecuteInEditMode]
public class StarBehavior : MonoBehaviour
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
        thisTF = GetComponent<Transform>();
        // For example, with the player at x 100 and the star at 70, the gap of 30 exceeds 25, so
        // the star moves to 120 and ends up 20 ahead. Each axis moves one step per frame, so a gap
        // above 75 takes several frames.
        if(player.position.x - thisTF.position.x > StarsInfo.size/2)
        {
            thisTF.position += Vector3.right*StarsInfo.size;
        }
        if (player.position.x - thisTF.position.x < -StarsInfo.size / 2)
        {
            thisTF.position -= Vector3.right * StarsInfo.size;
        }
        if (player.position.y - thisTF.position.y > StarsInfo.size / 2)
        {
            thisTF.position += Vector3.up * StarsInfo.size;
        }
        if (player.position.y - thisTF.position.y < -StarsInfo.size / 2)
        {
            thisTF.position -= Vector3.up * StarsInfo.size;
        }
        if (player.position.z - thisTF.position.z > StarsInfo.size / 2)
        {
            thisTF.position += Vector3.forward * StarsInfo.size;
        }
        if (player.position.z - thisTF.position.z < -StarsInfo.size / 2)
        {
            thisTF.position -= Vector3.forward * StarsInfo.size;
        }
    }
}
