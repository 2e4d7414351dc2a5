/// <summary>
/// Snapshot actions numbered 0 to 3 in declaration order; NoSnapshotAction is the default.
/// </summary>
public enum SnapshotAction {
  NoSnapshotAction,
  UpdateFromLeft,
  UpdateFromRight,
  DeleteFromSnapshot
}
