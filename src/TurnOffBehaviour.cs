/*
 * When QCAR is enabled, removes this object's MeshRenderer and MeshFilter on Awake, so its mesh is
 * no longer drawn.
 */
using System;
using UnityEngine;

public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
    void Awake()
    {        
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {            
            MeshRenderer renderer = GetComponent<MeshRenderer>();
            UnityEngine.Object.Destroy(renderer);

            MeshFilter meshFilter = GetComponent<MeshFilter>();
            UnityEngine.Object.Destroy(meshFilter);
        }
    }
}
