/// <summary>
/// Logging bits OR-ed into CConfig.m_Clogger_loggingBits; eLogFiles is 0x2|0x4|0x8|0x10|0x20 =
/// 0x3E, and eLogEverything sets all sixteen low bits.
/// </summary>
public enum LOGTYPE {
  eLogOff = 0x0,
  eLogErrors = 0x1,
  eLogSkipped = 0x2,
  eLogConflicts = 0x4,
  eLogFromSlave = 0x8,
  eLogToSlave = 0x10,
  eLogNew = 0x20,
  eLogWarnings = 0x40,
  eLogTrace = 0x80,
  eLogDebugOut = 0x100,
  eLogFiles = eLogSkipped | eLogConflicts | eLogFromSlave | eLogToSlave | eLogNew,
  eLogEverything = 0xFFFF
}
