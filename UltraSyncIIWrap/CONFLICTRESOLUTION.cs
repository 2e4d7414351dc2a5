/// <summary>
/// Seven single-bit conflict choices, 0x1 through 0x40; no member has the value zero.
/// </summary>
public enum CONFLICTRESOLUTION {
  eConflictAlwaysAsk = 0x1,
  eConflictAlwaysSkip = 0x2,
  eConflictAlwaysCopyNewest = 0x4,
  eConflictAlwaysCopyFromLocal = 0x8,
  eConflictAlwaysCopyFromRemote = 0x10,
  eConflictAlwaysOverwrite = 0x20,
  eConflictMakeCopy = 0x40
}
