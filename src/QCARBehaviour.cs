/*
 * Requires a Camera and, on construction, gives the base class a new AndroidUnityPlayer.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
    QCARBehaviour() : base()
    {
        mAndroidUnityPlayer = new AndroidUnityPlayer();
    }
}
