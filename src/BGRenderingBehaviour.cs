/*
 * Gives BGRenderingAbstractBehaviour a concrete subclass that adds no members of its own.
 */
using UnityEngine;

public class BGRenderingBehaviour : BGRenderingAbstractBehaviour
{        
}
