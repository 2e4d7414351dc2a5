/// <summary>
/// Day bits from Monday 0x1 to Sunday 0x40; eAllWeek ORs all seven into 0x7F.
/// </summary>
public enum SCHEDULEDAYS {
  eDayNone = 0x0,
  eDayMonday = 0x1,
  eDayTuesday = 0x2,
  eDayWednesday = 0x4,
  eDayThursday = 0x8,
  eDayFriday = 0x10,
  eDaySaturday = 0x20,
  eDaySunday = 0x40,
  eAllWeek = eDayMonday | eDayTuesday | eDayWednesday | eDayThursday | eDayFriday | eDaySaturday | eDaySunday
}
