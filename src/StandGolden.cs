/*
 * Sets every material slot of the object's renderer to newMaterial in golden or to newMaterial2 in
 * silver.
 */
using UnityEngine;

public class StandGolden : MonoBehaviour
{
    public Renderer myRend;
    public int x;
    public Material[] mats;

    public Material newMaterial;
    public Material newMaterial2;

    public void golden()
    {
        myRend = gameObject.GetComponent<Renderer>();
        mats = myRend.materials;
        // Renderer.materials returns a copy, so the edited array takes effect only when it is
        // assigned back. Here that happens on each pass through the loop.
        for (x = 0; x < myRend.materials.Length; x++)
        {
            mats[x] = newMaterial;
            myRend.materials = mats;
        }
    }
    public void silver()
    {
        myRend = gameObject.GetComponent<Renderer>();
        mats = myRend.materials;
        for (x = 0; x < myRend.materials.Length; x++)
        {
            mats[x] = newMaterial2;
            myRend.materials = mats;
        }
    }
}
