using System;

// Written from its caller (FileXLS.File); no piece holds it.
namespace Jalvavel.Interfaces.CydaRo
{
    internal static class DBIDF
    {
        // The id columns of the structure look-up SetIdForElements reads (Project_Factory.GetAllStructureNameAndId);
        // the query in the build gives other columns and nothing shows these names: reading one throws.
        public static string FLD_PRODUCT => throw new NotSupportedException("DBIDF.FLD_PRODUCT: its text did not come with the commit");
        public static string FLD_DRAWING => throw new NotSupportedException("DBIDF.FLD_DRAWING: its text did not come with the commit");
        public static string FLD_ASSEMBLY => throw new NotSupportedException("DBIDF.FLD_ASSEMBLY: its text did not come with the commit");
        public static string FLD_PIECE => throw new NotSupportedException("DBIDF.FLD_PIECE: its text did not come with the commit");

        /// <summary>The selection-to-parts relation CreateSelection saves with (as 089's sibling FileXLS names it).</summary>
        public const string RELATION_MMY_SELECT_PART = "SLP_SLCR_TO_SLP_SLCR_FK";
    }

    /// <summary>The Select_Part column CreateSelection links to its selection (Select_Part_Row.SLC_ID).</summary>
    internal static class Select_Part_EXP_Fields
    {
        public const string SLC_ID = "SLC_ID";
    }

    /// <summary>The Selection key column (Selection_Table's id).</summary>
    internal static class Selection_EXP_Fields
    {
        public const string SLC_ID = "SLC_ID";
    }
}
