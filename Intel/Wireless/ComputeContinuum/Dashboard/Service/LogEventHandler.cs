namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    /// <summary>
    /// Handle log events
    /// </summary>
    /// <param name="sender">The ILogger that is sending the event.</param>
    /// <param name="e">The information logged by that ILogger.</param>
    public delegate void LogEventHandler(object sender, LogEventArgs e);
}
