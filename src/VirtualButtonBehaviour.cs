/// <summary>
/// Gives VirtualButtonAbstractBehaviour a concrete subclass that adds nothing of its own.
/// </summary>
public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
}
