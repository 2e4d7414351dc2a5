/// <summary>
/// Option bits that combine with OR; eSyncNoAdvanced, which is 0, means no option is set.
/// </summary>
public enum SYNCADVANCED {
  eSyncNoAdvanced = 0x0,
  eSyncSame = 0x1,
  eSyncPreviousSkipped = 0x2,
  eSyncHidden = 0x4,
  eSyncSystem = 0x8,
  eSyncReadOnly = 0x10,
  eSyncSkipOnError = 0x20
}
