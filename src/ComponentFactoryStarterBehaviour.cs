/*
 * On Awake, sets BehaviourComponentFactory.Instance to a new VuforiaBehaviourComponentFactory,
 * replacing any earlier value.
 */
using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
    void Awake()
    {
        BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
    }
}
