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
        public enum PartStep { None = 0, Reference = 1, MachinablePart = 2, ToProduce = 4, All = -1, /* the 4.0.3 wrapper's (080) part with its reference */ PartAndReference = ToProduce | Reference };

        /// <summary>
        /// Indicates the permission levels allowed for the dynamic descriptions of a data structure
        /// </summary>
        public enum FieldDescriptionEditableType : long { NoEditable = 0, AllSection = 1, OnlyCurrentSection = 2, OnlyComplete = 3, OnlyNoComplete = 4, /* other-version names that the 4.0.1 wrapper (123) sets; no part pins their values: chosen, each its own */ No = 5, /* the 4.0.2 wrapper's (135) name: chosen */ NonEditable = 6, /* the 4.1.1 wrapper's (040) name of AllSection (042's callers were joined to AllSection) */ Editable = AllSection, /* the 4.1.2 tube manager's (178) name of a read-only field */ None = NoEditable, /* the 4.1.0 wrapper's (067) name (editable by the administrator): chosen */ EditableAdministrator = 7, /* the 4.1.3 tube manager's (042) name of a read-only field */ NoEdition = NoEditable, /* the 4.1.2 R2 tube manager's (102) name of AllSection: chosen */ ALL = AllSection, /* the 4.0.3 wrapper's (080) name of a read-only field */ ReadOnly = NoEditable, /* the 4.0.2 wrapper's (135) part fields' old field management: chosen */ OldFieldManagement = 8 }

        /// <summary>
        /// Indicates the type of a dynamic description of a data structure
        /// </summary>
        public enum FieldDescriptionType : long { String = 0, Double = 1, Int = 2, Boolean = 3, Date = 4, Link = 5, Lookup = 6, Enum = 7, Image = 8, Binary = 9, AttachedFile = 10, /* other-version names that the 4.0.1 wrapper (123) sets; no part pins their values: chosen, each its own */ Text = 11, Integer = 12, /* the 4.1.1 tube manager's (040) name: chosen */ EnumString = 13, /* the 4.1.2 tube manager's (178) name of a text field */ Unicode = String, /* the 4.1.0 wrapper's (067) name (a task's parameters): chosen */ TASK_PARAMS = 14, /* the 4.1.3 tube manager's (042) name of a text field */ TypeFieldText = String, /* the 4.1.2 R2 tube manager's (102) name of a text field */ TextBox = String, /* the 4.0.3 wrapper's (080) names of a text and a whole-number field */ STRING = String, INTEGER = Int, /* the 4.0.3 wrapper's (080) nesting fields (text values) */ Custom = String, /* the 4.0.2 wrapper's (135) name of a decimal-number field; its part fields' old field management and generic types: chosen */ Decimal = Double, OldFieldManagement = 15, Generic = 16 }

        /// <summary>
        /// Indicates the permission of visibility of a dynamic description of a data structure
        /// </summary>
        public enum FieldDescriptionVisibilityType : long { Invisible = 0, AllSection = 1, OnlyCurrentSection = 2, /* other-version names that the 4.0.1 wrapper (123) sets; no part pins their values: chosen, each its own */ Visible = 3, Hidden = 4, /* the 4.0.2 wrapper's (135) name: chosen */ Normal = 5, /* the 4.1.1 tube manager's (040) name: chosen */ UseFieldDescription = 6, /* the 4.1.2 tube manager's (178) name (shown in the summary): chosen */ Summary = 7, /* the 4.1.0 wrapper's (067) name (shown after the others): chosen */ AddAtTheEnd = 8, /* the 4.1.3 tube manager's (042) name of Visible */ Show = Visible, /* the 4.0.3 wrapper's (080) name of Visible */ Standard = Visible, /* the 4.0.3 wrapper's (080) read-only nesting fields (users see them) */ Protected = Visible, /* the 4.0.2 wrapper's (135) name of Visible */ Always = Visible, /* the 4.0.1 tube manager's (123) name (shown in the editor only): chosen */ EditorOnly = 9 }

        /// <summary>
        /// Status of a machine parameter relative to the shared machine and part libraries.
        /// </summary>
        public enum MachineParameterStatus
        {
            Unchanged, // default
            Modified, // modified during creation mode and saved for all machines
            Created, // added during creation mode and saved for all machines
            ToFix, // probleme of synchronization machine & part librarie
            // Other-version names that the 4.0.1 wrapper (123) sets; no part pins their values (chosen, each its own).
            OK = 4,
            NotInitialized = 5,
            WrongConfiguration = 6,
            Fixed = 7,
            // Other-version names that the 4.0.2 wrapper (135) sets; own values (chosen).
            Modify = 8,
            ToDelete = 9,
            NotFound = 10,
            Exist = 11,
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
            // Other-version names that the 4.0.1 wrapper (123) sets; no part pins their values (chosen, each its own).
            String = 8,
            Double = 9,
            Long = 10,
            Bool = 11,
        }
        #endregion

    }
}
