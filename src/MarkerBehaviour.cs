/*
 * Gives MarkerAbstractBehaviour a concrete subclass that adds nothing of its own.
 */
using UnityEngine;

public class MarkerBehaviour : MarkerAbstractBehaviour
{
}
