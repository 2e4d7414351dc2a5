namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using Intel.FileSync;
    using Intel.Wireless.ComputeContinuum.Dashboard.Model;
    using Intel.Wireless.ComputeContinuum.Dashboard.Properties;
    using System;
    using System.Text;

    public class SyncSecurityViewModel : ViewModelBase
    {
        /*************************************************************/
        #region Private members

        /// <summary>
        /// Reference to the sync manager.
        /// </summary>
        private SyncManager syncManager;

        /// <summary>
        /// Indicates an error message is set.
        /// </summary>
        private bool hasError;

        /// <summary>
        /// Error message to display to the user.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Property for the password storage. This password is not
        /// persisted.
        /// </summary>
        private string password;

        /// <summary>
        /// Property to confirm password.
        /// </summary>
        private string passwordConfirm;

        /// <summary>
        /// Truee if the password property has changed.
        /// </summary>
        private bool passwordChanged;
        
        #endregion //Private members

        /*************************************************************/
        #region Construction

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="syncManager">Sync manager of the application</param>
        public SyncSecurityViewModel(SyncManager syncManager)
        {
            this.syncManager = syncManager;

            var settings = Settings.Default;
            Username = settings.SyncUsername;
            NoAuthentication = settings.NoSyncAuthentication;
            // Both fields start as the stored hash, not a password, so they match and Save keeps
            // the hash untouched unless a field is edited.
            password = settings.SyncPasswordHash;
            passwordConfirm = settings.SyncPasswordHash;
        }

        #endregion //Construction

        /*************************************************************/
        #region Properties

        /// <summary>
        /// Username to store and send to the devices previewing
        /// us for sync updates.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Password. On save this gets hashed with SHA-256, then the
        /// hash is persisted.
        /// </summary>
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                // Any set marks a change, even setting the same text, which makes Save rehash
                // whatever the field then holds.
                passwordChanged = true;
            }
        }


        /// <summary>
        /// Used to verify password match.
        /// </summary>
        public string ConfirmPassword
        {
            get { return passwordConfirm; }
            set
            {
                passwordConfirm = value;
                passwordChanged = true;
            }
        }

        /// <summary>
        /// Disables authentication if checked.
        /// </summary>
        public bool NoAuthentication
        {
            get;
            set;
        }

        #endregion //Properties

        /*************************************************************/
        #region Public methods

        /// <summary>
        /// Save and generate errors otherwise.
        /// </summary>
        public void Save()
        {
            this.HasError = false;
            this.ErrorMessage = "";

            // Both checks run; if both fail, only the password mismatch message is left showing
            // because it is written last.
            if (string.IsNullOrEmpty(Username))
            {
                this.HasError = true;
                this.ErrorMessage = "Username is required.";
            }

            // Compared as plain strings; two null values count as equal.
            if ((this.Password != this.ConfirmPassword))
            {
                this.HasError = true;
                this.ErrorMessage = "Passwords do not match.";
            }

            if (this.HasError)
            {
                return;
            }

            var settings = Settings.Default;
            settings.NoSyncAuthentication = this.NoAuthentication;
            settings.SyncUsername = this.Username;

            if (this.passwordChanged)
            {
                /* Update the password entry */
                byte[] encodedPassword = UTF8Encoding.UTF8.GetBytes(this.Password);
                byte[] hash = System.Security.Cryptography.SHA256.Create().ComputeHash(encodedPassword);
                // A SHA-256 hash is 32 bytes, so the stored Base64 text is always 44 characters.
                string encoded = Convert.ToBase64String(hash);

                settings.SyncPasswordHash = encoded;
            }

            // Settings are written only when no error was found; on error nothing, including the
            // username, is stored.
            settings.Save();
        }

        #endregion //Public methods

        /*************************************************************/
        #region Properties

        /// <summary>
        /// Flags when an error message is being conveyed to the user.
        /// </summary>
        public bool HasError
        {
            get { return hasError; }
            set
            {
                hasError = value;
                OnPropertyChanged("HasError");
            }
        }

        /// <summary>
        /// Error message to display to the user.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        #endregion
    }
}
