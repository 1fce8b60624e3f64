/// <summary>
/// Immutable record of one attribute's name, locked flag and default value, set only through the
/// constructor and exposed by read-only properties.
/// </summary>
public class VelvetorSnapshotAttributes {

  private string name;
  private bool locked;
  private string defaultValue;

  public VelvetorSnapshotAttributes(string name, bool locked, string defaultValue) {
    this.name = name;
    this.locked = locked;
    this.defaultValue = defaultValue;
  }

  public string DefaultValue {
    get {
      return this.defaultValue;
    }
  }

  public bool Locked {
    get {
      return this.locked;
    }
  }

  public string Name {
    get {
      return this.name;
    }
  }
}
