// MaterialData (s35, pltc): members of another version that 053's plate nesting manager reads (FormPlateNesting.Others: PtlId,
// .26: ProfileId, .PlateNestingRun: FilterByItemByCoupleMatprofComp), written from those callers. No piece of this version
// gives their source or rule, so each throws.
namespace Jalvavel.Solrozo.Base.Model
{
    public partial class MaterialData
    {
        // The id of the PTL row the material's file stands for (compared with a stock row's Ptl_Row tag).
        public int? PtlId => throw new System.NotSupportedException("the material's PTL id: its source is in no part");

        // The material's profile, compared with the profile rows' key PRF_ID (.26's profile filter).
        public int? ProfileId => throw new System.NotSupportedException("the material's profile: its source is in no part");

        // The bar filter .PlateNestingRun hands to Where over the nest bar rows (the bars of this material/profile couple).
        public bool FilterByItemByCoupleMatprofComp(object nestBarRow) => throw new System.NotImplementedException("the material's bar filter of another version: its rule is in no piece");
    }
}
