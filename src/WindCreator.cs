/*
 * Builds a chain of wind pieces under this object: a root piece at the origin, then segments more.
 * Each is parented to the one before, placed 10 units ahead and turned by tilt, so the tilt adds
 * up into a curve.
 */
using UnityEngine;

public class WindCreator : MonoBehaviour
{
    [SerializeField]
    private int segments;
    [SerializeField]
    public float tilt;
    [SerializeField]
    private GameObject windpeice;
    private GameObject firstPiece;

    [ContextMenu("CreateWind")]
    public void CreateWind()
    {
        // Destroying the previous root also removes its descendants, so a rebuild replaces the
        // chain instead of stacking copies.
        DestroyImmediate(firstPiece);
        GameObject currentPeice = Instantiate(windpeice, GetComponent<Transform>());
        currentPeice.GetComponent<Transform>().localPosition = Vector3.zero;
        currentPeice.GetComponent<Transform>().localRotation = Quaternion.Euler(Vector3.zero);
        firstPiece = currentPeice;
        for(int i = 0; i < segments; i++)
        {
            currentPeice = Instantiate(windpeice, currentPeice.GetComponent<Transform>());
            currentPeice.GetComponent<Transform>().localPosition = Vector3.forward*10;
            currentPeice.GetComponent<Transform>().localRotation = Quaternion.LookRotation(Vector3.forward+Vector3.right*tilt);
        }
    }
}
