/*
 * Holds the per-login state that GlobalAppContext caches under a token: the employee, the device
 * id, a database connection for this session alone, per-feature authorisation flags and licence
 * lease states. The constructor does the costly work: it opens the connection with the alternate
 * server, database and credentials read from ConnexionManager.Default, so each new session costs
 * one connection. GlobalAppContext later reads the three LicenceState objects on expiry, sign-out
 * and device takeover to release leases, and sets DBConnection to null on sign-out.
 */
using System;
using NormeLin;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm;
using static Jalvavel.Rest.FeedbackMobile.Ancillary.Utils;
using static Jalvavel.Rest.FeedbackMobile.LicenceManagement.LicenceContext;

namespace Jalvavel.Rest.FeedbackMobile.Session
{
    public class EmployeeSession
    {
        #region Attributes

        private readonly string _employeeToken;
        private string _employeePassword;
        private bool _hasAuthorisation;
        private bool _hasMonitoringAuthorisation;
        private bool _hasCheckinAuthorisation;
        private bool _hasTriedToGetLease;
        private Employee _employee;
        private string _uiDeviceId;
        private ConnectionMsSql _dBConnection;
        private LicenceState _feedbackLicenceState;
        private LicenceState _monitoringLicenceState;
        private LicenceState _checkinLicenceState;
        private TimeAttendanceMode _timeAttendanceMode;
        private bool _hasSupplierAuthorisation;
        #endregion

        #region Constructor

        /// <summary>
        /// Requires ConnexionManager.Default to be a ConnectionMsSql, since each Alt setting is
        /// read through a cast that throws InvalidCastException otherwise; if Connect throws, the
        /// exception leaves the constructor and no session is returned.
        /// </summary>
        public EmployeeSession(string token, Employee employee, string uiDeviceId)
        {
	        _employeeToken				= token;
	        if (DBConnection != null)
	        {
		        DBConnection.CloseConnexion();
	        }
	        DBConnection				= new ConnectionMsSql();
	        DBConnection.AltServerName	= ((ConnectionMsSql)ConnexionManager.Default).AltServerName;
            
	        DBConnection.AltDbName		= ((ConnectionMsSql)ConnexionManager.Default).AltDbName;
	        DBConnection.AltUserName	= ((ConnectionMsSql)ConnexionManager.Default).AltUserName;
	        DBConnection.AltUserPwd		= ((ConnectionMsSql)ConnexionManager.Default).AltUserPwd;
	        DBConnection.Connect();
	        Employee					= employee;
	        UiDeviceId					= uiDeviceId;
	        // After construction none of the three states is null, which GlobalAppContext relies
	        // on when it reads LicenceLease without a null check.
	        FeedbackLicenceState		= new LicenceState(false, null);
	        MonitoringLicenceState		= new LicenceState(false, null);
	        CheckinLicenceState			= new LicenceState(false, null);
        }

        #endregion

        #region Getter - Setter

        public string EmployeeToken
        {
            get { return _employeeToken; }
        }

        public string EmployeePassword
        {
            get { return _employeePassword; }
            set { _employeePassword = value; }
        }

        /// <summary>
        /// The constructor leaves every authorisation flag false, so a new session has no feature
        /// access until a caller sets one.
        /// </summary>
        public bool HasFeedbackLicenceAuthorisation
        {
            get { return _hasAuthorisation; }
            set { _hasAuthorisation = value; }
        }

        public bool HasMonitoringLicenceAuthorisation
        {
            get { return _hasMonitoringAuthorisation; }
            set { _hasMonitoringAuthorisation = value; }
        }

        public bool HasCheckinLicenceAuthorisation
        {
            get { return _hasCheckinAuthorisation; }
            set { _hasCheckinAuthorisation = value; }
        }

        /// <summary>
        /// This bool allow to know if the licences have already been asked for this session.
        /// </summary>
        public bool HasTriedToGetLease
		{
            get { return _hasTriedToGetLease; }
            set { _hasTriedToGetLease = value; }
        }

        public Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        public string UiDeviceId
        {
            get { return _uiDeviceId; }
            set { _uiDeviceId = value; }
        }

        /// <summary>
        /// GlobalAppContext.SignOut sets this to null, so code reading it after sign-out gets null.
        /// </summary>
        public ConnectionMsSql DBConnection
        {
            get { return _dBConnection; }
            set { _dBConnection = value; }
        }

        internal LicenceState FeedbackLicenceState
        {
            get { return _feedbackLicenceState; }
            set { _feedbackLicenceState = value; }
        }

        internal LicenceState MonitoringLicenceState
        {
            get { return _monitoringLicenceState; }
            set { _monitoringLicenceState = value; }
        }

        internal LicenceState CheckinLicenceState
        {
            get { return _checkinLicenceState; }
            set { _checkinLicenceState = value; }
        }

        internal TimeAttendanceMode TimeAttendanceMode
        {
            get { return _timeAttendanceMode; }
            set { _timeAttendanceMode = value; }
        }

        public bool HasSupplierLicenceAuthorisation
		{
	        get { return _hasSupplierAuthorisation; }
	        set { _hasSupplierAuthorisation = value; }
        }
        #endregion

        internal bool IsFromWorkshopAssistant()
        {
	        // True only for a non-blank id whose last character is a dash, e.g. "PANEL-" gives
	        // true while "PANEL", null or "  " give false; the blank test runs first so EndsWith
	        // is never called on null.
	        return string.IsNullOrWhiteSpace(UiDeviceId) == false && UiDeviceId.EndsWith("-");
        }
    }
}
