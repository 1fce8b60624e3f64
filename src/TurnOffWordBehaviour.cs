/*
 * When QCAR is enabled, removes the MeshRenderer on Awake and destroys a child named Text.
 */
using System;
using UnityEngine;

public class TurnOffWordBehaviour : MonoBehaviour
{
    void Awake()
    {        
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            MeshRenderer renderer = GetComponent<MeshRenderer>();
            UnityEngine.Object.Destroy(renderer); 
            Transform t = transform.FindChild("Text");
            // The Text child is optional, so its absence is skipped.
            if (t != null)
            {
                Destroy(t.gameObject);
            }
        }
    }
}
