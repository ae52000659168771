/*
 * Wraps one optional user session as the root of a data contract and gives it text, JSON, equality
 * and validation behaviour. Equality and hashing both pass through to the wrapped session, so two
 * wrappers match when their sessions match or when both are null. ToJson serializes the object
 * with Newtonsoft.Json using indented output, and Validate reports no errors.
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
    public class StartSession : IEquatable<StartSession>, IValidatableObject
    { 
        private StartSessionUserSession _userSession;
        public StartSession(StartSessionUserSession userSession = null)
        { 
            this.UserSession = userSession;
        }
        
        /// <summary>
        /// EmitDefaultValue=false leaves the member out of the serialized output while it is null.
        /// </summary>
        [DataMember(Name="userSession", EmitDefaultValue=false)] 
        public StartSessionUserSession UserSession
        { 
            get
            { return _userSession;
            }
            set
            { _userSession = value;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(afl.kcm(46897));
            // The session is appended through its own ToString, so its nested fields appear inside
            // this text.
            sb.Append(afl.kcm(46954)).Append(this.UserSession).Append(afl.kcm(46970));
            sb.Append(afl.kcm(46979));
            return sb.ToString();
        }
  
        public virtual string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public override bool Equals(object input)
        {
            return this.Equals(input as StartSession);
        }

        public bool Equals(StartSession input)
        {
            if (input == null)
            {
                return false;
            }
            // The reference test covers both-null and same-instance cases, and a null session here
            // with a non-null argument gives false.
            return 
                (
                    this.UserSession == input.UserSession ||
                    (this.UserSession != null &&
                     this.UserSession.Equals(input.UserSession))
                );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // With no session the result stays 41; otherwise it is 41*59 plus the session's
                // hash, and any overflow wraps silently inside unchecked.
                int hashCode = 41;
                if (this.UserSession != null)
                    hashCode = (hashCode * 59) + this.UserSession.GetHashCode();
                return hashCode;
            }
        }

        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break; 
        }
    } 

}
