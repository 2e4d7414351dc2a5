namespace Intel.Wireless.ComputeContinuum.Dashboard.Model
{
    /// <summary>
    /// Class representing one service of a device on the CCDash side
    /// </summary>
    public class CCService
    {
        private MiniDashboardLib.Service _miniDashService;

        public CCService(MiniDashboardLib.Service service)
        {
            this._miniDashService = service;
        }

        /// <summary>
        /// Gets the MiniDashboardLib.Service object this service wraps
        /// </summary>
        public MiniDashboardLib.Service MiniDashService
        {
            get { return _miniDashService; }
        }
    }
}
