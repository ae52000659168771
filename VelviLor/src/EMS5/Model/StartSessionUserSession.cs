/*
 * Describes one user session as a data contract: a user type, a nested permissions object and five
 * identifying strings, serializable through Newtonsoft.Json. Only UserType and Permissions can be
 * set from outside, through the constructor or their public setters; the other five properties
 * have private setters, and no code in the class assigns them. Equals compares all seven
 * properties and GetHashCode folds in each non-null one, so both agree on which instances match.
 * Validate reports no errors.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using RestSharp.Deserializers;
using RestSharp.Serialization;


namespace VelviLor.EMS5.Model
{ 
    [DataContract] 
    public class StartSessionUserSession : IEquatable<StartSessionUserSession>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets UserType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum UserTypeEnum
        { 
            /// <summary>
            /// Enum ADMIN for ADMIN
            /// </summary>
            [EnumMember(Value = "ADMIN")]
            ADMIN = 1,
            
            /// <summary>
            /// Enum SERVICEACCOUNT for SERVICE_ACCOUNT
            /// </summary>
            [EnumMember(Value = "SERVICE_ACCOUNT")]
            SERVICEACCOUNT = 2,
            
            /// <summary>
            /// Enum STANDARD for STANDARD
            /// </summary>
            [EnumMember(Value = "STANDARD")]
            STANDARD = 3
        }

        
        /// <summary>
        /// Nullable, so an absent user type stays null instead of taking a default; the named
        /// members start at 1, so the enum's zero value matches none of them.
        /// </summary>
        private UserTypeEnum? _userType;
        private String _userId;
        private String _emailId;
        private String _locale;
        private String _userName;
        /// <summary>
        /// Compared and hashed through the permissions type's own Equals and GetHashCode, not by
        /// reference alone.
        /// </summary>
        private StartSessionUserSessionPermissions _permissions;
        private String _sessionId;
        
        [DataMember(Name="userType", EmitDefaultValue=false)] 
        public UserTypeEnum? UserType
        { 
            get
            { return _userType;
            }
            set
            { _userType = value;
            }
        }
        /// <summary>
        /// Both parameters default to null, so a bare call yields an instance with every property
        /// null and a hash of 41.
        /// </summary>
        public StartSessionUserSession(UserTypeEnum? userType = default(UserTypeEnum?), StartSessionUserSessionPermissions permissions = null)
{ 
            this.UserType = userType;this.Permissions = permissions;
        }
        
        [DataMember(Name="userId", EmitDefaultValue=false)] 
        public String UserId
        { 
            get
            { return _userId;
            }
            // Outside code cannot assign UserId and the constructor leaves it null; the same
            // private-setter rule holds for EmailId, Locale, UserName and SessionId.
            private set
            { _userId = value;
            }
        }
        
        [DataMember(Name="emailId", EmitDefaultValue=false)] 
        public String EmailId
        { 
            get
            { return _emailId;
            }
            private set
            { _emailId = value;
            }
        }
        
        [DataMember(Name="locale", EmitDefaultValue=false)] 
        public String Locale
        { 
            get
            { return _locale;
            }
            private set
            { _locale = value;
            }
        }
        
        [DataMember(Name="userName", EmitDefaultValue=false)] 
        public String UserName
        { 
            get
            { return _userName;
            }
            private set
            { _userName = value;
            }
        }
        
        [DataMember(Name="permissions", EmitDefaultValue=false)] 
        public StartSessionUserSessionPermissions Permissions
        { 
            get
            { return _permissions;
            }
            set
            { _permissions = value;
            }
        }
        
        [DataMember(Name="sessionId", EmitDefaultValue=false)] 
        public String SessionId
        { 
            get
            { return _sessionId;
            }
            private set
            { _sessionId = value;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(afl.kcm(47020));
            // Each value is appended through its own ToString, and a null value appends nothing,
            // as StringBuilder.Append does for null.
            sb.Append(afl.kcm(47048)).Append(this.UserId).Append(afl.kcm(47069));
            sb.Append(afl.kcm(47067)).Append(this.EmailId).Append(afl.kcm(47069));
            sb.Append(afl.kcm(47087)).Append(this.Locale).Append(afl.kcm(47069));
            sb.Append(afl.kcm(47076)).Append(this.UserName).Append(afl.kcm(47069));
            sb.Append(afl.kcm(47095)).Append(this.UserType).Append(afl.kcm(47069));
            sb.Append(afl.kcm(46602)).Append(this.Permissions).Append(afl.kcm(47069));
            sb.Append(afl.kcm(46618)).Append(this.SessionId).Append(afl.kcm(47069));
            sb.Append(afl.kcm(46636));
            return sb.ToString();
        }
  
        public virtual string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        public override bool Equals(object input)
        {
            return this.Equals(input as StartSessionUserSession);
        }

        public bool Equals(StartSessionUserSession input)
        {
            if (input == null)
            {
                return false;
            }
            // For strings, == is already an ordinal value compare, and for the nullable enum it
            // compares values and counts both-null as equal, so the Equals fallback only changes
            // the result for Permissions, where it defers to that type's Equals. Example: two
            // sessions with all strings null, UserType ADMIN and equal Permissions objects compare
            // equal.
            return 
                (
                    this.UserId == input.UserId ||
                    (this.UserId != null &&
                     this.UserId.Equals(input.UserId))
                ) && 
                (
                    this.EmailId == input.EmailId ||
                    (this.EmailId != null &&
                     this.EmailId.Equals(input.EmailId))
                ) && 
                (
                    this.Locale == input.Locale ||
                    (this.Locale != null &&
                     this.Locale.Equals(input.Locale))
                ) && 
                (
                    this.UserName == input.UserName ||
                    (this.UserName != null &&
                     this.UserName.Equals(input.UserName))
                ) && 
                (
                    this.UserType == input.UserType ||
                    (this.UserType != null &&
                     this.UserType.Equals(input.UserType))
                ) && 
                (
                    this.Permissions == input.Permissions ||
                    (this.Permissions != null &&
                     this.Permissions.Equals(input.Permissions))
                ) && 
                (
                    this.SessionId == input.SessionId ||
                    (this.SessionId != null &&
                     this.SessionId.Equals(input.SessionId))
                );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Seeded with 41 and multiplied by 59 before each non-null member is added; null
                // members are skipped rather than adding zero. A session whose only set value is
                // UserType STANDARD hashes as 41*59 + 3 = 2422, since the enum's hash is its
                // value.
                int hashCode = 41;
                if (this.UserId != null)
                    hashCode = (hashCode * 59) + this.UserId.GetHashCode();
                if (this.EmailId != null)
                    hashCode = (hashCode * 59) + this.EmailId.GetHashCode();
                if (this.Locale != null)
                    hashCode = (hashCode * 59) + this.Locale.GetHashCode();
                if (this.UserName != null)
                    hashCode = (hashCode * 59) + this.UserName.GetHashCode();
                if (this.UserType != null)
                    hashCode = (hashCode * 59) + this.UserType.GetHashCode();
                if (this.Permissions != null)
                    hashCode = (hashCode * 59) + this.Permissions.GetHashCode(); 
                if (this.SessionId != null)
                    hashCode = (hashCode * 59) + this.SessionId.GetHashCode();
                return hashCode;
            } 
        }

        /// <summary>
        /// Always yields an empty sequence, so validation through IValidatableObject never fails
        /// for this type.
        /// </summary>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break; 
        }
    } 

}
