using System;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.ReplaceProcess
{
    // Names ReplaceMaterialProcess takes from another version: the texts of its progress lines (translation keys, read by
    // nameof), the profile category it compares a profile's PRF_CAT with, and the entities whose MAT_ID column it switches
    // (read by nameof as column names). Only the members it names.

    /// <summary>The keys of the process's progress texts.</summary>
    internal static class NameGen
    {
        public const string _InProgress = nameof(_InProgress);
        public const string PE_UpdatingPE = nameof(PE_UpdatingPE);
        public const string PI_UpdatePlateOffCutMaterialId = nameof(PI_UpdatePlateOffCutMaterialId);
    }

    /// <summary>The profile categories as PRF_CAT holds them: the category's own name.</summary>
    internal static class Part_Cat
    {
        public const string TUBE = nameof(Profile_Category.TUBE);
    }

    /// <summary>A nesting, of which the process switches the material column.</summary>
    internal class Nesting_Entity
    {
        public object MAT_ID { get; set; }
    }

    /// <summary>A machine part, of which the process switches the material column.</summary>
    internal class PartsMachine
    {
        public object MAT_ID { get; set; }
    }

    /// <summary>A plate offcut, of which the process switches the material column.</summary>
    internal class PlateOffcut
    {
        public object MAT_ID { get; set; }
    }

    /// <summary>The machine parts' table: its name is in no part.</summary>
    internal static class PartsMachine_Factory
    {
        public static string TABLE_NAME => throw new NotSupportedException("PartsMachine_Factory.TABLE_NAME: the machine parts' table name did not come with the commit");
    }
}
