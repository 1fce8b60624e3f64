/// <summary>
/// Gives UserDefinedTargetBuildingAbstractBehaviour a concrete subclass that adds nothing of its
/// own.
/// </summary>
public class UserDefinedTargetBuildingBehaviour : UserDefinedTargetBuildingAbstractBehaviour
{}
