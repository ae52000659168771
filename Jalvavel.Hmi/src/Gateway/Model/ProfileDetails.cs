/*
 * Holds one profile record exchanged with the gateway (identifiers, type name, code, image code
 * and attribute groups) and turns it into a CAM 3D profile object. The attribute lookups scan
 * every group's Details for an attribute whose DisplayName equals one of the ProfileAttributes
 * constants and return that attribute's current value, or NaN when there is none.
 * GenerateCam3dProfile picks a concrete profile class from ProfileType, fills its dimensions from
 * those lookups, and falls back to UnknownProfile. Equality and hashing combine all six
 * properties, comparing AttributeGroups element by element.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Collections;
using System.Runtime.CompilerServices;
using Core = ValvoNia;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// The DataContract and DataMember names match the property names, so Json.NET, which honours
    /// these attributes, writes the same keys as the property names.
    /// </summary>
    [DataContract(Name="ProfileDetails")]
    public class ProfileDetails : IEquatable<ProfileDetails>, IValidatableObject
    {
        /// <summary>
        /// Every parameter is optional, so a parameterless call leaves both numbers at zero and the
        /// three strings and AttributeGroups null. The list is stored as the given reference, so
        /// later changes to that list show through AttributeGroups.
        /// </summary>
        public ProfileDetails(decimal id = default(decimal), decimal profileTypeId = default(decimal), string profileType = default(string), string code = default(string), string imageCode = default(string), List<ProfileAttributeGroup> attributeGroups = default(List<ProfileAttributeGroup>))
        {
            this.Id = id;
            this.ProfileTypeId = profileTypeId;
            this.ProfileType = profileType;
            this.Code = code;
            this.ImageCode = imageCode;
            this.AttributeGroups = attributeGroups;
        }

        /// <summary>
        /// Unique identifier
        /// </summary>
        /// <value>Unique identifier</value>
        [DataMember(Name="Id", EmitDefaultValue=true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Unique identifier determining the Profile type
        /// </summary>
        /// <value>Unique identifier determining the Profile type</value>
        [DataMember(Name="ProfileTypeId", EmitDefaultValue=true)]
        public decimal ProfileTypeId { get; set; }

        /// <summary>
        /// Profile type name
        /// </summary>
        /// <value>Profile type name</value>
        [DataMember(Name="ProfileType", EmitDefaultValue=true)]
        public string ProfileType { get; set; }

        /// <summary>
        /// Profile code
        /// </summary>
        /// <value>Profile code</value>
        [DataMember(Name="Code", EmitDefaultValue=true)]
        public string Code { get; set; }

        /// <summary>
        /// Profile image code
        /// </summary>
        /// <value>Profile image code</value>
        [DataMember(Name="ImageCode", EmitDefaultValue=true)]
        public string ImageCode { get; set; }

        /// <summary>
        /// Attributes collection
        /// </summary>
        /// <value>Attributes collection</value>
        [DataMember(Name="AttributeGroups", EmitDefaultValue=true)]
        public List<ProfileAttributeGroup> AttributeGroups { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Fields are written one per line with \n endings. AttributeGroups goes through List's
            // own ToString, which gives its type name, not its elements, and a null string shows
            // as an empty value.
            var sb = new StringBuilder();
            sb.Append("class ProfileDetails {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  ProfileTypeId: ").Append(ProfileTypeId).Append("\n");
            sb.Append("  ProfileType: ").Append(ProfileType).Append("\n");
            sb.Append("  Code: ").Append(Code).Append("\n");
            sb.Append("  ImageCode: ").Append(ImageCode).Append("\n");
            sb.Append("  AttributeGroups: ").Append(AttributeGroups).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Indented formatting adds line breaks and spaces. The output is meant for reading,
            // not compact transfer.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A non-ProfileDetails argument becomes null through the as cast, so the typed
            // overload returns false for it.
            return this.Equals(input as ProfileDetails);
        }

        /// <summary>
        /// Returns true if ProfileDetails instances are equal
        /// </summary>
        /// <param name="input">Instance of ProfileDetails to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProfileDetails input)
        {
            // A null argument is never equal, even though this instance's own properties may all
            // be null or zero.
            if (input == null)
                return false;

            // For the decimals, == and Equals agree, so 1.0m and 1.00m compare equal. For strings,
            // the == test also makes two null values equal, and the Equals branch is reached only
            // when this side is non-null. AttributeGroups counts as equal when both refer to the
            // same list or both are null, or when both are non-null with the same length and
            // pairwise-equal elements in the same order. Two lists holding the same groups in a
            // different order are not equal.
            return 
                (
                    this.Id == input.Id ||
                    (this.Id.Equals(input.Id))
                ) && 
                (
                    this.ProfileTypeId == input.ProfileTypeId ||
                    (this.ProfileTypeId.Equals(input.ProfileTypeId))
                ) && 
                (
                    this.ProfileType == input.ProfileType ||
                    (this.ProfileType != null &&
                    this.ProfileType.Equals(input.ProfileType))
                ) && 
                (
                    this.Code == input.Code ||
                    (this.Code != null &&
                    this.Code.Equals(input.Code))
                ) && 
                (
                    this.ImageCode == input.ImageCode ||
                    (this.ImageCode != null &&
                    this.ImageCode.Equals(input.ImageCode))
                ) && 
                (
                    this.AttributeGroups == input.AttributeGroups ||
                    (this.AttributeGroups != null &&
                    input.AttributeGroups != null &&
                    this.AttributeGroups.SequenceEqual(input.AttributeGroups))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // All properties are mutable, so the hash changes when any of them is set. An instance
            // must not be changed while it is a key in a dictionary or set.
            unchecked // Overflow is fine, just wrap
            {
                // Starting at 41 and multiplying by 59 before each addition makes the result
                // depend on field order. For example, with Id hash 3 and ProfileTypeId hash 5 the
                // running value is (41*59+3)*59+5 = 142,903 before any string is mixed in. Null
                // strings are skipped rather than adding zero.
                int hashCode = 41;
                hashCode = (hashCode * 59) + this.Id.GetHashCode();
                hashCode = (hashCode * 59) + this.ProfileTypeId.GetHashCode();
                if (this.ProfileType != null)
                    hashCode = (hashCode * 59) + this.ProfileType.GetHashCode();
                if (this.Code != null)
                    hashCode = (hashCode * 59) + this.Code.GetHashCode();
                if (this.ImageCode != null)
                    hashCode = (hashCode * 59) + this.ImageCode.GetHashCode();
                // Each list element is mixed in in order, matching the ordered SequenceEqual in
                // Equals. A null element still multiplies by 59 and adds 0, so [null, g] and [g]
                // hash differently.
                if (this.AttributeGroups != null)
                    foreach (var group in this.AttributeGroups)
                        hashCode = (hashCode * 59) + (group != null ? group.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Yields no results, so IValidatableObject-based validation reports no errors for this
            // type.
            yield break;
        }

        /// <summary>
        /// Each lookup flattens the Details of all groups, keeps the attributes whose DisplayName
        /// equals the given constant, and takes the first one's Value.CurrentValue. If no attribute
        /// matches, or the first match has a null Value or CurrentValue, the result is NaN, even
        /// when a later duplicate has a value. AttributeGroups and every group's Details must be
        /// non-null, because SelectMany throws on a null source. Each access rescans the whole
        /// collection.
        /// </summary>
        internal double ProfileSA =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_SA).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileTA =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_TA).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileSBA =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_SBA).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileSBB =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_SBB).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileTBA =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_TBA).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileTBB =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_TBB).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileR =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_R).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileSAB =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_SAB).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileDSA =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_DSA).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double ProfileDSB =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_DSB).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        /// <summary>
        /// LinearWeight and LinearSurface use the same first-match-or-NaN lookup as the dimension
        /// properties, with the Profile_WtPerM and Profile_SRFA attribute names.
        /// </summary>
        internal double LinearWeight =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_WtPerM).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;
        internal double LinearSurface =>
            this.AttributeGroups.SelectMany(g => g.Details).Where(a => a.DisplayName == Models.ProfileAttributes.Profile_SRFA).Select(a => a?.Value?.CurrentValue).FirstOrDefault() ?? double.NaN;

        /// <summary>
        /// Returns a new profile object on every call. Name comes from the argument and Description
        /// from Code, whatever class is chosen.
        /// </summary>
        internal Core.Cad.Cam3D.BaseData.Profile GenerateCam3dProfile(string profileName)
        {
            // Every branch below assigns a profile, so the value is non-null by the time Name and
            // Description are set.
            Core.Cad.Cam3D.BaseData.Profile profile = null;
            // A null ProfileType cannot be switched on by Length, so it goes straight to
            // UnknownProfile.
            if (this.ProfileType != null)
            {
                // Only a 17-character ProfileType reaches the per-class selection. A ProfileType
                // of any other length produces UnknownProfile.
                switch (this.ProfileType.Length)
                {
                    case 17:
                        // Index 16 is the last character of a 17-character string, and it selects
                        // the candidate class.
                        switch (this.ProfileType[16])
                        {
                            // These characters have no concrete class and give UnknownProfile, the
                            // same result as the default case.
                            case 'E':
                            case 'G':
                            case 'H':
                            case 'J':
                            case 'K':
                            case 'M':
                            case 'O':
                            case 'P':
                            case 'S':
                                profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'I':
                                // Each case also requires the whole ProfileType to equal one exact
                                // literal; otherwise it gives UnknownProfile. The lookups in the
                                // initializer run only in the branch that matches, and each one
                                // may be NaN when its attribute is absent.
                                if (this.ProfileType == "Profile Angle 90 1") profile = new Core.Cad.Cam3D.BaseData.I1_Profile { B = this.ProfileSBA, H = this.ProfileSA, A = this.ProfileTA, E = this.ProfileTBA, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'L':
                                // The class's letters are not tied to fixed attributes. Here H
                                // takes ProfileSBA and B takes ProfileSA, while the 'V' case below
                                // builds the same L1_Profile class with these two swapped.
                                if (this.ProfileType == "Profile Angle 90 2") profile = new Core.Cad.Cam3D.BaseData.L1_Profile { H = this.ProfileSBA, B = this.ProfileSA, A = this.ProfileTA, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'U':
                                if (this.ProfileType == "Profile Angle 90 3") profile = new Core.Cad.Cam3D.BaseData.U2_Profile { B = this.ProfileSBA, H = this.ProfileSA, A = this.ProfileTA, E = this.ProfileTBA, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'Q':
                                if (this.ProfileType == "Profile Angle 90 4") profile = new Core.Cad.Cam3D.BaseData.M_Profile { B = this.ProfileSBA, H = this.ProfileSA, A = this.ProfileTA, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'V':
                                // Same class as the 'L' case, with B from ProfileSBA and H from
                                // ProfileSA, so the two cases give mirrored dimensions from the
                                // same data.
                                if (this.ProfileType == "Profile Angle 90 5") profile = new Core.Cad.Cam3D.BaseData.L1_Profile { B = this.ProfileSBA, H = this.ProfileSA, A = this.ProfileTA, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'B':
                                if (this.ProfileType == "Profile Angle 90 6") profile = new Core.Cad.Cam3D.BaseData.BF_Profile { B = this.ProfileSA, H = this.ProfileSBA, A = this.ProfileTBA, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'D':
                                // This case is the only one that reads ProfileSBB, ProfileTBB,
                                // ProfileDSA and ProfileDSB, and it sets no R. It fills eight
                                // dimensions, so a record missing any of these attributes gives
                                // NaN in the matching field.
                                if (this.ProfileType == "Profile Angle 90 7") profile = new Core.Cad.Cam3D.BaseData.I3_Profile { B = this.ProfileSBB, H = this.ProfileSA, C = this.ProfileSBA, A = this.ProfileTA, E = this.ProfileTBA, E1 = this.ProfileTBB, B1 = this.ProfileDSB, C1 = this.ProfileDSA };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'T':
                                if (this.ProfileType == "Profile Angle 90 8") profile = new Core.Cad.Cam3D.BaseData.T1_Profile { B = this.ProfileSA, H = this.ProfileSBA, A = this.ProfileTBA, E = this.ProfileTA, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'C':
                                if (this.ProfileType == "Profile Angle 90 9") profile = new Core.Cad.Cam3D.BaseData.C2_Profile { B = this.ProfileSBA, H = this.ProfileSA, A = this.ProfileTA, C = this.ProfileSAB, R = this.ProfileR };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'F':
                                // Only H and A are set here, from ProfileSA and ProfileTA. The 'N'
                                // case below instead takes A from ProfileSBA, not from a thickness
                                // attribute.
                                if (this.ProfileType == "Profile Angle 90 10") profile = new Core.Cad.Cam3D.BaseData.B_Profile { H = this.ProfileSA, A = this.ProfileTA };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'N':
                                if (this.ProfileType == "Profile Angle 90 11") profile = new Core.Cad.Cam3D.BaseData.FB_Profile { H = this.ProfileSA, A = this.ProfileSBA };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            case 'R':
                                if (this.ProfileType == "Profile Angle 90 12") profile = new Core.Cad.Cam3D.BaseData.RO_Profile { H = this.ProfileSA, A = this.ProfileTA };
                                else profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                            // Any other final character also yields UnknownProfile.
                            default:
                                profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                                break;
                        }
                        break;
                    // This default handles every length other than 17, including the empty string.
                    default:
                        profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
                        break;
                }
            }
            else
            {
                // A null ProfileType gets an UnknownProfile, not an exception or a null result.
                profile = new Core.Cad.Cam3D.BaseData.UnknownProfile();
            }
            if (profile != null)
            {
                // Name and Description are set after construction, so an UnknownProfile still
                // carries the caller's name and this record's Code.
                profile.Name = profileName;
                profile.Description = this.Code;
            }
            return profile;
        }

    }
}
