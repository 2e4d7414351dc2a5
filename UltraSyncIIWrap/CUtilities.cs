/*
 * Converts between DateTime and seconds since the Unix epoch, ignoring DateTime.Kind.
 */
using System;

public class CUtilities {
  public static ulong ToUnixtime(DateTime date) {
    DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
    // Convert.ToUInt64 rounds fractions to the nearest even number, so 2.5 s gives 2; a date
    // before the epoch gives a negative total, which throws OverflowException.
    return Convert.ToUInt64((date - epoch).TotalSeconds);
  }

  public static DateTime ToCSharpTime(ulong unixTime) {
    DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
    return epoch.AddSeconds(Convert.ToDouble(unixTime));
  }

}
