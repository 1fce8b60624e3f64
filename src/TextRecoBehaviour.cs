/// <summary>
/// Gives TextRecoAbstractBehaviour a concrete subclass that adds nothing of its own.
/// </summary>
public class TextRecoBehaviour : TextRecoAbstractBehaviour
{
}
