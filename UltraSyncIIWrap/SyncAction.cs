/// <summary>
/// Per-object sync actions numbered from 0; NoAction is the default value.
/// </summary>
public enum SyncAction {
  NoAction,
  LeftToRight,
  RightToLeft,
  DeleteLeft,
  DeleteRight,
  RenameLeft,
  RenameRight,
  PutAttributes,
  GetAttributes,
  Conflict,
  SkipObject
}
