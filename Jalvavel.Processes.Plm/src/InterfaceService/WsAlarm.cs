/*
 * Models one workstation alarm identified by its workstation id, key and value, with a name,
 * message, employee id list, creation time and delay laid out for XmlSerializer by the attributes.
 * IsEmpty decides whether an alarm is usable, DoTrad fills Message from two description lookups,
 * and equality, GetAlarmKey and ToString all build on the id, key and value triple.
 */
#pragma warning disable IDE1006

#region Namespace

namespace Jalvavel.Processes.Plm.InterfaceService
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.Trad_Alr;
    using NormeLin.Plm.Trad_Ws_Alr;

    #endregion

    [Serializable]
    public class WsAlarm : IEquatable<WsAlarm>
    {
        #region Properties

        private int _wsId;
        [XmlAttribute("WsId")]
        public int WsId
        {
            get { return this._wsId; }
            set { this._wsId = value; }
        }

        private string _wsName;
        [XmlAttribute("WsName")]
        public string WsName
        {
            get { return this._wsName; }
            set { this._wsName = value; }
        }

        private int _key;
        [XmlAttribute("Key")]
        public int Key
        {
            get { return this._key; }
            set { this._key = value; }
        }

        private int _value;
        [XmlAttribute("Value")]
        public int Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        private string _message;
        [XmlElement("Message")]
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        private List<int> _empIdList;
        [XmlElement("EmpIdList")]
        public List<int> EmpIdList
        {
            get { return this._empIdList; }
            set { this._empIdList = value; }
        }

        private DateTime _dateTime;
        [XmlElement("DateTime")]
        public DateTime DateTime
        {
            get { return this._dateTime; }
            private set { this._dateTime = value; }
        }

        private int _delay;
        [XmlAttribute("Delay")]
        public int Delay
        {
            get { return this._delay; }
            set { this._delay = value; }
        }

        #endregion

        #region Constructors

        /// <summary>类别： WsAlarm - 结构</summary>
        public WsAlarm()
        {
            // Stamps the local time at construction; because the setter is private, no outside
            // code can change it afterwards.
            this.DateTime = DateTime.Now;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the timestamp is set before the three
        /// identifying values.
        /// </summary>
        public WsAlarm(int wsId, int key, int value)
            : this()
        {
            this.WsId = wsId;
            this.Key = key;
            this.Value = value;
        }

        #endregion

        public bool IsEmpty()
        {
            // An alarm is empty when it has no positive workstation id or a zero key; for example,
            // WsId 3 with Key 0 is empty, while WsId 3, Key 12, Value 0 is not.
            return this.WsId <= 0 || this.Key == 0;
        }

        public string GetAlarmKey()
        {
            // For WsId 3, Key 12 and Value 1 this gives "3_12_1", the same triple that equality
            // compares.
            return string.Format("{0}_{1}_{2}", this.WsId, this.Key, this.Value);
        }

        #region Function - DoTrad

		public void DoTrad() {
			if(! IsEmpty()) {
				// A description for this workstation, key and value takes priority, and the
				// general key-and-value description is used only when none exists; if both are
				// missing, Message keeps its earlier value, and only the first match of each
				// lookup is used.
				var wsAlarmType = Trad_Ws_Alr_Factory.GetAlarmDescription(this.WsId, this.Key, this.Value).FirstOrDefault();
				if(wsAlarmType != null) {
					this.Message = wsAlarmType.TWA_DES.ToTrim();
				}
				else {
					var alarmType = Trad_Alr_Factory.GetAlarmDescription(this.Key, this.Value).FirstOrDefault();
					if(alarmType != null) {
						this.Message = alarmType.TALR_DES.ToTrim();
					}
				}
			}
		}
		#endregion
		
		
        #region Function - ToString

		public override string ToString() {
			// The creation time is appended as day/month/year with a 24-hour clock, and the "/"
			// and ":" separators follow the current culture.
			return GetAlarmKey() + " - " + DateTime.ToString("dd/MM/yyyy HH:mm:ss");
		}
		#endregion
		
		
        #region Equals & GetHashCode & ==

		public bool Equals(WsAlarm other) {
			if(other is WsAlarm) {
				// Both Equals overloads defer to operator ==, and a null argument fails the is
				// test, so it gives false.
				return (this == other);
			}
			return false;
		}

		public override bool Equals(object other) {
			if(other is WsAlarm) {
				return (this == (WsAlarm)other);
			}
			return false;
		}

		public override int GetHashCode() {
			return 0;
		}

		public static bool operator ==(WsAlarm left, WsAlarm right) {
			if(ReferenceEquals(left, null) && ReferenceEquals(right, null)) { // NULL == NULL
				return true;
			}
			else if(ReferenceEquals(left, null) || ReferenceEquals(right, null)) { // NULL == Objet
				return false;
			}
			else { // Objet == Objet
				// Only WsId, Key and Value are compared, so alarms that differ in name, message,
				// employees, time or delay still count as equal.
				if(left.WsId == right.WsId) { // WsId, Key et Value
					if(left.Key == right.Key) {
						if(left.Value == right.Value) {
							return true;
						}
					}
				}
				return false;
			}
		}

		public static bool operator !=(WsAlarm left, WsAlarm right) {
			return !(left == right);
		}
		#endregion
		
    }
}

#endregion
