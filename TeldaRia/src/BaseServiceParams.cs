/*
 * Holds a service's schedule and connection settings, serializable both as an XML ConfigBase
 * element and as a data contract. Fields start with defaults (every 5 minutes, fixed server and
 * database names, empty credentials), and each property reads and writes one field.
 * ScheduleSummary turns the recurrence settings into readable text, Log writes most settings as
 * Info entries, and Set copies every property from another instance. All three are virtual so
 * derived settings classes can extend them.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace TeldaRia
{
    [XmlRoot("ConfigBase", IsNullable = false)]
    [DataContract]
    public class BaseServiceParams
    {
        /// <summary>
        /// Together with recurrenceInterval, the default describes a schedule of every 5 minutes.
        /// </summary>
        private RecurrenceType recurrenceType = RecurrenceType.Minutes;
        private int recurrenceInterval = 5;
        private string protectionKeyServer = "ca-w-sys3";
        private string dbServer = "ca-w-sys3.si.taldario.com.au";
        private string dbName = "Spectrum_base_0ba9ec1f_b5ec_4884_a0f6_66d0253c12d4";
        private string userName = String.Empty;
        private string passWord = String.Empty;
        /// <summary>
        /// Kept non-null: it is created in the constructor, recreated on read if missing, and never
        /// replaced with null.
        /// </summary>
        private WeekRecurrenceDescription weekRecurrenceDescription;
        #region Public Properties
        [XmlElement("RecurrenceType")]
        [DataMember]
        public RecurrenceType RecurrenceType
        {
            get
            {
                return recurrenceType;
            }

            set
            {
                recurrenceType = value;
            }
        }

        [XmlElement("WeekRecurrenceDescription")]
        [DataMember]
        public WeekRecurrenceDescription WeekRecurrenceDescription
        {
            get
            {
                // Data contract deserialization does not run the constructor, so the field can be
                // null here; recreating it lets ScheduleSummary and Log use it without checks.
                if (weekRecurrenceDescription == null)
                {
                    weekRecurrenceDescription = new WeekRecurrenceDescription();
                }
                return weekRecurrenceDescription;
            }
            set
            {
                // Null assignments are ignored and keep the existing description, e.g. when Set
                // copies from an instance whose field was never filled.
                if (value != null)
                    weekRecurrenceDescription = value;
            }
        }

        /// <summary>
        /// Read as a number of minutes when RecurrenceType is Minutes; the setter does not check
        /// its range.
        /// </summary>
        [XmlElement("RecurrenceInterval")]
        [DataMember]
        public int RecurrenceInterval
        {
            get
            {
                return recurrenceInterval;
            }

            set
            {
                recurrenceInterval = value;
            }
        }

        [XmlElement("ProtectionKeyServer")]
        [DataMember]
        public string ProtectionKeyServer
        {
            get
            {
                return protectionKeyServer;
            }

            set
            {
                protectionKeyServer = value;
            }
        }

        [XmlElement("DbServer")]
        [DataMember]
        public string DbServer
        {
            get
            {
                return dbServer;
            }

            set
            {
                dbServer = value;
            }
        }

        [XmlElement("DbName")]
        [DataMember]
        public string DbName
        {
            get
            {
                return dbName;
            }

            set
            {
                dbName = value;
            }
        }

        [XmlElement("UserName")]
        [DataMember]
        public string UserName
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        [XmlElement("PassWord")]
        [DataMember]
        public string PassWord
        {
            get
            {
                return passWord;
            }

            set
            {
                passWord = value;
            }
        }
        #endregion

        #region Constructor/s
        public BaseServiceParams()
        {
            weekRecurrenceDescription = new WeekRecurrenceDescription();
        }

        #endregion
        
        /// <summary>
        /// Writes the type name, then one Info entry per setting. The weekly description is logged
        /// only for Weeks schedules, and UserName and PassWord are never logged. Derived classes
        /// can override this to add their own fields.
        /// </summary>
        public virtual void Log()
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, String.Format("{0}", GetType().Name), String.Empty, String.Empty);
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, String.Format("recurrenceType {0}", recurrenceType), String.Empty, String.Empty);

            }
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, String.Format("recurrenceInterval {0}", recurrenceInterval), String.Empty, String.Empty);

            }
            if (recurrenceType == RecurrenceType.Weeks)
            {
                WeekRecurrenceDescription.Log();
            }
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, String.Format("protectionKeyServer {0}", protectionKeyServer), String.Empty, String.Empty);

            }
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, String.Format("dbName {0}", dbName), String.Empty, String.Empty);

            }
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, String.Format("dbServer {0}", dbServer), String.Empty, String.Empty);

            }
        }
        #region Public Properties
        /// <summary>
        /// Builds text from the recurrence type. For example, Minutes with interval 5 gives "Every
        /// 5 minutes", and Weeks uses the weekly description's own summary. Any type value not
        /// handled in the switch gives an empty string.
        /// </summary>
        public virtual String ScheduleSummary
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                switch (recurrenceType)
                {
                    case RecurrenceType.Disable:
                        builder.Append("Disabled");
                        break;
                    case RecurrenceType.Minutes:
                        builder.AppendFormat("Every {0} minutes", recurrenceInterval);
                        break;
                    case RecurrenceType.Weeks:
                        builder.Append(WeekRecurrenceDescription.ScheduleSummary);
                        break;
                }
                return builder.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Copies every property through the setters from another BaseServiceParams; null or an
        /// object of another type leaves this instance unchanged.
        /// </summary>
        public virtual void Set(object newPrmO)
        {
            BaseServiceParams newPrm = newPrmO as BaseServiceParams;
            if (newPrm != null)
            {
                this.RecurrenceType = newPrm.RecurrenceType;
                // The week description is assigned by reference, so both instances share the same
                // object afterwards and a later change to one shows in the other.
                this.WeekRecurrenceDescription = newPrm.WeekRecurrenceDescription;
                this.RecurrenceInterval = newPrm.RecurrenceInterval;
                this.ProtectionKeyServer = newPrm.ProtectionKeyServer;
                this.DbName = newPrm.DbName;
                this.DbServer = newPrm.DbServer;
                this.UserName = newPrm.UserName;
                this.PassWord = newPrm.PassWord;
            }
        }
    }
}
