namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    /// <summary>
    /// Reports a failed packet check to the common log; the caller returns false itself.
    /// </summary>
    internal static class Utility
    {
        public static void Fail(string message)
        {
            Common.Log.WriteToLog(message, MiniDashboardLib.Enum_LogEntrySeverity.LogError);
        }
    }
}
