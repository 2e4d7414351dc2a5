namespace Intel.FileSync
{
    using System;
    using Intel.FileSync.Data.DataModel;

    /// <summary>
    /// The remote computer asks for a login; handlers set Credentials (null gives up the connection).
    /// </summary>
    public class AuthenticationPromptEventArgs : EventArgs
    {
        public Credentials Credentials { get; set; }
    }
}
