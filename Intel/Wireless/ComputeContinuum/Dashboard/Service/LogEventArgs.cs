/*
 * Event data carrying one log message in the public text field.
 */
using System;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    public class LogEventArgs : EventArgs
    {
        public string text;

    }
}
