/// <summary>
/// Gives MultiTargetAbstractBehaviour a concrete subclass that adds nothing of its own.
/// </summary>
public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
{
}
