/*
 * Parameters for the feedback service, which add a quarantine flag and proxy credentials to the
 * base parameter set. Set runs the base copy first and then takes these three values from another
 * instance of the same type. Log writes the base entries and then one trace entry per value,
 * printing asterisks in place of the password.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TeldaRia.ServiceParams
{
    [DataContract]
    public class FeedbackServiceParams : BaseServiceParams
    {
        #region Member Variables

        private bool useQuarantine;
        private string proxyUser, proxyPassword;

        #endregion

        #region Init

        public FeedbackServiceParams()
        {
            this.RecurrenceInterval = 5; //5 seconds
            this.ProtectionKeyServer = ValvoNia.Base.Variables.LocalFeedbackServerKey;
        }

        #endregion

        #region Properties

        [XmlElement("UseQuarantine")]
        [DataMember]
        public bool UseQuarantine
        {
            get { return this.useQuarantine; }
            // The flag can only go from false to true. Once it is set, assigning false is ignored,
            // so Set can switch quarantine on but never off.
            set { if (!this.useQuarantine && value) this.useQuarantine = true; }
        }

        [XmlElement("ProxyUser")]
        [DataMember]
        public string ProxyUser
        {
            get { return this.proxyUser; }
            set { this.proxyUser = value; }
        }

        [XmlElement("ProxyPassword")]
        [DataMember]
        public string ProxyPassword
        {
            get { return this.proxyPassword; }
            set { this.proxyPassword = value; }
        }

        #endregion

        #region Public Methods

        public override void Set(object newPrmO)
        {
            base.Set(newPrmO);

            // The "as" cast gives null when newPrmO is null or of another type, and then only the
            // base fields are copied.
            FeedbackServiceParams npO = newPrmO as FeedbackServiceParams;
            if (npO != null)
            {
                this.UseQuarantine = npO.UseQuarantine;
                this.ProxyUser = npO.ProxyUser;
                this.ProxyPassword = npO.ProxyPassword;
            }
        }

        public override void Log()
        {
            base.Log();

            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format("Use Quarantine = {0}", this.UseQuarantine), "", "");
            // With no proxy user the password is not logged at all, and "?..?" is written in place
            // of the user.
            if (this.ProxyUser != null)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format("Proxy User = {0}", this.ProxyUser), "", "");
                // The password is shown as one '*' per character, so "abc" logs as "***". A null
                // password logs "?..?".
                if (this.proxyPassword != null) ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format("Proxy Password = {0}", new string('*', this.proxyPassword.Length)), "", "");
                else ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format("Proxy Password = {0}", "?..?"), "", "");
            }
            else ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format("Proxy User = {0}", "?..?"), "", "");
        }

        #endregion
    }
}
