/*
 * Gives SurfaceAbstractBehaviour a concrete subclass that adds nothing of its own.
 */
using UnityEngine;

public class SurfaceBehaviour : SurfaceAbstractBehaviour
{
}
