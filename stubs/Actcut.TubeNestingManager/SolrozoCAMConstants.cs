// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's names of the 3D cut cells' tube nestings (the 4.1.2 wrapper (178) reads them; values chosen).</summary>
    public static class SolrozoCAMConstants
    {
        public const string FAMILY_3DCELLNESTINGTUBE = "_NESTING_TUBE";
        public const string FAMILY_BLISTERS_OF_3DCELLNESTINGTUBE = "_BLISTER_NESTING_TUBE";
        public const string FIELD_3DCELLNESTINGTUBE_NAME = "_NAME";
        public const string FIELD_3DCELLNESTINGTUBE_CUT3DCELL = "_CUT_CELL";
        public const string FIELD_CUT3DCELL_MACHINE = "EntityMachine";
        public const string Def_Name = "_NAME";
        /// <summary>The character a split part's name carries before its piece number.</summary>
        public const string SPLIT_PARTS_CHAR = "#";
        /// <summary>What joins the two halves of an engine message.</summary>
        public const string VALUE_SPLIT = " : ";
        /// <summary>The categories of the custom fields of the bars and of the 3D machined parts (the 4.1.3 wrapper (042) creates them).</summary>
        public const string BarListCategoryName = "_BAR_LIST";
        public const string Machining3DPartCategoryName = "_MACHINING_3D_PART";
    }
}
