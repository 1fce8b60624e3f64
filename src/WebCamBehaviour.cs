/*
 * Concrete WebCamAbstractBehaviour; Unity adds a Camera to the object if one is missing.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{        
}
