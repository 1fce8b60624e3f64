/*
 * Gives ImageTargetAbstractBehaviour a concrete subclass that adds nothing of its own.
 */
using UnityEngine;

public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
{
}
