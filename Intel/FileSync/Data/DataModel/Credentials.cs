namespace Intel.FileSync.Data.DataModel
{
    /// <summary>
    /// A user name and password, as typed at a login prompt or received from a connecting client.
    /// </summary>
    public class Credentials
    {
        public Credentials(string username, string password)
        {
            this.Username = username;
            this.Password = password;
        }

        public string Username { get; private set; }

        public string Password { get; private set; }
    }
}
