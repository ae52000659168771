using System;

namespace Jalvavel.SolrozoCam.Wrapper.Enums
{
    public class SolrozoCam
    {
        #region Enums

        /// <summary>
        /// All is -1, so every bit is set and it contains any combination, including flags added
        /// later; test with HasFlag rather than equality.
        /// </summary>
        [Flags]
        public enum PartStep { None = 0, Reference = 1, MachinablePart = 2, ToProduce = 4, All = -1 };

        /// <summary>
        /// Indicates the permission levels allowed for the dynamic descriptions of a data structure
        /// </summary>
        public enum FieldDescriptionEditableType : long { NoEditable = 0, AllSection = 1, OnlyCurrentSection = 2, OnlyComplete = 3, OnlyNoComplete = 4 }

        /// <summary>
        /// Indicates the type of a dynamic description of a data structure
        /// </summary>
        public enum FieldDescriptionType : long { String = 0, Double = 1, Int = 2, Boolean = 3, Date = 4, Link = 5, Lookup = 6, Enum = 7, Image = 8, Binary = 9, AttachedFile = 10 }

        /// <summary>
        /// Indicates the permission of visibility of a dynamic description of a data structure
        /// </summary>
        public enum FieldDescriptionVisibilityType : long { Invisible = 0, AllSection = 1, OnlyCurrentSection = 2 }

        /// <summary>
        /// Status of a machine parameter relative to the shared machine and part libraries.
        /// </summary>
        public enum MachineParameterStatus
        {
            Unchanged, // default
            Modified, // modified during creation mode and saved for all machines
            Created, // added during creation mode and saved for all machines
            ToFix, // probleme of synchronization machine & part librarie
        }
        public enum MachineParameterType
        {
            /// <summary>
            /// Values are spaced by the additions: String 1, Double 3, Long 6, Bool 7. Changing one
            /// shifts every later member.
            /// </summary>
            ParamString = 1,
            ParamDouble = ParamString + 2,
            ParamLong = ParamDouble + 3,
            ParamBool = ParamLong + 1,
        }
        #endregion

    }
}
