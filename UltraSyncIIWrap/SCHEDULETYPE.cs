/// <summary>
/// Schedule kinds numbered 0 to 4; these are sequential values, not combinable bits.
/// </summary>
public enum SCHEDULETYPE {
  eNoSchedule = 0,
  eEveryDay = 0x1,
  eEveryWeek = 0x2,
  eEveryMonth = 0x3,
  eOnce = 0x4
}
