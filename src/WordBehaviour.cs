/// <summary>
/// Gives WordAbstractBehaviour a concrete subclass that adds nothing of its own.
/// </summary>
public class WordBehaviour : WordAbstractBehaviour
{
}
