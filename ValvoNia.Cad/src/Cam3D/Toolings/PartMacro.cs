/*
 * Models one machining macro on a profile part and derives most of its meaning from the macro
 * name. The name prefix picks a group. Fixed character positions then give the flange letter,
 * plane, start corner and Initial/Final position. OldCoping names are read at other offsets and
 * grouped through GetFenlavanGroup. Parameters are a keyed value set that round-trips through XML.
 * MacroService supplies 3D solids, which GetSolids wraps for display. GetPaths cuts those solids
 * against the profile item's faces, and the scribing and leadcut conversions consume the resulting
 * per-plane outlines. Before export, UpdateForExport may rename the macro and adjust a notch
 * parameter. OriginName keeps the name the macro had before its first rename.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Xml;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using static ValvoNia.Cad.Geometry.Transformation;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Macro;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Name={this.name}, Type={this.type}]")]
    public sealed class PartMacro : PartTooling, IEquatable<PartMacro>
    {
        #region Properties

        /// <summary>
        /// Defaults to Coping. When it holds OldCoping, every name-parsing method switches to the
        /// old character offsets and to the GetFenlavanGroup table.
        /// </summary>
        private PartMacroType type;
        private PartMacroProcess process;
        /// <summary>
        /// Keyed values read by name, for example RR1_A or RM. The constructors create or clone it,
        /// and SetParametersFromXml replaces the whole object.
        /// </summary>
        private PartMacroParameters parameters;
        private string name;
        /// <summary>
        /// Left null until ReplaceName first runs, which then stores the name current at that
        /// moment. Later renames do not overwrite it, so it keeps the first pre-rename name unless
        /// the setter changes it.
        /// </summary>
        private string originName;

        /// <summary>
        /// Returns list of milling macros (GEO 0) that should be excluded from macro integrity check.
        /// </summary>
        /// <returns></returns>
        public static HashSet<string> GetMacroMillingExcludeList()
        {
            // A new set is built on every call. CheckMillingMacroIntegrity tests names against it
            // by exact, case-sensitive match, so a name differing only in letter case is not
            // excluded.
            return new HashSet<string>()
            {
                "EDGE13472910111412151665",
                "EDGE13480910111412151665",
                "EDGE13473910111412151665",
                "EDGE13481910111412151665",
                "EDGE32472910111412151667",
                "EDGE32480910111412151667",
                "EDGE32473910111412151667",
                "EDGE32481910111412151667",
                "EDGE8472910111412151665",
                "EDGE8480910111412151665",
                "EDGE8473910111412151665",
                "EDGE8481910111412151665",
                "EDGEb34be4168be44170bf7173c0",
                "EDGEb34be4168be44170bf7173c1",
                "EDGE7472910111412151665",
                "EDGE7473910111412151665",
                "EDGE9472910111412151665",
                "EDGE9473910111412151665",
                "EDGE1673916251645166918,35541954",
                "EDGE1674916251645166918,35541954",
            };
        }

        /// <summary>
        /// Assigning Name directly does not record OriginName. Only ReplaceName does that.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Used internally.
        /// </summary>
        public string OriginName
        {
            get { return this.originName; }
            set { this.originName = value; }
        }

        public PartMacroType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public PartMacroProcess Process
        {
            get { return this.process; }
            set { this.process = value; }
        }

        public PartMacroParameters Parameters
        {
            get { return this.parameters; }
            set { this.parameters = value; }
        }

        /// <summary>
        /// Recomputed on every read through GetPlane without a section override, so it follows the
        /// current name, the macro type and the owning profile's type.
        /// </summary>
        public override PartPlane Plane
        {
            get { return this.GetPlane(); }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Fixes the tooling kind as Macro and starts with an empty name and an empty parameter
        /// set, so the name parsers return their Undefined or Unknown results until a name is
        /// assigned.
        /// </summary>
        public PartMacro()
            : base(ToolingType.Macro)
        {
            this.itemType = ItemType.PartMacro;

            this.type = PartMacroType.Coping;
            this.parameters = new PartMacroParameters();
            this.name = String.Empty;
            this.process = PartMacroProcess.Unknown;
        }

        public PartMacro(string name)
            : this()
        {
            this.name = name;
        }

        public PartMacro(string name, PartMacroType type)
            : this()
        {
            this.type = type;
            this.name = name;
        }

        /// <summary>
        /// Copies the type and process. Parameters and name are copied only when non-null;
        /// otherwise those fields stay null, because this path skips the parameterless constructor.
        /// OriginName is not copied, so a clone starts with no recorded pre-rename name.
        /// </summary>
        public PartMacro(PartMacro clone)
            : base(clone)
        {
            this.type = clone.Type;
            this.process = clone.Process;

            if (clone.Parameters != null) this.parameters = (PartMacroParameters)clone.Parameters.Clone();
            if (clone.Name != null) this.name = (String)clone.Name.Clone();
        }

        /// <summary>
        /// GetGeometryPlanes and GetTransformedTooling both rely on this copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new PartMacro(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Id and the owning part play no role here. Two macros on different parts with the same
        /// name, process, status, type and parameter values therefore compare equal.
        /// </summary>
        public static bool operator ==(PartMacro left, PartMacro right)
        {
            // Casting to object avoids calling this operator again when testing for null.
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            bool result = left.Name == right.Name &&
                left.Process == right.Process &&
                left.Status == right.Status &&
                left.Type == right.Type &&
                left.Parameters.Count == right.Parameters.Count;

            // The parameter counts already match at this point. If every key of left is found in
            // right with an equal value, the two key sets are therefore identical, so checking one
            // direction is enough.
            if (result)
            {
                foreach (var keyValPair in left.Parameters.Dictionary)
                {
                    result = right.Parameters.Dictionary.ContainsKey(keyValPair.Key) &&
                                            right.Parameters.Dictionary[keyValPair.Key] == keyValPair.Value;
                    if (!result)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Defined through the == operator, so both operators always agree.
        /// </summary>
        public static bool operator !=(PartMacro left, PartMacro right)
        {
            return !(left == right);
        }

        public bool Equals(PartMacro other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // A null argument or any type other than PartMacro returns false before any comparison
            // is made.
            if (!(other is PartMacro)) return false;
            else return this == (PartMacro)other;
        }

        /// <summary>
        /// The hash is built from the same values that equality compares, so equal macros hash
        /// alike in sets or dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked lets the multiply-add chain wrap on overflow instead of throwing. Only the
            // parameter count enters the hash, not the values. Macros that differ only in values
            // will collide, but equal macros still hash alike.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (this.Name != null ? this.Name.GetHashCode() : 0);
                hash = hash * 31 + this.Process.GetHashCode();
                hash = hash * 31 + this.Status.GetHashCode();
                hash = hash * 31 + this.Type.GetHashCode();
                hash = hash * 31 + (this.Parameters != null ? this.Parameters.Count : 0);
                return hash;
            }
        }

        public override void UpdateMetadata()
        {
            // The base class fills the shared metadata first. The name and type entries are then
            // added to the same cam3DMetadata collection.
            base.UpdateMetadata();

            cam3DMetadata.Add(Cam3DRes.MacroMetadataKeyName, this.Name.ToString());
            cam3DMetadata.Add(Cam3DRes.MacroMetadataKeyType, this.Type.ToString());
        }

        public string GetXmlFromParameters()
        {
            // Serializes only the parameter set. Name, type and process are not part of this XML.
            var xmlSerializer = new Cam3DSerializer<PartMacroParameters>();

            return xmlSerializer.Serialize(this.parameters).ToString();
        }

        /// <summary>
        /// The whole parameter object is replaced by the deserialized one, so keys missing from the
        /// XML are gone afterwards.
        /// </summary>
        public void SetParametersFromXml(string xml)
        {
            var xmlSerializer = new Cam3DSerializer<PartMacroParameters>();

            // Encoded as UTF-8, so non-ASCII characters in the XML are kept when it is parsed.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml));

            try
            {
                this.parameters = xmlSerializer.DeserializeStream(stream);
            }
            finally
            {
                // The finally block disposes the stream even when deserialization throws. In that
                // case the previous parameters stay in place, because the assignment never
                // happens.
                if (stream != null) stream.Dispose();
            }
        }

        /// <summary>
        /// Returns the group to which this macro belongs according to internal table leaded by macro's name.
        /// </summary>
        /// <returns></returns>
        public PartMacroGroup GetGroup()
        {
            // OldCoping names are grouped by the character at index 4 plus the collected digits.
            // Every other type is grouped by name prefix only.
            if (this.type == PartMacroType.OldCoping) return PartMacro.GetFenlavanGroup(this);

            return PartMacro.GetGroup(this.name);
        }

        /// <summary>
        /// Returns the position at which this macro is applied according to internal table leaded by macro's name.
        /// </summary>
        /// <returns></returns>
        public PartMacroPosition GetPosition()
        {
            return PartMacro.GetPosition(this.name, this.type);
        }

        /// <summary>
        /// Used internally only for geometry generation. WARNING: In case of Fenlavan macro, it cannot determine flange type for "One Cut Macro".
        /// </summary>
        /// <param name="sectionType"></param>
        /// <returns></returns>
        public string GetFlange(SectionType sectionType = SectionType.Unknown)
        {
            #region Initial Check

            // An empty or null name falls through to String.Empty without any parsing.
            if (!String.IsNullOrEmpty(this.name))
            {
                if (this.GetPart() != null && this.GetPart().GetProfile() != null)
                {
                    var profileType = this.GetPart().GetProfile().Type;
                }

                #region Old Coping

                if (this.type == PartMacroType.OldCoping)
                {
                    // Old names carry the flange letter at index 5, so an OldCoping name shorter
                    // than six characters throws ArgumentOutOfRangeException.
                    return this.name.Substring(5, 1);
                }

                #endregion

                #region New Coping

                else
                {
                    switch (this.GetGroup())
                    {
                        case PartMacroGroup.Group1:

                            // For Group1 the letter sits at index 4. A digit there means the name
                            // has no flange letter, so control leaves the switch and String.Empty
                            // is returned.
                            if (!Char.IsDigit(this.name.Substring(4, 1).ToCharArray()[0]))
                                return this.name.Substring(4, 1);

                            break;

                        case PartMacroGroup.Group2:

                            // Names beginning with the literal "R1" move the letter one place
                            // right: for example "R1T…" yields "T". For other Group2 names only
                            // the sectionType argument decides between index 1 and index 2; the
                            // owning profile's type is not used.
                            if (this.name.Substring(0, 2) == "R1")
                                return this.name.Substring(2, 1);
                            else
                            {
                                if (sectionType != SectionType.L)
                                    return this.name.Substring(1, 1);
                                else
                                    return this.name.Substring(2, 1);
                            }

                        case PartMacroGroup.Group3:

                            // Group3 reads index 3 and, as with Group1, returns String.Empty when
                            // a digit is found there. Group4 and Undefined names also end with
                            // String.Empty.
                            if (!Char.IsDigit(this.name.Substring(3, 1).ToCharArray()[0]))
                                return this.name.Substring(3, 1);

                            break;
                    }
                }

                #endregion
            }

            #endregion

            return String.Empty;
        }

        public PartPlane GetPlane(SectionType sectionType = SectionType.Unknown)
        {
            #region Initial Check

            PartMacroGroup group = default(PartMacroGroup);
            // The sectionType argument is only a fallback. When the macro has a part with a
            // profile, the profile's own type replaces it.
            SectionType profileType = sectionType;

            if (this.GetPart() != null && this.GetPart().GetProfile() != null)
            {
                profileType = this.GetPart().GetProfile().Type;
            }

            if (!String.IsNullOrEmpty(this.name))
            {
                string type;

                #region New Coping

                if (this.type != PartMacroType.OldCoping)
                {
                    type = String.Empty;
                    group = this.GetGroup();

                    switch (group)
                    {
                        case PartMacroGroup.Group1:
                            // Every Group1 name maps to FrontWeb whatever its letters are.
                            return PartPlane.FrontWeb;

                        case PartMacroGroup.Group2:

                            // Group2 takes the letter at index 1 only when index 2 is not a digit.
                            // A digit at index 2 leaves type empty, and the method ends at
                            // Unknown.
                            if (!Char.IsDigit(this.name.Substring(2, 1).ToCharArray()[0]))
                            {
                                type = this.name.Substring(1, 1);
                            }

                            break;

                        case PartMacroGroup.Group3:

                            // For Group3 the digit test and the letter come from the same
                            // position, index 3.
                            if (!Char.IsDigit(this.name.Substring(3, 1).ToCharArray()[0]))
                            {
                                type = this.name.Substring(3, 1);
                            }

                            break;
                    }

                    if (!String.IsNullOrEmpty(type))
                    {
                        if (!Char.IsDigit(type[0]))
                        {
                            // The meaning of B and T depends on the profile. On an L section, B
                            // means TopFlange and T means FrontWeb. On every other section, B
                            // means BottomFlange and T means TopFlange. F always maps to FrontWeb
                            // and R to BackWeb. Any other letter gives Unknown.
                            if (type == MacroManager.B)
                            {
                                if (profileType == SectionType.L)
                                    return PartPlane.TopFlange;
                                else
                                    return PartPlane.BottomFlange;
                            }
                            if (type == MacroManager.T)
                            {
                                if (profileType == SectionType.L)
                                    return PartPlane.FrontWeb;
                                else
                                    return PartPlane.TopFlange;
                            }
                            if (type == MacroManager.F)
                                return PartPlane.FrontWeb;
                            if (type == MacroManager.R)
                                return PartPlane.BackWeb;
                        }
                    }
                }

                #endregion

                #region Old Coping

                else
                {
                    // Old names use the letter at index 5 and know only F, T and B. Any other
                    // letter, including R, yields Unknown.
                    type = this.name.Substring(5, 1);

                    if (type == MacroManager.F)
                    {
                        return PartPlane.FrontWeb;
                    }
                    else if (type == MacroManager.T)
                    {
                        return PartPlane.TopFlange;
                    }
                    else if (type == MacroManager.B)
                    {
                        return PartPlane.BottomFlange;
                    }
                }

                #endregion
            }

            #endregion

            return PartPlane.Unknown;
        }

        public int GetNumber()
        {
            #region Initial Check

            // Collects every digit in the name in order, wherever it appears, and reads the result
            // as one number. For example, "A1B23" gives "123" and returns 123. A name with no
            // digits returns 0. A digit run beyond Int32 range makes Convert.ToInt32 throw
            // OverflowException here; IsSpMacro wraps the same digit collection in a catch.
            if (!String.IsNullOrEmpty(this.name))
            {
                string result = "";
                var value = this.name;
                char c;
                
                for (int index = 0; index < value.Length; index++)
                {
                    c = value[index];

                    if (Char.IsDigit(c))
                    {
                        result += c.ToString();
                    }
                }

                if (!String.IsNullOrEmpty(result))
                {
                    return Convert.ToInt32(result);
                }
            }

            #endregion

            return 0;
        }

        /// <summary>
        /// Returns true if this PartMacro instance is a macro for sawing.
        /// </summary>
        /// <returns></returns>
        public bool IsSawingMacro()
        {
            // Matching trims both names and ignores letter case, comparing against the two names
            // from GetSawingMacroNames.
            return PartMacro.IsSawingMacro(this.name);
        }

        /// <summary>
        /// Used internally only. Returns number of cuts for given sawing macro in parameter macroName. Throws 'InvalidOperationException'
        /// if this PartMacro instance is not a sawing macro.
        /// </summary>
        /// <returns></returns>
        public int CutCountForSawingMacro()
        {
            // The parameter keys RR1_A, RR1_L, RR2_A, RR2_L and RI_A are read positionally as a to
            // e. The height comes from the owning profile, so the macro must be attached to a part
            // that has a profile.
            if (this.IsSawingMacro())
            {
                return PartMacro.CutCountForSawingMacro(
                    this.name,
                    this.parameters["RR1_A"],
                    this.parameters["RR1_L"],
                    this.parameters["RR2_A"],
                    this.parameters["RR2_L"],
                    this.parameters["RI_A"],
                    this.GetPart().GetProfile().GetHeight());
            }
            else throw new InvalidOperationException("This PartMacro instance is not a macro for sawing.");
        }

        /// <summary>
        /// Used internally only. Return cut angles for given sawing macro in current instance of PartMacro. Throws 'InvalidOperationException'
        /// if this PartMacro instance is not a sawing macro.
        /// </summary>
        /// <returns></returns>
        public SortedSet<double> CutAnglesForSawingMacro(double profileHeight, bool isU)
        {
            // Unlike CutCountForSawingMacro, this method takes the profile height and the U flag
            // from the caller instead of reading them from the owning part.
            if (this.IsSawingMacro())
            {
                // The flag passed as isFinal is true for the final-end sawing name, matched the
                // same way IsSawingMacro matches names.
                return PartMacro.CutAnglesForSawingMacro(
                    (PartMacro.GetSawingMacroNameForPosition(PartMacroPosition.Final).Trim().ToUpper() == this.name.Trim().ToUpper()),
                    this.parameters["RR1_A"],
                    this.parameters["RR1_L"],
                    this.parameters["RR2_A"],
                    this.parameters["RR2_L"],
                    this.parameters["RI_A"],
                    profileHeight,
                    isU);
            }
            else throw new InvalidOperationException("This PartMacro instance is not a macro for sawing.");
        }

        /// <summary>
        /// Returns nesting information for this macro. If macro is not a nesting macro, returns null.
        /// </summary>
        /// <returns></returns>
        public MillingMacroNestingInfo GetNestingInfo()
        {
           // The lookup uses only the macro name; type, process and parameters are not consulted.
           return MillingMacroNestingInfo.GetForMacro(this.Name);
        }

        /// <summary>
        /// Returns PartMacroPosition that corresponds to current instance macro. This method takes care of the 
        /// direction of the profile.
        /// </summary>
        /// <param name="retState"></param>
        /// <returns></returns>
        public PartMacroPosition GetMacroPosition(PartRetState retState)
        {
            // Combines GetPosition on the name and type with the retState inversion rule. An
            // Undefined position ends in ArgumentOutOfRangeException.
            return PartMacro.GetMacroPosition(this, retState);
        }

        /// <summary>
        /// For coping macros only. Returns starting corner for current instance of PartMacro, based in name and profile type.
        /// </summary>
        /// <returns></returns>
        public PartMacroCornerPosition GetCornerPosition()
        {
            #region Initial Check

            // Each branch reads a code from a fixed offset in the name and maps it through
            // MacroManager constants. Codes with no matching case fall through to Undefined.
            string corner = default(string);

            if (this.type == PartMacroType.OldCoping)
            {
                // For old names the two-character code starts at index 6. On the top flange, _BL
                // and _BL1 map to BottomLeft. On every other plane the same codes map to the
                // vertically opposite corner, for example _BL becomes TopLeft.
                if (this.Plane == PartPlane.TopFlange)
                {
                    corner = this.name.Substring(6, 2);

                    switch (corner)
                    {
                        case MacroManager._BL:
                        case MacroManager._BL1:
                            return PartMacroCornerPosition.BottomLeft;
                        case MacroManager._BR:
                            return PartMacroCornerPosition.BottomRight;
                        case MacroManager._TL:
                        case MacroManager._TL1:
                            return PartMacroCornerPosition.TopLeft;
                        case MacroManager._D:
                            return PartMacroCornerPosition.TopRight;
                    }
                }
                else
                {
                    // This branch covers every old-name plane other than TopFlange, including
                    // Unknown.
                    corner = this.name.Substring(6, 2);

                    switch (corner)
                    {
                        case MacroManager._BL:
                        case MacroManager._BL1:
                            return PartMacroCornerPosition.TopLeft;
                        case MacroManager._BR:
                            return PartMacroCornerPosition.TopRight;
                        case MacroManager._TL:
                        case MacroManager._TL1:
                            return PartMacroCornerPosition.BottomLeft;
                        case MacroManager._D:
                            return PartMacroCornerPosition.BottomRight;
                    }
                }
            }
            else if (this.GetGroup() == PartMacroGroup.Group2)
            {
                // Plane is recomputed on each read, so this condition parses the name up to twice.
                // This branch also needs this.Part with a profile, because the profile type
                // selects the corner table.
                if (this.Plane == PartPlane.FrontWeb || this.Plane == PartPlane.TopFlange)
                {
                    switch (this.Part.GetProfile().Type)
                    {
                        // On L sections the two-character code at index 2 maps _L to TopLeft and
                        // _R to BottomLeft. On other sections the table flips top and bottom: _L
                        // gives BottomLeft and _R gives TopLeft.
                        case SectionType.L:
                            
                            corner = this.name.Substring(2, 2);
                            
                            switch (corner)
                            {
                                case MacroManager._L:
                                    return PartMacroCornerPosition.TopLeft;
                                case MacroManager._R:
                                    return PartMacroCornerPosition.BottomLeft;
                                case MacroManager._T:
                                    return PartMacroCornerPosition.TopRight;
                                case MacroManager._D:
                                    return PartMacroCornerPosition.BottomRight;
                            }

                            break;

                        default:

                            corner = this.name.Substring(2, 2);

                            switch (corner)
                            {
                                case MacroManager._L:
                                    return PartMacroCornerPosition.BottomLeft;
                                case MacroManager._R:
                                    return PartMacroCornerPosition.TopLeft;
                                case MacroManager._T:
                                    return PartMacroCornerPosition.BottomRight;
                                case MacroManager._D:
                                    return PartMacroCornerPosition.TopRight;
                            }

                            break;
                    }
                }
                else if (this.Plane == PartPlane.BottomFlange)
                {
                    // The bottom flange uses a fixed table that ignores the profile type. Group2
                    // names on BackWeb or Unknown planes fall through to Undefined.
                    corner = this.name.Substring(2, 2);

                    switch (corner)
                    {
                        case MacroManager._R:
                            return PartMacroCornerPosition.BottomLeft;
                        case MacroManager._L:
                            return PartMacroCornerPosition.TopLeft;
                        case MacroManager._D:
                            return PartMacroCornerPosition.BottomRight;
                        case MacroManager._T:
                            return PartMacroCornerPosition.TopRight;
                    }
                }
            }
            else if(this.GetGroup() == PartMacroGroup.Group3)
            {
                if (this.Plane == PartPlane.BottomFlange)
                {
                    // Group3 uses a single character at index 4. On the bottom flange _1 gives
                    // TopLeft and _2 gives BottomLeft; the top flange reverses them. Only these
                    // two codes are recognised.
                    corner = this.name.Substring(4, 1);

                    switch (corner)
                    {
                        case MacroManager._1:
                            return PartMacroCornerPosition.TopLeft;
                        case MacroManager._2:
                            return PartMacroCornerPosition.BottomLeft;
                    }
                }
                else if (this.Plane == PartPlane.TopFlange)
                {
                    corner = this.name.Substring(4, 1);

                    switch (corner)
                    {
                        case MacroManager._2:
                            return PartMacroCornerPosition.TopLeft;
                        case MacroManager._1:
                            return PartMacroCornerPosition.BottomLeft;
                    }
                }
            }
            // Macros do grupo 4 não têm valores de corner
            #endregion

            return PartMacroCornerPosition.Undefined;
        }

        /// <summary>
        /// Returns possible planes where this macro actually have geometry in given profile.
        /// </summary>
        /// <returns></returns>
        public List<PartPlane> GetGeometryPlanes()
        {
            // Needs this.Part and its profile. The planes come from a throwaway model, so the real
            // part is not touched.
            return PartMacro.GetGeometryPlanes(this.Part.GetProfile(), this);
        }

        public bool ExistForOtherTechnology(PartMacroProcess newTechnology)
        {
            // Temporarily switches the type to match the target process and asks MacroService for
            // an image name, then restores the type. A non-empty image name counts as the macro
            // existing for that process. Processes other than Milling, Oxycutting and Plasma leave
            // the type unchanged, so the check then runs against the current type.
            PartMacroType currentType = this.type;
            bool existForOtherTechnology = false;

            if (newTechnology == PartMacroProcess.Milling)
                this.type = PartMacroType.Milling;
            else if (newTechnology == PartMacroProcess.Oxycutting || newTechnology == PartMacroProcess.Plasma)
                this.type = PartMacroType.Coping;

            if (!String.IsNullOrEmpty(MacroService.GetBmpName(this)))
                existForOtherTechnology = true;

            this.type = currentType;

            return existForOtherTechnology;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="symX"></param>
        /// <param name="symY"></param>
        public void UpdateForExport(bool symX = false, bool symY = false, Predicate<string> macroIsValid = default(Predicate<string>), bool rensaren = false)
        {
            #region Initial Check

            // Nothing happens for an empty name, a macro without a part or profile, or a part
            // whose CAD file is of the FNC type. A missing CAD file does not block the update.
            Profile profile = default(Profile);
            PartCadFile file = default(PartCadFile);

            if (!String.IsNullOrEmpty(this.name))
            {
                var part = this.GetPart();

                if (part != null)
                {
                    profile = part.GetProfile();
                    file = part.GetCadFile();
                }

                if (part != null && profile != null && (file == null || file.FileType != CadFileType.FNC))
                {

                    //Pre-process symmetry if is a U-profile
                    if (profile.Type == SectionType.U)
                    {
                        // On U profiles the X mirror flag is flipped unless rensaren is set. So a U
                        // part with no mirror gets renamed as if it were mirrored.
                        if (!rensaren) symX = !symX;
                    }

                    #region Group 1 - COPES

                    // Dispatches on the group of the current name. Each handler may call
                    // ReplaceName, which records OriginName on its first use.
                    switch (this.GetGroup())
                    {
                        case PartMacroGroup.Group1:
                            
                            this.Exp1_Cpe(symX, symY);
                            break;

                    #endregion

                        #region Group 2 - Corner | Lamination | Inter

                        case PartMacroGroup.Group2:
                            
                            this.Exp2_AllTypes(symX, symY);
                            break;

                        #endregion

                        #region Group 3 - Notch

                        case PartMacroGroup.Group3:
                            
                            this.Exp3_Notch(symX, symY, macroIsValid);
                            break;

                        #endregion

                        #region Group 4 - Aparas e Rebaixos

                        case PartMacroGroup.Group4:
                        
                            this.Exp4_Aps_Rbx(symX, symY);
                            break;

                        #endregion
                    }

                    #region Update hole displacement

                    // Each front web break with a positive angle lowers RM by the rounded height
                    // times tan(angle). For example, a height of 300 and an angle of 10° give 300
                    // × 0.17633 = 52.898, which rounds to 52.90. Several such breaks subtract
                    // cumulatively, and the stored value is lowered again on every call.
                    var toolingBreaks = part.GetToolings().Breaks;

                    if (toolingBreaks != null && toolingBreaks.Count > 0)
                    {
                        foreach (var item in toolingBreaks)
                        {
                            if (item.Side == PartBreakSide.Front && item.Type == PartBreakType.Web && item.WebAngle > 0)
                            {
                                var height = Math.Abs(profile.GetHeight() * Math.Tan(Utility.DegreesToRadians(item.WebAngle)));
                                var hDisp = Base.Tools.Math.Round(height, 2, false);

                                // The group is evaluated after the rename above. Only Group3
                                // macros whose parameters already contain RM are changed.
                                if (height > 0 && this.GetGroup() == PartMacroGroup.Group3 && this.Parameters.Dictionary.ContainsKey(MacroManager.RM))
                                    this.Parameters[MacroManager.RM] = this.Parameters[MacroManager.RM] - hDisp;
                            }
                        }
                    }

                    #endregion
                }
            }

            #endregion
        }

        /// <summary>
        /// The first rename stores the pre-rename name. Later renames leave OriginName as it is, so
        /// it points back to the name before export started.
        /// </summary>
        private void ReplaceName(string newName)
        {
            if (this.originName == null) originName = name;
            name = newName;
        }

        /// <summary>
        /// Used internally only.
        /// </summary>
        private void Exp1_Cpe(bool caladoX = false, bool caladoY = false)
        {
            // Renames only when X is mirrored on a U profile, the flange letter is F or F1, and
            // the number collected from all digits is 4, 6 or 13. The character at index 4 swaps
            // between F and F1, and the rest of the name is kept.
            if (!String.IsNullOrEmpty(this.name))
            {
                Part part = this.GetPart();
                Profile profile = part.GetProfile();

                if (part != null && profile != null && this.GetGroup() == PartMacroGroup.Group1)
                {
                    if (caladoX)
                    {
                        if (profile.Type == SectionType.U)
                        {
                            string flag = this.GetFlange(SectionType.Unknown);

                            if (flag != MacroManager.F1 && flag != MacroManager.F)
                                return;

                            #region Variable

                            string newNameType;

                            #endregion

                            // GetNumber joins every digit in the name. A name holding digits 1 and
                            // 3 in separate places still counts as 13.
                            int number = this.GetNumber();

                            switch (number)
                            {
                                case 4:
                                case 6:
                                case 13:

                                    newNameType = this.GetFlange(SectionType.Unknown) == MacroManager.F1 ? MacroManager.F : MacroManager.F1;

                                    this.ReplaceName(this.name.Substring(0, 4)
                                                        + newNameType
                                                        + this.name.Substring(5, this.name.Length - 5));
                                    return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used internally only.
        /// </summary>
        /// <param name="caladoX"></param>
        /// <param name="caladoY"></param>
        private void Exp2_AllTypes(bool caladoX = false, bool caladoY = false)
        {
            // For a mirrored U profile, the flange character swaps between F and F1. R1 names have
            // that character at index 2; every other name has it at index 1. This matches the
            // offsets GetFlange reads with an Unknown section.
            if (!String.IsNullOrEmpty(this.name))
            {
                Part part = this.GetPart();
                Profile profile = part.GetProfile();

                if (part != null && profile != null && this.GetGroup() == PartMacroGroup.Group2)
                {
                    if (caladoX)
                    {
                        if (profile.Type == SectionType.U)
                        {
                            // The swap is computed unconditionally. Any flange value other than
                            // F1, including an empty string, becomes F1.
                            string flag = this.GetFlange(SectionType.Unknown) == MacroManager.F1 ? MacroManager.F : MacroManager.F1;

                            if (this.name.Substring(0, 2) == MacroManager.R1)
                                this.ReplaceName(this.name.Substring(0, 2)
                                    + flag
                                    + this.name.Substring(3, this.name.Length - 3));
                            else
                                this.ReplaceName(this.name.Substring(0, 1)
                                    + flag
                                    + this.name.Substring(2, this.name.Length - 2));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used internally only.
        /// </summary>
        private void Exp3_Notch(bool caladoX = false, bool caladoY = false, Predicate<string> macroIsValid = default(Predicate<string>))
        {
            #region Initial Check

            // GetPart is dereferenced before the null check on the part, so that check does not
            // guard against a missing part.
            if (!String.IsNullOrEmpty(this.name))
            {
                Part part = this.GetPart();
                Profile profile = part.GetProfile();

                if (part != null && profile != null)
                {
                    #region Pre-Processing

                    // Only 7-character Group3 names are handled. Anything else returns before any
                    // rename.
                    if (this.GetGroup() != PartMacroGroup.Group3 || this.name.Length != 7)
                        return;

                    // The last two characters select the rewrite. SubtypeY drops the character at
                    // index 4, giving a 6-character name. SubtypeY1, SubtypeU and SubtypeU1 are
                    // replaced by fixed names from MacroManager.
                    var subtype = this.name.Substring(5, 2);

                    if (subtype == MacroManager.SubtypeY)
                    {
                        this.ReplaceName(this.name.Substring(0, 4) + this.name.Substring(5, 2));
                    }
                    else if (subtype == MacroManager.SubtypeY1)
                    {
                        this.ReplaceName(MacroManager.NotchY1);
                    }
                    else if (subtype == MacroManager.SubtypeU)
                    {
                        this.ReplaceName(MacroManager.NotchU);
                    }
                    else if (subtype == MacroManager.SubtypeU1)
                    {
                        this.ReplaceName(MacroManager.NotchU1);
                    }

                    // The length test runs on the possibly renamed name, so a name just shortened
                    // by the SubtypeY rule skips this block.
                    if (profile.Type == SectionType.M && this.type == PartMacroType.Coping && this.name.Length >= 7)
                    {
                        if (this.name.Substring(5, 2) == MacroManager.SubtypeY2
                            || this.name.Substring(5, 2) == MacroManager.SubtypeY3
                            || this.name.Substring(5, 2) == MacroManager.SubtypeY4
                            || this.name.Substring(5, 2) == MacroManager.SubtypeY5)
                        {
                            // The rewrite again drops index 4. The optional predicate can veto it;
                            // when no predicate is given, the rename always happens.
                            var newMacroName = this.name.Substring(0, 4) + this.name.Substring(5, 2);

                            if (macroIsValid != null)
                            {
                                if (!macroIsValid(newMacroName))
                                    return;
                            }

                            this.ReplaceName(newMacroName);
                        }
                    }

                    #endregion
                }
            }

            #endregion
        }

        /// <summary>
        /// Used internally only.
        /// </summary>
        /// <param name="caladoX"></param>
        /// <param name="caladoY"></param>
        private void Exp4_Aps_Rbx(bool caladoX = false, bool caladoY = false)
        {
            #region Initial Check

            if (!String.IsNullOrEmpty(this.name))
            {
                Part part = this.GetPart();
                Profile profile = part.GetProfile();

                if (part != null && profile != null)
                {
                    this.GetGroup();
                }
            }

            #endregion
        }

        /// <summary>
        /// Joins every digit in the name and returns true when the number is 500 or more. For
        /// example, "X5Y12" gives 512 and returns true. An empty name or one without digits returns
        /// false.
        /// </summary>
        public static bool IsSpMacro(string name)
        {
            // Any exception, including an overflow from a long digit run, falls into the empty
            // catch and ends as false.
            try
            {
                #region Initial Check

                if (!String.IsNullOrEmpty(name))
                {

                    #region Variables

                    char c;
                    string result = String.Empty;

                    #endregion

                    for (int index = 0; index < name.Length; index++)
                    {
                        c = name[index];

                        if (Char.IsDigit(c))
                        {
                            result += c.ToString();
                        }
                    }

                    if (!String.IsNullOrEmpty(result))
                    {
                        if (int.Parse(result) >= 500)
                            return true;
                    }
                }

                #endregion
            }
            catch
            {
                //código revisado para evitar overflow
            }

            return false;
        }

        public static bool IsSawingMacro(string name)
        {
            // Names are trimmed and upper-cased before comparison, so surrounding spaces and
            // letter case do not affect the match.
            if (!String.IsNullOrEmpty(name) || !String.IsNullOrWhiteSpace(name))
            {
                string[] sawingMacroNameList = PartMacro.GetSawingMacroNames();

                for (int i = 0; i < sawingMacroNameList.Length; i++)
                    if (sawingMacroNameList[i].Trim().ToUpper() == name.Trim().ToUpper())
                        return true;
            }

            return false;
        }

        public static PartMacroPosition GetPosition(string name, PartMacroType macroType)
        {
            #region Initial Check

            if (!String.IsNullOrEmpty(name))
            {
                PartMacroGroup group = GetGroup(name);

                #region Old Architecture Macros

                // The position letter sits at index 7 for OldCoping and at index 2 for Notch. For
                // Group1 and Group2 names of any other type it sits at index 3. It is upper-cased
                // and compared with MacroManager.I1 and F1. Other letters and other groups return
                // Undefined, and a name too short for its offset throws.
                if (macroType == PartMacroType.OldCoping)
                {
                    switch (name.Substring(7, 1).ToUpperInvariant())
                    {
                        case MacroManager.I1:

                            return PartMacroPosition.Initial;

                        case MacroManager.F1:

                            return PartMacroPosition.Final;
                    }
                }
                else if(macroType == PartMacroType.Notch)
                {
                    if(name.Substring(2,1).ToUpperInvariant() == MacroManager.I1)
                    {
                        return PartMacroPosition.Initial;
                    }
                    else if(name.Substring(2,1).ToUpperInvariant()== MacroManager.F1)
                    {
                        return PartMacroPosition.Final;
                    }
                }
                else if(group == PartMacroGroup.Group1 || group == PartMacroGroup.Group2)
                {
                    if(name.Substring(3,1).ToUpperInvariant()== MacroManager.I1)
                    {
                        return PartMacroPosition.Initial;
                    }
                    else if(name.Substring(3,1).ToUpperInvariant()== MacroManager.F1)
                    {
                        return PartMacroPosition.Final;
                    }
                }

                #endregion
            }

            #endregion

            return PartMacroPosition.Undefined;
        }

        /// <summary>
        /// Prefixes are tested in the order 3, 2, 3, then 4 characters. A name shorter than a
        /// prefix being tested does not match that prefix.
        /// </summary>
        public static PartMacroGroup GetGroup(string name)
        {
            #region Initial Check

            if (!String.IsNullOrEmpty(name))
            {
                #region New Architecture Macros

                if (name.Length >= 3 && name.Substring(0, 3).ToUpperInvariant() == MacroManager.GroupPrefix1)
                {
                    return PartMacroGroup.Group1;
                }

                // Group2 needs only two characters. A name of length 2 can reach Group2 but cannot
                // satisfy the 3- or 4-character prefixes.
                if (name.Length >= 2 && (name.Substring(0, 2).ToUpperInvariant() == MacroManager.GroupPrefix2
                    || name.Substring(0, 2).ToUpperInvariant() == MacroManager.GroupPrefix3
                    || name.Substring(0, 2).ToUpperInvariant() == MacroManager.GroupPrefix4))
                {
                    return PartMacroGroup.Group2;
                }

                // Group3 is tested only after the Group2 two-character prefixes, so a name whose
                // first two characters match a Group2 prefix never reaches this test.
                if (name.Length >= 3 && name.Substring(0, 3).ToUpperInvariant() == MacroManager.GroupPrefix5)
                {
                    return PartMacroGroup.Group3;
                }

                if (name.Length >= 4 && name.Substring(0, 4).ToUpperInvariant() == MacroManager.GroupPrefix6)
                {
                    return PartMacroGroup.Group4;
                }

                #endregion
            }

            #endregion

            return PartMacroGroup.Undefined;
        }

        /// <summary>
        /// Returns array of macro names used by 'PartMacro' for sawing.
        /// </summary>
        /// <returns></returns>
        public static string[] GetSawingMacroNames()
        {
            // The list is built fresh on each call, with the Initial name first and the Final name
            // second.
            List<string> result = new List<string>();

            result.Add(PartMacro.GetSawingMacroNameForPosition(PartMacroPosition.Initial));
            result.Add(PartMacro.GetSawingMacroNameForPosition(PartMacroPosition.Final));

            return result.ToArray();
        }

        /// <summary>
        /// Returns name of sawing macro for given PartMacroPosition, or throws ArgumentOutOfRangeException.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public static string GetSawingMacroNameForPosition(PartMacroPosition position)
        {
            // Undefined and any other position throw. Callers only ever pass Initial or Final.
            if (position == PartMacroPosition.Initial) return "serre extremidade";
            else if (position == PartMacroPosition.Final) return "Corte em serra extremidade final";
            else throw new ArgumentOutOfRangeException("Not implemented!");
        }

        /// <summary>
        /// Used internally only. Return number of cuts a given macro names used by 'PartMacro' for sawing.
        /// </summary>
        /// <returns></returns>
        public static int CutCountForSawingMacro(string macroName, double a, double b, double c, double d, double e, double height)
        {
            // Null, empty and whitespace-only names are rejected first. The switch then compares
            // exact strings, so case and spacing must match the two sawing names.
            if (String.IsNullOrEmpty(macroName) || String.IsNullOrWhiteSpace(macroName)) throw new ArgumentNullException("PartMacro.CutCountForSawingMacro: invalid arguments!");

            int angleCount = 0;

            switch (macroName)
            {
                // The initial sawing macro starts with one cut. That cut is dropped when the two
                // angled lengths b and d together cover the full height within 0.01: for example,
                // height 300 with b = 100 and d = 200. The final macro starts at zero.
                case "serre extremidade":

                    angleCount = 1;

                    if (Math.Abs(height - b - d) < 0.01)
                        angleCount = 0;

                    break;
                case "Corte em serra extremidade final":
                    break;
                default: throw new ArgumentOutOfRangeException("PartMacro.CutCountForSawingMacro: invalid arguments!");
            }

            // Each angled segment adds a cut only when both its offset and its length are
            // positive. In the example above with a = 50 and c = 50, the count rises from 0 to 2.
            if (a > 0.00 && b > 0.00)
                angleCount += 1;

            if (c > 0.00 && d > 0.00)
                angleCount += 1;

            return angleCount;
        }

        /// <summary>
        /// Used internally only. Return angles a given macro names used by 'PartMacro' for sawing.
        /// </summary>
        /// <returns></returns>
        public static SortedSet<double> CutAnglesForSawingMacro(bool isFinal, double a, double b, double c, double d, double e, double profileHeight, bool isU)
        {
            SortedSet<double> result = new SortedSet<double>();

            double angle;
            double utilsMultiplier = default;
            double utilsMultiplierSecond = default;

            // The end and the profile kind each flip the sign. isFinal gives +1 and U gives +1, so
            // a final cut on a U profile keeps the raw arctangent sign.
            if (isFinal)
                utilsMultiplier = 1;
            else
                utilsMultiplier = -1;

            if (isU)
                utilsMultiplierSecond = 1;
            else
                utilsMultiplierSecond = -1;

            if (a > 0.00 && b > 0.00)
            {
                // For example, with isFinal true, isU false, and a = b = 50, atan(1) = 45° is
                // multiplied by 1 and −1, giving −45. The second angle also takes an extra −1, so
                // c = d = 50 gives +45, and the set holds {−45, 45}.
                angle = Math.Atan(a / b) * 180 / Math.PI * utilsMultiplier * utilsMultiplierSecond;
                // SortedSet discards equal angles and returns them in ascending order, so two
                // identical angles yield a single entry.
                result.Add(angle);
            }

            if (c > 0.00 && d > 0.00)
            {
                angle = Math.Atan(c / d) * 180 / Math.PI * utilsMultiplier * -1 * utilsMultiplierSecond;
                result.Add(angle);
            }

            if(e > 0)
            {
                // The third angle spans the height left over after b and d. With height 300, b =
                // 100, d = 150 and e = 50, atan(50/50) gives 45° before the sign factors. When b +
                // d equals the height, the division gives infinity and the angle becomes 90°.
                angle = Math.Atan(e / (profileHeight - b - d)) * 180 / Math.PI * utilsMultiplier * utilsMultiplierSecond;
                result.Add(angle);
            }

            return result;
        }

        public static PartMacroPosition GetMacroPosition(PartMacro partMacro, PartRetState retState)
        {
            // The name-based position from GetPosition is passed through the retState inversion.
            return PartMacro.GetMacroPosition(PartMacro.GetPosition(partMacro.name, partMacro.type), retState);
        }

        /// <summary>
        /// Parts mirrored on Y (SymetrieY) or turned 180° (Rotation) run in the opposite direction, so Initial and Final swap.
        /// Normal parts and parts mirrored on X (SymetrieX) keep them as they are.
        /// </summary>
        public static PartMacroPosition GetMacroPosition(PartMacroPosition macroPosition, PartRetState retState)
        {
            #region Variables

            // Any retState outside the four listed ones throws in the default case. It is not
            // treated as Normal.
            bool isDirectionInverted = false;

            #endregion

            switch (retState)
            {
                #region Part in standard state

                case PartRetState.Normal:

                    isDirectionInverted = false;
                    break;

                #endregion

                #region Part in mirrored state

                case PartRetState.SymetrieY:

                    isDirectionInverted = true;
                    break;

                #endregion

                #region Part in 180° rotated state

                case PartRetState.Rotation:

                    isDirectionInverted = true;
                    break;

                #endregion

                #region Part in inverted state

                case PartRetState.SymetrieX:

                    isDirectionInverted = false;
                    break;

                #endregion

                #region Undefined

                default:

                    throw new ArgumentOutOfRangeException("Value out of ranger -> ValvoNia.Cad.Cam3D.PartData.PartMacroState");

                #endregion
            }

            #region Returns Macro Position

            // An Undefined input position is not passed through; it reaches the final throw.
            if (macroPosition == PartMacroPosition.Initial)
            {
                if (isDirectionInverted)
                    return PartMacroPosition.Final;

                else
                    return PartMacroPosition.Initial;
            }

            else if (macroPosition == PartMacroPosition.Final)
            {
                if (isDirectionInverted)
                    return PartMacroPosition.Initial;

                else
                    return PartMacroPosition.Final;
            }

            #endregion

            throw new ArgumentOutOfRangeException("Value out of ranger -> PartMacroPosition");
        }

        public static List<PartPlane> GetGeometryPlanes(Profile profile, PartMacro macro)
        {
            List<PartPlane> result = new List<PartPlane>();

            // Builds an isolated project: a new Cam3D, a cloned profile, a fresh part, and a
            // profile item of length 1 linked by ids. The macro clone is attached to that part, so
            // its geometry is generated without touching the real part or project.
            Cam3D cam3D = new Cam3D();
            var macroClone = (macro.Clone() as PartMacro);
            var partClone = new Part();
            var profileClone = (profile.Clone() as Profile);
            var profileItem = new PartProfileItem() { Length = 1 };
            cam3D.ProjectStructure.Parts.Add(partClone);
            cam3D.BaseData.Profiles.Add(profileClone);
            profileItem.ProfileId = profileClone.Id;
            cam3D.ProfileItems.PartProfileItems.Add(profileItem);

            partClone.ProfileItemId = profileItem.Id;
            partClone.AddTooling(macroClone);

            // Precision 0.01 is used, and a null result or an empty list gives an empty plane
            // list.
            List<PartSolid3D> solids3d = macroClone.Get3DGeometries(0.01, null, false);
            if (solids3d != null)
            {
                if (solids3d.Count > 0)
                {
                    PartPlane plane = default(PartPlane);

                    foreach (var solid3d in solids3d)
                    {
                        // Solids without outline curves are skipped entirely and add no plane.
                        if (solid3d.Geometry.Face.Outline != null)
                        {
                            if (solid3d.Geometry.Face.Outline.Curves != null && solid3d.Geometry.Face.Outline.Curves.Count > 0)
                            {
                                Vector3D extrusion = null;

                                if (solid3d.Geometry.Extrusion != null)
                                    extrusion = solid3d.Geometry.Extrusion.ToVector();

                                plane = Cam3DHelper.GetPlane(solid3d.Geometry.Plane, extrusion);

                                // The plane from the geometry is re-evaluated when it came out
                                // Unknown and always on U and L profiles. The outline normal and
                                // the first curve's start point then decide, within 0.01.
                                if (plane == PartPlane.Unknown || profile.Type == SectionType.U || profile.Type == SectionType.L)
                                {
                                    var normal = solid3d.Geometry.Face.Outline.GetNormal();

                                    // A Y normal with start Y at +height/2 gives TopFlange, and at
                                    // −height/2 BottomFlange. For example, with height 300, Y =
                                    // 150 gives TopFlange. A Z normal is tested against ±width/2,
                                    // ±web/2 and ±(width/2 − web) for FrontWeb and BackWeb.
                                    if (normal == Vector3D.AxisY || normal == Vector3D.NegativeAxisY)
                                    {
                                        if (Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Y - profile.GetHeight() / 2) < 0.01)
                                            plane = PartPlane.TopFlange;

                                        if (Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Y + profile.GetHeight() / 2) < 0.01)
                                            plane = PartPlane.BottomFlange;
                                    }
                                    else if (normal == Vector3D.AxisZ || normal == Vector3D.NegativeAxisZ)
                                    {
                                        if (Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Z - profile.GetWidth() / 2) < 0.01
                                            || Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Z - profile.GetWebThickness() / 2) < 0.01
                                            || Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Z - profile.GetWidth() / 2 + profile.GetWebThickness()) < 0.01)
                                            plane = PartPlane.FrontWeb;

                                        if (Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Z + profile.GetWidth() / 2) < 0.01
                                            || Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Z + profile.GetWebThickness() / 2) < 0.01
                                            || Math.Abs(solid3d.Geometry.Face.Outline.Curves[0].StartPoint.Z + profile.GetWidth() / 2 - profile.GetWebThickness()) < 0.01)
                                            plane = PartPlane.BackWeb;
                                    }
                                }

                                // Planes are collected without duplicates. Unknown is added too
                                // when no rule could place a solid.
                                if (!result.Contains(plane))
                                    result.Add(plane);
                            }
                        }
                    }
                }
            }

            return result;
        }

        public static PartMacroGroup GetFenlavanGroup(PartMacro macro)
        {
            // Only OldCoping macros are grouped here; any other type returns Undefined. The
            // character at index 4 selects a table, and the number built from all digits in the
            // name picks the group.
            if (macro.type == PartMacroType.OldCoping)
            {
                if (macro.name.Substring(4, 1) == MacroManager.AlvCantoE)
                    return PartMacroGroup.Group2;
                else if (macro.name.Substring(4, 1) == MacroManager._0)
                {
                    // For the _0 table, numbers 8 and below are Group2 and all higher numbers are
                    // Group3. For example, 9 gives Group3.
                    if (macro.GetNumber() <= 8)
                        return PartMacroGroup.Group2;
                    else
                        return PartMacroGroup.Group3;
                }
                else if (macro.name.Substring(4, 1) == MacroManager.GPE)
                {
                    // In the GPE table, numbers 1–5 and 10–12 are Group1, 6 and 13 are Group4, and
                    // 7–9 are Group2. Any other number falls through to Undefined.
                    switch (macro.GetNumber())
                    {
                        #region Copes

                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 10:
                        case 11:
                        case 12:

                            return PartMacroGroup.Group1;

                        #endregion

                        #region Laminations

                        case 6:
                        case 13:

                            return PartMacroGroup.Group4;

                        #endregion

                        #region Cantos

                        case 7:
                        case 8:
                        case 9:

                            return PartMacroGroup.Group2;

                        #endregion
                    }
                }
                else if (macro.name.Substring(4, 1) == MacroManager.IE)
                {
                    // In the IE table, 1 and 9 are Group1, 7 is Group2, 2–4 and 8 are Group3, and
                    // 5, 6 and 10 are Group4. Unlisted numbers return Undefined.
                    switch (macro.GetNumber())
                    {

                        #region Copes

                        case 1:
                        case 9:

                            return PartMacroGroup.Group1;

                        #endregion

                        #region Aparas e Rebaixos

                        case 7:

                            return PartMacroGroup.Group2;

                        #endregion

                        #region Entalhes

                        case 2:
                        case 3:
                        case 4:
                        case 8:

                            return PartMacroGroup.Group3;

                        #endregion

                        #region Laminations

                        case 5:
                        case 6:
                        case 10:

                            return PartMacroGroup.Group4;

                            #endregion
                    }
                }
            }

            return PartMacroGroup.Undefined;
        }

        protected override List<PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
        {
            // Delegates to MacroService with a fixed precision of 1e-06 and the flag false.
            // GetGeometries3D calls the same service with true.
            return MacroService.GetSolids3D(this, 1e-06, false);
        }

        public Dictionary<PartPlane, List<Path3D>> GetPaths()
        {
            // Paths come from two sources. Curve entities become paths directly, keyed by the
            // display solid's face. Solid entities are joined into one union and sliced by each
            // profile face plane; the trim loops on each cut face become paths keyed by that face.
            Dictionary<PartPlane, List<Path3D>> result = new Dictionary<PartPlane, List<Path3D>>();
            Dictionary<PartPlane, Face3D> profileItemFaces = this.Part.GetProfileItem().GetFaces();
            List<Brep> breps = new List<Brep>();

            foreach (var solid in this.GetSolids(false))
            {
                // Each display solid is turned into graphics entities at tolerance 0.5. Solid
                // entities are converted to Brep for the union below; composite curves are kept as
                // flat outlines.
                var entities = solid.Solid.GetEntities3D(0.500);

                if (entities != null && entities.Count > 0)
                {
                    foreach (var entity in entities)
                    {
                        Solid eyeshotSolid = entity as Solid;

                        if (eyeshotSolid != null)
                        {
                            var brep = ValvoNia.Cad.Graphics.EyeshotHelper.ToBrep(eyeshotSolid);
                            breps.Add(brep);
                        }
                        else
                        {
                            CompositeCurve eyeshotCurve = entity as CompositeCurve;

                            if (eyeshotCurve != null)
                            {
                                PartPlane plane = PartPlane.Unknown;

                                // Only the four named faces map to a plane. Curves from solids
                                // with any other face are dropped.
                                switch (solid.ElementData.Face)
                                {
                                    case ElementFace.Front:
                                        plane = PartPlane.FrontWeb;
                                        break;
                                    case ElementFace.Back:
                                        plane = PartPlane.BackWeb;
                                        break;
                                    case ElementFace.Top:
                                        plane = PartPlane.TopFlange;
                                        break;
                                    case ElementFace.Bottom:
                                        plane = PartPlane.BottomFlange;
                                        break;
                                }

                                if (plane != PartPlane.Unknown)
                                {

                                    if (!result.ContainsKey(plane))
                                        result.Add(plane, new List<Path3D>());

                                    Path3D path = ValvoNia.Cad.Graphics.EyeshotHelper.FromCompositeCurve(eyeshotCurve, null);

                                    result[plane].Add(path);
                                }
                            }
                        }
                    }
                }
            }

            // The union runs on every call. Its results are used only when at least one Brep was
            // collected.
            var brepUnioned = EyeshotHelper.Union(breps);

            if (breps != null && breps.Count > 0)
            {
                foreach (var brep in brepUnioned)
                {
                    if (brep != null)
                    {
                        foreach (var item in profileItemFaces.Keys)
                        {
                            // Each face plane cuts its own clone, so one cut does not affect the
                            // next face.
                            var cutBrep = brep.Clone() as Brep;
                            var cutPlane = ValvoNia.Cad.Graphics.EyeshotHelper.ToPlane(profileItemFaces[item].GetPlane(true));

                            cutBrep.CutBy(cutPlane, false, null);

                            // Face merging failures are swallowed. The cut Brep is then searched
                            // with its faces unmerged.
                            try
                            {
                                cutBrep.MergeFaces();
                            }
                            catch
                            {
                            }

                            // A negative index means the cut left no planar face on this plane, so
                            // no path is added for that face.
                            int faceIndex = cutBrep.GetPlanarFaceIndex(cutPlane, null);

                            if (faceIndex >= 0)
                            {
                                var trimLoops = cutBrep.Faces[faceIndex].GetOrientedTrimLoops(cutBrep.Edges);

                                for (int index = 0; index < trimLoops.Length; index++)
                                {
                                    var loopCurve = trimLoops[index] as CompositeCurve;

                                    if (loopCurve != null)
                                    {
                                        var path = ValvoNia.Cad.Graphics.EyeshotHelper.FromCompositeCurve(loopCurve, null);

                                        if (!result.ContainsKey(item))
                                            result.Add(item, new List<Path3D>());

                                        result[item].Add(path);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        public override bool HasSolidPrecision()
        {
            // Always false for macros.
            return false;
        }

        protected override List<SolidData> GetSolids(bool deformed = false)
        {
            var result = new List<SolidData>();

            List<PartSolid3D> solids3D = this.Get3DGeometries(0.01, null, deformed);

            if (solids3D != null)
            {
                if (solids3D.Count > 0)
                {
                    foreach (var solid3D in solids3D)
                    {
                        var data = new SolidData();
                        // Starts from this tooling's face. Only planar solids whose normal lies on
                        // ±Y or ±Z override it.
                        data.ElementData.Face = this.Face;

                        Jalvavel.Graphics.Solids.PrimitiveSolid solid = null;

                        // Chamfers become curve-swept solids on the source plane. A single
                        // extrusion curve gives an extruded solid, and several curves give a
                        // path-swept solid. Anything else is treated as a planar solid.
                        if (solid3D.Type == GeometryType.Chamfer)
                        {
                            solid = new SweptSolid(solid3D.Solid);
                            ((SweptSolid)solid).Method = SweepMethod.ByCurve;
                            ((SweptSolid)solid).Plane = solid3D.Solid.Plane;
                        }
                        else
                        {

                            if (solid3D.Solid != null && solid3D.Solid.Extrusion != null && solid3D.Solid.Extrusion.Curves != null && solid3D.Solid.Extrusion.Curves.Count == 1)
                            {
                                solid = new ExtrudedSolid(solid3D.Solid);
                            }
                            else if (solid3D.Solid != null && solid3D.Solid.Extrusion != null && solid3D.Solid.Extrusion.Curves != null && solid3D.Solid.Extrusion.Curves.Count > 1)
                            {
                                solid = new SweptSolid(solid3D.Solid);
                                ((SweptSolid)solid).Method = SweepMethod.ByPath;
                            }
                            else
                            {
                                solid = new PlanarSolid(solid3D.Solid, false);

                                // The normal is matched within 0.0001: +Z maps to Front, +Y to
                                // Top, −Y to Bottom and −Z to Back. Any other direction keeps the
                                // tooling face.
                                if (Vector3D.AreCoincident(Vector3D.AxisZ, solid3D.Solid.Plane.Normal, 0.0001))
                                {
                                    data.ElementData.Face = ElementFace.Front;
                                }
                                else if (Vector3D.AreCoincident(Vector3D.AxisY, solid3D.Solid.Plane.Normal, 0.0001))
                                {
                                    data.ElementData.Face = ElementFace.Top;
                                }
                                else if (Vector3D.AreCoincident(Vector3D.NegativeAxisY, solid3D.Solid.Plane.Normal, 0.0001))
                                {
                                    data.ElementData.Face = ElementFace.Bottom;
                                }
                                else if (Vector3D.AreCoincident(Vector3D.NegativeAxisZ, solid3D.Solid.Plane.Normal, 0.0001))
                                {
                                    data.ElementData.Face = ElementFace.Back;
                                }
                            }
                        }

                        data.Solid = solid;

                        data.ElementData.Subtype = ElementSubtype.MacroTooling;
                        data.ElementData.Precision = PrecisionType.None;
                        data.ElementData.Type = ElementType.Tooling;
                        data.ElementData.Id = id;
                        // Normal status is drawn red. Every other status uses RGB 211, 117, 29.
                        // DoNotMachine additionally marks the solid as virtual.
                        if (this.status == ToolingStatus.Normal)
                            data.ElementData.Color = Color.Red;
                        else
                            data.ElementData.Color = Color.FromArgb(211, 117, 29);

                        data.ElementData.SecondaryColor = Color.FromArgb(solid3D.Solid.Color);

                        data.ElementData.IsVirtual = status == ToolingStatus.DoNotMachine;

                        result.Add(data);
                    }
                }
            }

            return result;
        }

        public override List<Model3D> GetGeometryModels(double precision = 1e-06, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<Model3D> result = new List<Model3D>();

            // The transformation, 2D and view flags are forwarded to GetGeometries3D, and the
            // result is wrapped in a fresh list of Model3D.
            List<ExtrudedFace> geometries = this.GetGeometries3D(precision, null, useTransformations, get2DGeometries, reverseNegativeView);

            if (geometries != null && geometries.Count > 0)
                result.AddRange(geometries);

            return result;
        }

        #region Helpers

        internal List<ExtrudedFace> GetGeometries3D(double precision = 1e-06, ProfileItem profileItem = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            #region Variables

            List<ExtrudedFace> geometryList = new List<ExtrudedFace>();
            // MacroService is called with the true flag here, unlike Get3DGeometries. The
            // requested precision is passed through and also used for rounding.
            var parts = MacroService.GetSolids3D(this, precision, true);

            #endregion

            if (parts != null)
            {
                if (parts.Count > 0)
                {
                    ExtrudedFace geometry;

                    foreach (var part in parts)
                    {
                        geometry = new ExtrudedFace(GeometryType.Macro, this.Id);

                        // The face is cloned before rounding, so the service's geometry is left
                        // unchanged.
                        if (part.Geometry.Face?.Outline?.Curves?.Count > 0)
                        {
                            geometry.Face = (Face3D)part.Geometry.Face.Clone();
                            geometry.Face.Round(precision);
                        }
                        if (part.Geometry.Extrusion?.Curves?.Count > 0)
                        {
                            // Only a segment as the first extrusion curve becomes a vector. Swept
                            // paths leave Extrusion unset, yet the geometry is still added to the
                            // list.
                            if (part.Geometry.Extrusion.Curves[0].CurveType == CurveType.Segment)
                            {
                                geometry.Extrusion = new Vector3D(part.Geometry.Extrusion.Curves[0].Clone() as Segment3D);
                                geometry.Extrusion.Round(precision);
                            }
                        }

                        geometryList.Add(geometry);
                    }

                }
            }


            return geometryList;
        }

        #endregion

        public override PartTooling GetTransformedTooling(Matrix matrix, Point3D position)
        {
            // Returns a plain copy. The matrix and position arguments are not used.
            return (PartMacro)this.Clone();
        }

        public override List<PartScribing> ConvertToScribing()
        {
            PartScribing newScribing;
            List<PartScribing> scribings = new List<PartScribing>();

            Part part = GetPart();
            if (part != null)
            {
                Profile profile = part.GetProfile();
                if (profile != null)
                {
                    // Plates, unknown sections and section types other than I, B, M, L and U
                    // produce an empty list.
                    if (profile.Type != SectionType.Unknown && profile.Type != SectionType.Plate)
                    {
                        if (profile.Type == SectionType.I ||
                            profile.Type == SectionType.B ||
                            profile.Type == SectionType.M ||
                            profile.Type == SectionType.L ||
                            profile.Type == SectionType.U)
                        {
                            var profileLength = this.Part.GetProfileItem().Length;
                            var pathDictionary = this.GetPaths();

                            foreach (var plane in pathDictionary.Keys)
                            {
                                // BackWeb paths are used only on M profiles. Paths on every other
                                // plane go on to trimming.
                                if (plane != PartPlane.BackWeb || (plane == PartPlane.BackWeb && profile.Type == SectionType.M))
                                {
                                    // The tooling faces respect the profile length, the tooling
                                    // edge gap and the part's breaks. Each path is trimmed against
                                    // every such face, and trimming here uses a gap of 0.
                                    List<Face3D> faces = this.Part.GetProfile().GetToolingFaces(profileLength, Param.ToolingEdgeGap, plane, ToolingSolidType.SurfaceTooling, Part.GetToolings().Breaks);

                                    if (faces != null && faces.Count > 0)
                                    {
                                        Vector3D macroNormal = Cam3DHelper.GetNormal(plane);

                                        foreach (var face in faces)
                                        {
                                            foreach (var path in pathDictionary[plane])
                                            {
                                                var trimPath = EyeshotHelper.TrimPathToFace(face, macroNormal, path, 0);

                                                if (trimPath != null && trimPath.Count > 0)
                                                {
                                                    foreach (var resultPath in trimPath)
                                                    {
                                                        // Each trimmed piece becomes its own Cut scribing
                                                        // marked as Computed.
                                                        newScribing = new PartScribing(plane) { Origin = ToolingOrigin.Computed, Type = PartScribingType.Cut, Path3D = resultPath };
                                                        scribings.Add(newScribing);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return scribings;
        }

        public override List<PartLeadcut> ConvertToLeadcuts()
        {
            PartLeadcut newLeadcut;
            List<PartLeadcut> leadcuts = new List<PartLeadcut>();

            Part part = GetPart();
            if (part != null)
            {
                Profile profile = part.GetProfile();
                if (profile != null)
                {
                    if (profile.Type != SectionType.Unknown && profile.Type != SectionType.Plate)
                    {
                        if (profile.Type == SectionType.I ||
                            profile.Type == SectionType.B ||
                            profile.Type == SectionType.M ||
                            profile.Type == SectionType.L ||
                            profile.Type == SectionType.U)
                        {
                            // Unlike ConvertToScribing, each plane is trimmed against the profile
                            // item's single face for that plane, using its normal and the tooling
                            // edge gap. facesDictionary must hold every plane that GetPaths
                            // returned.
                            var facesDictionary = Part.GetProfileItem().GetFaces();
                            var pathDictionary = this.GetPaths();

                            foreach (var plane in pathDictionary.Keys)
                            {
                                if (plane != PartPlane.BackWeb || (plane == PartPlane.BackWeb && profile.Type == SectionType.M))
                                {
                                    foreach (var path in pathDictionary[plane])
                                    {
                                        var trimPath = EyeshotHelper.TrimPathToFace(facesDictionary[plane], facesDictionary[plane].Normal, path, Param.ToolingEdgeGap);

                                        if (trimPath != null && trimPath.Count > 0)
                                        {
                                            foreach (var resultPath in trimPath)
                                            {
                                                // Every piece becomes an oxycutting leadcut with
                                                // Normal status, whatever this macro's status is.
                                                newLeadcut = new PartLeadcut() { Process = PartLeadcutProcess.Oxycutting, Status = ToolingStatus.Normal, Plane = plane, Path = resultPath };
                                                leadcuts.Add(newLeadcut);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return leadcuts;
        }

        public PartHole ConvertToDrilling()
        {
            List<int> numberList = default;
            PartHole result = null;

            numberList = new List<int> { 1, 2, 3 };

            // Only Group3 macros whose collected number is 1, 2 or 3 can turn into a hole, and
            // only when exactly one solid with an outline is generated.
            if (this.GetGroup() == PartMacroGroup.Group3 && numberList.Contains(this.GetNumber()))
            {
                var solid3d = MacroService.GetSolids3D(this, 1e-06, true);

                if (solid3d != null && solid3d.Count == 1)
                {
                    var path3d = solid3d[0].Geometry.Face.Outline;

                    if (path3d != null)
                    {
                        // The whole project is cloned and the part is looked up by name. The clone
                        // holds only a single inline contour built from the outline, so the
                        // inline-to-drilling conversion works without touching the real part.
                        var newCam = ItemCam3D.Clone() as Cam3D;
                        var part = newCam.ProjectStructure.Parts.FindByName(this.Part.Name);

                        part.ClearToolings();
                        var contour = new PartContour(PartContourType.Inline, Plane, path3d);
                        part.AddTooling(contour);

                        // MaxValue limits let the conversion accept any size. The first hole
                        // produced is taken as the result.
                        Cam3DHelper.ConvertInlineToDrilling(part, Double.MaxValue, Double.MaxValue);

                        result = part.GetToolings()?.Holes?.FirstOrDefault();

                        if (result != null)
                        {
                            // The macro is removed before the hole is added under the same Id, so
                            // the real part never holds both. When no hole results, null is
                            // returned and the macro stays in place.
                            result.Id = Id;
                            GetPart().RemoveTooling(this);
                            GetPart().AddTooling(result, Id);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks this macro for integrity. Used by method 'Cam3DChannel.ProcessMachining'.
        /// </summary>
        /// <returns></returns>
        public override List<PartError> Check()
        {
            // Runs only for Normal status with the haunch check enabled, and only for the four BHB
            // names. Any other case returns null, not an empty list.
            if (this.status == ToolingStatus.Normal && ValvoNia.Base.Param.CheckHaunch)
            {
                if (this.Name == MacroManager.BHB || this.Name == MacroManager.BHB1
                     || this.Name == MacroManager.BHB2 || this.Name == MacroManager.BHB3)
                {
                    var angledist = this.parameters[MacroManager.RM1_L];
                    var dist1 = this.parameters[MacroManager.RM1_D];
                    var angledistSecond = this.parameters[MacroManager.RM2_L];
                    var dist2 = this.parameters[MacroManager.RM1_B];

                    // Each pair must have at least one positive value, otherwise no angle
                    // comparison is made.
                    var result = (angledist > 0 || dist1 > 0) && (angledistSecond > 0 || dist2 > 0);

                    if (result)
                    {
                        // Both angles come from atan of an offset over a length. For example,
                        // 50/100 gives 26.57° and 60/100 gives 30.96°; these differ by more than
                        // 0.1, so a HaunchError is returned. A zero length gives 90°, and 0/0
                        // gives NaN, which skips the check.
                        double angledist1 = Utility.RadiansToDegrees(Math.Atan(dist1 / angledist));
                        double angledist2 = Utility.RadiansToDegrees(Math.Atan(dist2 / angledistSecond));

                        if (!double.IsNaN(angledist1) && !double.IsNaN(angledist2))
                        {
                            if (!Base.Tools.Math.CompareAngleValue(angledist1, angledist2, 0.1))
                            {
                                PartError error = new PartError(PartErrorSourceType.Tooling, PartErrorType.MacroError);
                                error.DetailedError = PartDetailedErrorType.HaunchError;
                                error.ToolingId = this.Id;
                                return new List<PartError>() { error };
                            }
                        }
                    }
                }
            }


            return null;
        }

        /// <summary>
        /// Returns 'PartError' for milling macros with incompatible file. If there are no incompatibilities, return null.
        /// </summary>
        /// <param name="cam3DPartList"></param>
        /// <returns></returns>
        public static Dictionary<Part, List<PartError>> CheckMillingMacroIntegrity(Part[] cam3DPartList)
        {
            // Only a null array throws. The result is an empty dictionary, not null, when nothing
            // is flagged.
            if (cam3DPartList == null) throw new ArgumentNullException("CheckMacroIntegrity: invalid parameters!");

            var partErrorList = new Dictionary<Part, List<PartError>>();

            #region Verification for invalid mix of milling, coping and notch macros

            bool isMiilingFound = false;
            Part[] cam3DPartList1 = cam3DPartList;
            // Sets the flag when any part holds a macro whose process is not Milling. The break
            // ends only the inner loop, and the remaining parts are still scanned.
            for (int cam3DPartCount = 0; cam3DPartCount < cam3DPartList1.Length; cam3DPartCount++)
            {
                Part cam3DPart = cam3DPartList1[cam3DPartCount];
                if (cam3DPart.GetToolings() != null && cam3DPart.GetToolings().Macros != null)
                {
                    foreach (PartMacro currentPartMacro in cam3DPart.GetToolings().Macros)
                    {
                        if (currentPartMacro.Process != PartMacroProcess.Milling)
                        {
                            isMiilingFound = true;
                            break;
                        }
                    }
                }
            }

            #endregion

            // When every macro in every part is Milling, or there are none, the second pass is
            // skipped and the dictionary stays empty.
            if (isMiilingFound)
            {
                var excludedCuts = GetMacroMillingExcludeList();

                #region Verification for invalid milling macros

                Part[] cam3DPartList2 = cam3DPartList;
                for (int cam3DPartCount = 0; cam3DPartCount < cam3DPartList2.Length; cam3DPartCount++)
                {
                    Part cam3DPart = cam3DPartList2[cam3DPartCount];
                    List<PartError> currentErrorList = null;

                    if (cam3DPart.GetToolings() != null)
                    {
                        if (cam3DPart.GetToolings().Macros != null)
                        {
                            foreach (PartMacro currentPartMacro in cam3DPart.GetToolings().Macros)
                            {
                                if (currentPartMacro.Process == PartMacroProcess.Milling)
                                {
                                    var macroGroup = currentPartMacro.GetGroup();

                                    // Milling macros on the exclude list are never flagged. The
                                    // others are flagged only in groups 1, 2 and 4, so Group3 and
                                    // Undefined pass.
                                    if (!excludedCuts.Contains(currentPartMacro.Name))
                                    {
                                        if (macroGroup == PartMacroGroup.Group1 ||
                                            macroGroup == PartMacroGroup.Group2 ||
                                            macroGroup == PartMacroGroup.Group4)
                                        {
                                            PartError newPartError = new PartError();

                                            // The list is created on the first error for a part,
                                            // so only parts with errors appear as keys. A part
                                            // listed twice that yields errors both times makes Add
                                            // throw ArgumentException.
                                            if (currentErrorList == null)
                                            {
                                                currentErrorList = new List<PartError>();
                                                partErrorList.Add(cam3DPart, currentErrorList);
                                            }

                                            newPartError.ToolingId = currentPartMacro.Id;
                                            newPartError.Error = PartErrorType.MillingMacroError;
                                            // The message carries the macro name, and ToolingId
                                            // points back to the flagged macro.
                                            newPartError.Message = currentPartMacro.Name;
                                            newPartError.DetailedError = PartDetailedErrorType.IncompatibleMacro;

                                            currentErrorList.Add(newPartError);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
            }

            return partErrorList;
        }
        #endregion
    }
}
