/*
 * Plain holder for a parsed reply: snapshot, model and company fields plus an attribute
 * name-to-value map; the constructor makes both collections empty, never null.
 */
using System.Collections.Generic;

public class VelvetorData {

  public List<VelvetorSnapshotAttributes>snapshotAttributes;
  public Dictionary<string,string> attributes;
	public string environment;
	public long time;

	public string companyName;
	public string companyDescription;

	public long creationTime;
	public string description;
	public long id;
	public string name;
	public string streamedAssetURL;

  public VelvetorData() {
    snapshotAttributes = new List<VelvetorSnapshotAttributes> (); 
    attributes = new Dictionary<string, string> ();
  }
}
