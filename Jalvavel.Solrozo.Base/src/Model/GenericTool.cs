/*
 * Describes a machining tool as a set of properties and gives three ways to match tools. The ==
 * operator compares a fixed set of fields. CompareTo orders tools by a longer chain of
 * tie-breakers, and its extra steps depend on ToolCompareType. GetInnerKey hashes a string built
 * from the fields. CompareOtherValues needs equality and ordering to agree and the Disabled flags
 * to match.
 */
using System;
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    [DebuggerDisplay("Name={Name}, Type={Type}, Code={Code}, Diameter={Diameter}, DrillType={DrillType}, {Description}, {Properties}")]
    public class GenericTool : IEquatable<GenericTool>, IComparable<GenericTool>
    {
        #region Props
        /// <summary>
        /// Selects which extra fields are used: ActCut adds Description to GetInnerKey and
        /// CompareTo, and CNCImport adds the CNC range fields to CompareTo.
        /// </summary>
        public ToolCompareType ToolCompareType { get; set; }
        public String Key { get; set; }
        public String Code { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public Double Diameter { get; set; }
        public ItemState State { get; set; }
        public ToolType? Type { get; set; }
        public ToolProperty Properties { get; set; }
        public Int32 Quantity { get; set; }
        public Double Depth { get; set; }
        public String DrillType { get; set; }
        public Int32 MainCode { get; set; }
        public Boolean Disabled { get; set; }
        public Double Width { get; set; }
        public Double Height { get; set; }
        public String ListeAngles { get; set; }
        public Double EMin { get; set; }
        public Double EMax { get; set; }
        public Double Speed { get; set; }
        public Double HBegin { get; set; }
        public Double HEnd { get; set; }
        public Double Angle { get; set; }
        public Double DiameterMini { get; set; }
        public Double DiameterMaxi { get; set; }
        public Double ScrewThread { get; set; }
        public Double ToolLength { get; set; }
        #endregion

        /// <summary>
        /// The constructor sets ActCut mode, Normal state, no properties and an empty ListeAngles,
        /// so CompareTo's angle step runs unless a caller later sets ListeAngles to null.
        /// </summary>
        public GenericTool(ToolCompareType toolCompareType = ToolCompareType.ActCut)
        {
            State = ItemState.Normal;
            ListeAngles = string.Empty;
            Properties = ToolProperty.None;
            ToolCompareType = toolCompareType;
        }


        #region Public
        public int GetInnerKey()
        {
            // A null Code or DrillType becomes the text NULL, and an unset Type prints as an empty
            // string; for example, Diameter 8, no Code or DrillType, Properties None and zero
            // Width and ScrewThread give "|8|NULL|NULL|None|0|0".
            var result = $"{Type.ToString()}|{Diameter}|{Code ?? "NULL"}|{(DrillType ?? "NULL")}|{Properties}|{Width}|{ScrewThread}";

            // Description joins the key only in ActCut mode, and only this instance's mode is
            // checked.
            if (ToolCompareType == ToolCompareType.ActCut)
                result += $"|{Description}";

            return result.GetHashCode();
        }

        /// <summary>
        /// verifie les proprietes outils
        /// </summary>
        public bool CompareOtherValues(GenericTool other)
        {
            // Equality and ordering cover different fields, since ordering also looks at
            // ListeAngles and, in CNCImport mode, the CNC range values, so both must agree before
            // Disabled is checked.
            if (!Equals(other))
                return false;

            if (CompareTo(other) != 0)
                return false;

            if (Disabled != other.Disabled)
                return false;

            return true;
        }
        public bool IsHMilling()
        {
            // Both MainCode 10151 and the Helical flag are required.
            return MainCode == 10151 
                &&  Properties.HasFlag(ToolProperty.Helical);
        }
        public bool IsHMillPrefix()
        {
            // An enabled tool needs the prefix vM and a disabled one the prefix M, so a Name of
            // "vM12" matches only when Disabled is false.
            string prefix = "M";

            if (!Disabled)
                prefix = $"v{prefix}";

            if(Name is null )
                return false;
            return Name.StartsWith(prefix);
        }
        #endregion

        #region IEquatable<GenericTool> Members
        public bool Equals(GenericTool other)
        {
            return this == other;
        }
        #endregion
        #region Override object
        public override bool Equals(object other)
        {
            if (!(other is GenericTool))
                return false;
            // Both Equals overloads go through the operator, so field equality is defined in one
            // place.
            return this == (GenericTool)other;
        }
        public override int GetHashCode()
        {
            // Every instance returns 0, so any two tools that == accepts always share a hash code.
            return 0;
        }
        #endregion

        #region Operators
        public static bool operator ==(GenericTool left, GenericTool right)
        {
            // Casting to object makes these null checks compare references instead of calling this
            // operator again.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;

            // String fields here compare case-sensitively, unlike the case-insensitive Code and
            // DrillType steps in CompareTo.
            if (left.Type != right.Type)
                return false;
            if (left.Code != right.Code)
                return false;
            if (left.Diameter != right.Diameter)
                return false;
            if (left.DrillType != right.DrillType)
                return false;
            if (left.Properties != right.Properties)
                return false;

            if (left.ToolLength != right.ToolLength)
                return false;

            if (left.Height != right.Height)
                return false;

            if (left.Width != right.Width)
                return false;

            // Code already matches at this point, so checking left alone is enough; for M71 and
            // M72, ScrewThread decides equality and Description is ignored.
            if (left.Code == string.Format("M{0}", 71))
                return left.ScrewThread == right.ScrewThread;

            if (left.Code == string.Format("M{0}", 72))
                return left.ScrewThread == right.ScrewThread;

            // For every other code, Description decides the result after all shared fields match.
            return left.Description == right.Description;
        }
        public static bool operator !=(GenericTool left, GenericTool right)
        {
            return !(left == right);
        }
        #endregion

        #region IComparable<GenericTool> Members
        public int CompareTo(GenericTool other)
        {
            // An unset Type prints as an empty string, so tools without a Type sort before typed
            // ones.
            var value = Type.ToString().CompareTo(other.Type.ToString());
            if (value == 0)
                value = Diameter.CompareTo(other.Diameter);
            if (value == 0)
                value = string.Compare(Code, other.Code, true);
            if (value == 0)
                value = string.Compare(DrillType, other.DrillType, true);
            if (value == 0)
                value = Properties.CompareTo(other.Properties);
            if (value == 0)
                value = Height.CompareTo(other.Height);
            if (value == 0)
                value = Width.CompareTo(other.Width);
            // The angle step is skipped when either ListeAngles is null, which leaves that step's
            // result at 0.
            if (value == 0)
                if (ListeAngles != null && other.ListeAngles != null)
                    value = ListeAngles.CompareTo(other.ListeAngles);
            // The CNC range fields are compared only when both tools are in CNCImport mode, and a
            // nonzero result returns before the ScrewThread step.
            if (ToolCompareType == ToolCompareType.CNCImport && ToolCompareType == other.ToolCompareType)
            {
                if (value == 0)
                    value = EMin.CompareTo(other.EMin);
                if (value == 0)
                    value = EMax.CompareTo(other.EMax);
                if (value == 0)
                    value = Speed.CompareTo(other.Speed);
                if (value == 0)
                    value = HBegin.CompareTo(other.HBegin);
                if (value == 0)
                    value = HEnd.CompareTo(other.HEnd);
                if (value == 0)
                    value = Angle.CompareTo(other.Angle);
                if (value == 0)
                    value = DiameterMini.CompareTo(other.DiameterMini);
                if (value == 0)
                    value = DiameterMaxi.CompareTo(other.DiameterMaxi);
                if (value == 0)
                    value = ToolLength.CompareTo(other.ToolLength);

                if (value != 0)
                    return value;
            }

            // Description breaks ties only when both tools use ActCut and both descriptions are
            // set.
            if (ToolCompareType == ToolCompareType.ActCut && ToolCompareType == other.ToolCompareType)
                if (value == 0)
                    if (Description != null && other.Description != null)
                        value = Description.CompareTo(other.Description);
            if (value == 0)
                value = ScrewThread.CompareTo(other.ScrewThread);

            return value;
        }
        #endregion
    }
}
