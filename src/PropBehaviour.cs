/// <summary>
/// Gives PropAbstractBehaviour a concrete subclass that adds nothing of its own.
/// </summary>
public class PropBehaviour : PropAbstractBehaviour
{
}
