/*
 * Holds an optional list of permission entries as a data contract and gives it text, JSON,
 * equality and validation behaviour. Equality compares the lists element by element in order, and
 * the hash folds in each element's hash in the same order, so the same entries in a different
 * order give unequal objects. Validate reports no errors.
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
    public class StartSessionUserSessionPermissions : IEquatable<StartSessionUserSessionPermissions>, IValidatableObject
    { 
        /// <summary>
        /// The setter stores the list reference as given, so the caller and this object share one
        /// list, and later changes to it show through Equals, GetHashCode and serialization.
        /// </summary>
        private List<StartSessionUserSessionPermissionsPermission> _permission;
        public StartSessionUserSessionPermissions(List<StartSessionUserSessionPermissionsPermission> permission = null)
        { 
            this.Permission = permission;
        }
        
        [DataMember(Name="permission", EmitDefaultValue=false)] 
        public List<StartSessionUserSessionPermissionsPermission> Permission
        { 
            get
            { return _permission;
            }
            set
            { _permission = value;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(afl.kcm(46633));
            sb.Append(afl.kcm(46685)).Append(this.Permission).Append(afl.kcm(46702));
            sb.Append(afl.kcm(46700));
            return sb.ToString();
        }
  
        public virtual string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        public override bool Equals(object input)
        {
            return this.Equals(input as StartSessionUserSessionPermissions);
        }

        public bool Equals(StartSessionUserSessionPermissions input)
        {
            if (input == null)
            {
                return false;
            } 
            // Two null lists count as equal, but a null list against an empty one does not;
            // SequenceEqual compares elements pairwise in order with their default equality.
            return 
                (
                    this.Permission == input.Permission ||
                    (this.Permission != null &&
                     input.Permission != null &&
                     (this.Permission).SequenceEqual(input.Permission))
                );
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds in each permission's hash in order, so equal lists hash alike.
                int hashCode = 41;
                // An empty list and a null list both leave the hash at 41, and a null element adds
                // 0, so a list holding one null element hashes to 41*59 = 2419.
                if (this.Permission != null)
                    foreach (var item in this.Permission)
                        hashCode = (hashCode * 59) + (item == null ? 0 : item.GetHashCode());
                return hashCode;
            }
        }

        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Always yields an empty sequence, so no validation errors are ever reported for this
            // type.
            yield break; 
        }
    } 

}
