namespace Intel.FileSync
{
    using System;
    using Intel.FileSync.Data.DataModel;

    /// <summary>
    /// A connecting client's credentials; handlers set IsValidCredentials to let it in.
    /// </summary>
    public class AuthenticationCheckEventArgs : EventArgs
    {
        public AuthenticationCheckEventArgs(Credentials credentials)
        {
            this.Credentials = credentials;
        }

        public Credentials Credentials { get; private set; }

        public bool IsValidCredentials { get; set; }
    }
}
