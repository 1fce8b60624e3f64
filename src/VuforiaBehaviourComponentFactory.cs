using UnityEngine;

/// <summary>
/// Adds the game's concrete behaviours when the AR library asks for them.
/// </summary>
public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
{
	public ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject) { return gameObject.AddComponent<ImageTargetBehaviour>(); }
	public MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject) { return gameObject.AddComponent<MarkerBehaviour>(); }
	public MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject) { return gameObject.AddComponent<MultiTargetBehaviour>(); }
	public PropAbstractBehaviour AddPropBehaviour(GameObject gameObject) { return gameObject.AddComponent<PropBehaviour>(); }
	public SurfaceAbstractBehaviour AddSurfaceBehaviour(GameObject gameObject) { return gameObject.AddComponent<SurfaceBehaviour>(); }
	public WordAbstractBehaviour AddWordBehaviour(GameObject gameObject) { return gameObject.AddComponent<WordBehaviour>(); }
	public VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject) { return gameObject.AddComponent<VirtualButtonBehaviour>(); }
	public MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject) { return gameObject.AddComponent<MaskOutBehaviour>(); }
	public TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject) { return gameObject.AddComponent<TurnOffBehaviour>(); }
}
