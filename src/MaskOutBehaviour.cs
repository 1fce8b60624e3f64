/*
 * When QCAR is enabled at start, replaces every material on the renderer with maskMaterial and
 * keeps the slot count.
 */
using UnityEngine;

public class MaskOutBehaviour : MaskOutAbstractBehaviour
{

    void Start()
    {
        if(QCARRuntimeUtilities.IsQCAREnabled())
        {
            int numOfMaterials = renderer.materials.Length;       
            // A single slot is set directly; several slots need a new array of the same length,
            // filled entry by entry.
            if (numOfMaterials == 1)
            {
                renderer.sharedMaterial = maskMaterial;
            }
            else
            {
                Material[] materials = new Material[numOfMaterials];
                for (int i = 0; i < numOfMaterials; i++)
                {
                    materials[i] = maskMaterial;
                }
                renderer.sharedMaterials = materials;
            }
        }
    }
}
