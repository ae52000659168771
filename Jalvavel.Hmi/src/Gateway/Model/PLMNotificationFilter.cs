using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// Query filter for notifications by numeric type and a date range given as strings. Equality
    /// and hash cover all three fields.
    /// </summary>
    [DataContract(Name = "PLMNotificationFilter")]
    public class PLMNotificationFilter : HmiModelBase, IEquatable<PLMNotificationFilter>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PLMNotificationFilter" /> class.
        /// </summary>
        /// <param name="notificationType">notificationType (default to 0)</param>
        /// <param name="fromDate">fromDate</param>
        /// <param name="toDate">toDate</param>
        public PLMNotificationFilter(int notificationType = default(int), string fromDate= default(string), string toDate= default(string))
        {
            // A type of 0 is the default when none is passed; the dates stay as given, so null
            // means that bound was not supplied, and no parsing or ordering of the range happens
            // here.
            this.NotificationType = notificationType;
            this.FromDate = fromDate;
            this.ToDate = toDate;
        }
        
        /// <summary>
        /// Gets or Sets NotificationType
        /// </summary>
        [DataMember(Name = "NotificationType", EmitDefaultValue = true)]
        public int NotificationType
        {
            get => this.notificationType;
            set => this.notificationType = value;
        }

        private int notificationType;


        /// <summary>
        /// Gets or Sets FromDate
        /// </summary>
        [DataMember(Name = "FromDate", EmitDefaultValue = true)]
        public string FromDate
        {
            // FromDate is kept as raw text; whoever runs the query decides how to parse it, and
            // nothing here checks that it comes before ToDate.
            get => this.fromDate;
            set => this.fromDate = value;
        }

        private string fromDate;

        /// <summary>
        /// Gets or Sets ToDate
        /// </summary>
        [DataMember(Name = "ToDate", EmitDefaultValue = true)]
        public string ToDate
        {
            get => this.toDate;
            set => this.toDate = value;
        }

        private string toDate;


        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Multi-line log text listing every field; a null date prints as nothing after the
            // label.
            var sb = new StringBuilder();
            sb.Append("PLMNotificationFilter {\n");
            sb.Append("  NotificationType: ").Append(NotificationType).Append("\n");
            sb.Append("  FromDate: ").Append(FromDate).Append("\n");
            sb.Append("  ToDate: ").Append(ToDate).Append("\n");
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
            // Any object that is not a PLMNotificationFilter, including null, compares unequal.
            return this.Equals(input as PLMNotificationFilter);
        }

        /// <summary>
        /// Returns true if PLMNotificationFilter instances are equal
        /// </summary>
        /// <param name="input">Instance of PLMNotificationFilter to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PLMNotificationFilter input)
        {
            if (input == null)
                return false;

            // Dates are compared as text, so two strings for the same instant in different formats
            // are unequal, while both null counts as equal.
            return 
                (
                    this.NotificationType == input.NotificationType ||
                    this.NotificationType.Equals(input.NotificationType)
                ) && 
                (
                    this.FromDate == input.FromDate ||
                    (this.FromDate != null &&
                    this.FromDate.Equals(input.FromDate))
                ) && 
                (
                    this.ToDate == input.ToDate ||
                    (this.ToDate != null &&
                    this.ToDate.Equals(input.ToDate))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Same scheme as the notification hash: start at 41, multiply by 59 per field, let
            // overflow wrap. The type is always included, and null dates add nothing.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                    hashCode = hashCode * 59 + this.NotificationType.GetHashCode();
                if (this.FromDate != null)
                    hashCode = hashCode * 59 + this.FromDate.GetHashCode();
                if (this.ToDate != null)
                    hashCode = hashCode * 59 + this.ToDate.GetHashCode();
                return hashCode;
            }
        }
    }
}
