/*
 * Holds one notification as a data contract: a text timestamp, type and code, three integers
 * (number, parameter, duration) and a user name. Its fields are plain backing fields behind
 * get/set properties. Equality and hashing use six of the seven fields and leave LoggedUser out,
 * so they stay consistent with each other. NotifiedDateTime turns the stored timestamp text into a
 * DateTime each time it is read.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Diagnostics;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// DebuggerDisplay points at the debuggerDisplay property; the nq flag shows its text without
    /// surrounding quotes. Because every DataMember sets EmitDefaultValue to true, null strings and
    /// zero integers are still written when serialized.
    /// </summary>
    [DataContract(Name = "PLMNotification")]
    [DebuggerDisplay("{debuggerDisplay,nq}")]
    public class PLMNotification : HmiModelBase, IEquatable<PLMNotification>, IValidatableObject
    {
        /// <summary>
        /// Gets Property that returns the NotifiedDateTime
        /// </summary>
        public DateTime NotifiedDateTime { get => DateTime.Parse(NotifiedOn) ; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PLMNotification" /> class.
        /// </summary>
        /// <param name="notifiedOn">notifiedOn</param>
        /// <param name="notificationType">notificationType</param>
        /// <param name="code">code</param>
        /// <param name="number">number</param>
        /// <param name="_parameter">_parameter</param>
        /// <param name="duration">duration</param>
        /// <param name="loggedUser">loggedUser</param>
        public PLMNotification(string notifiedOn = default(string), string notificationType = default(string), string code = default(string), int number = default(int), int _parameter = default(int), int duration = default(int), string loggedUser = default(string))
        {
            // Every argument is optional, so a bare new PLMNotification() leaves all strings null
            // and all integers zero. Reading NotifiedDateTime on such an instance throws, because
            // DateTime.Parse rejects a null string. Text that the current culture cannot parse
            // also throws.
            this.NotifiedOn = notifiedOn;
            this.NotificationType = notificationType;
            this.Code = code;
            this.Number = number;
            this.Parameter = _parameter;
            this.LoggedUser = loggedUser;
            // LoggedUser is stored here, but Equals, GetHashCode, ToString and the debugger text
            // never read it.
            this.Duration = duration;
        }
        
        /// <summary>
        /// Gets or Sets NotifiedOn
        /// </summary>
        [DataMember(Name = "NotifiedOn", EmitDefaultValue = true)]
        public string NotifiedOn
        {
            get => this.notifiedOn;
            set => this.notifiedOn = value;
        }

        private string notifiedOn;


        /// <summary>
        /// Gets or Sets NotificationType
        /// </summary>
        [DataMember(Name = "NotificationType", EmitDefaultValue = true)]
        public string NotificationType
        {
            get => this.notificationType;
            set => this.notificationType = value;
        }

        private string notificationType;


        /// <summary>
        /// Gets or Sets Code
        /// </summary>
        [DataMember(Name = "Code", EmitDefaultValue = true)]
        public string Code
        {
            get => this.code;
            set => this.code = value;
        }

        private string code;


        /// <summary>
        /// Gets or Sets Number
        /// </summary>
        [DataMember(Name = "Number", EmitDefaultValue = true)]
        public int Number
        {
            get => this.number;
            set => this.number = value;
        }

        private int number;


        /// <summary>
        /// Gets or Sets Parameter
        /// </summary>
        [DataMember(Name = "Parameter", EmitDefaultValue = true)]
        public int Parameter
        {
            get => this.parameter;
            set => this.parameter = value;
        }

        private int parameter;


        /// <summary>
        /// Gets or Sets Duration
        /// </summary>
        [DataMember(Name = "Duration", EmitDefaultValue = true)]
        public int Duration
        {
            get => this.duration;
            set => this.duration = value;
        }

        private int duration;


        /// <summary>
        /// Gets or Sets LoggedUser
        /// </summary>
        [DataMember(Name = "LoggedUser", EmitDefaultValue = true)]
        public string LoggedUser
        {
            get => this.loggedUser;
            set => this.loggedUser = value;
        }

        private string loggedUser;

        /// <summary>
        /// Debugger display string
        /// </summary>
        public string debuggerDisplay {
            get {
                // Gives a short one-line summary for the debugger, e.g. "NType:[Alarm] Code:[X1]
                // NOn:[...] Dur:[5]". Null strings appear as empty text between the brackets.
                return String.Format("NType:[{0}] Code:[{1}] NOn:[{2}] Dur:[{3}]", NotificationType, Code, NotifiedOn,Duration);
            }
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Writes one field per line in declaration order. LoggedUser is not printed, so two
            // notifications that differ only by user print the same.
            var sb = new StringBuilder();
            sb.Append("PLMNotification {\n");
            sb.Append("  NotifiedOn: ").Append(NotifiedOn).Append("\n");
            sb.Append("  NotificationType: ").Append(NotificationType).Append("\n");
            sb.Append("  Code: ").Append(Code).Append("\n");
            sb.Append("  Number: ").Append(Number).Append("\n");
            sb.Append("  Parameter: ").Append(Parameter).Append("\n");
            sb.Append("  Duration: ").Append(Duration).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast gives null for a null argument or for any other type, and the typed
            // overload returns false on null. Mixed-type comparisons are therefore false, never an
            // exception.
            return this.Equals(input as PLMNotification);
        }

        /// <summary>
        /// Returns true if PLMNotification instances are equal
        /// </summary>
        /// <param name="input">Instance of PLMNotification to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PLMNotification input)
        {
            if (input == null)
                return false;

            // Strings count as equal when both are null or their values match. Integers are
            // compared by value. LoggedUser is not checked, so notifications from different users
            // with the same other six fields are equal.
            return 
                (
                    this.NotifiedOn == input.NotifiedOn ||
                    (this.NotifiedOn != null &&
                    this.NotifiedOn.Equals(input.NotifiedOn))
                ) && 
                (
                    this.NotificationType == input.NotificationType ||
                    (this.NotificationType != null &&
                    this.NotificationType.Equals(input.NotificationType))
                ) && 
                (
                    this.Code == input.Code ||
                    (this.Code != null &&
                    this.Code.Equals(input.Code))
                ) && 
                (
                    this.Number == input.Number ||
                    this.Number.Equals(input.Number)
                ) && 
                (
                    this.Parameter == input.Parameter ||
                    this.Parameter.Equals(input.Parameter)
                ) && 
                (
                    this.Duration == input.Duration ||
                    this.Duration.Equals(input.Duration)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The unchecked block lets the repeated multiply-and-add wrap past int.MaxValue
            // instead of throwing when overflow checking is on.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts from 41, and each field multiplies it by 59 and adds that
                // field's hash. Null strings are skipped. For example, with all strings null and
                // all integers zero (whose hash is 0), the steps go 41*59=2419, 2419*59=142721,
                // 142721*59=8420539.
                int hashCode = 41;
                if (this.NotifiedOn != null)
                    hashCode = hashCode * 59 + this.NotifiedOn.GetHashCode();
                if (this.NotificationType != null)
                    hashCode = hashCode * 59 + this.NotificationType.GetHashCode();
                if (this.Code != null)
                    hashCode = hashCode * 59 + this.Code.GetHashCode();
                    // The three integer fields are always mixed in, whatever their indentation
                    // suggests. These lines fall outside the Code null check, because an if
                    // without braces governs only the line after it.
                    hashCode = hashCode * 59 + this.Number.GetHashCode();
                    hashCode = hashCode * 59 + this.Parameter.GetHashCode();
                    hashCode = hashCode * 59 + this.Duration.GetHashCode();
                return hashCode;
            }
        }
    }
}
