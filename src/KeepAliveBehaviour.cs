/*
 * Concrete KeepAliveAbstractBehaviour; Unity adds a QCARBehaviour to the object if one is missing.
 */
using UnityEngine;

[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
