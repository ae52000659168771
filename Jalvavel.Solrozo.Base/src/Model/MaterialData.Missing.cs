// Members of another version of the material data, written from their caller (053's plate nesting manager): the part ids the
// material equivalence dialog skips (.ForceUpdateFromSp adds to them), and the article code/variant (.ReadNestingOffcuts) and the material reference (.WaitForNestingAndAutoFlagAlertEnd,
// compared with a stock row's NST_REF) that no piece fills, so reading them throws.
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Model
{
    public partial class MaterialData
    {
        public List<int> SkippedNedIds { get; } = new List<int>();

        public string ARTCOD => throw new NotSupportedException("MaterialData.ARTCOD: no piece fills it");
        public string ARTVAR => throw new NotSupportedException("MaterialData.ARTVAR: no piece fills it");
        public string MaterialReference => throw new NotSupportedException("MaterialData.MaterialReference: no piece fills it");

        // Members of another version's MaterialData that 053's plate nesting manager reads, written from those callers.
        // No piece of this tree sets or computes them (the material's key with its tube dimensions, its stock state, its id, its
        // path and its remaining quantity), so each read throws; the types are those the callers' uses need (chosen).
        // The material's key (.OnBeforeDeleteOptimizeCutting names the nester button by its Description and shows its DIAMETER x WALL_THICKNESS x LENGTH).
        public MaterialKey MatKey => throw new NotSupportedException("MaterialData.MatKey: its source is in no part");

        // Whether an offcut of the stock is chosen for the material (.OnBeforeDeleteOptimizeCutting), and the stock offcuts in relation with it.
        public bool HasStock => throw new NotSupportedException("MaterialData.HasStock: its source is in no part");
        public List<StockOffcutInRel> StockOffcutInRelList => throw new NotSupportedException("MaterialData.StockOffcutInRelList: its source is in no part");

        // The parts' quantity still to nest that the nester button shows (.OnBeforeDeleteOptimizeCutting).
        public int TotalPieceQuantityRemainingExport => throw new NotSupportedException("MaterialData.TotalPieceQuantityRemainingExport: its source is in no part");

        // The material's result path, compared with the removed bar files' ".\" relative paths (.OnBeforeDeleteOptimizeCutting).
        public string OptimizeCuttingPath => throw new NotSupportedException("MaterialData.OptimizeCuttingPath: its source is in no part");

        // The key the bars and cuttings of the material are matched by (.OnBeforeDeleteOptimizeCutting).
        public string PRIMARY_KEY_STRING => throw new NotSupportedException("MaterialData.PRIMARY_KEY_STRING: its source is in no part");

        // The material's id, among the nested materials and in another material's NedIds (.UpdateMaterialDataIndexes): an int as NedIds holds.
        public int Id => throw new NotSupportedException("MaterialData.Id: its source is in no part");

        // The material's DOP id the existing offcuts are matched by (.PrepareMetAgi).
        public object GetDOPId() => throw new NotSupportedException("MaterialData.GetDOPId: its source is in no part");

        /// <summary>The key of a material of another version: only the members its callers read (chosen name).</summary>
        public sealed class MaterialKey
        {
            public string Description { get; set; }
            public double DIAMETER { get; set; }
            public double WALL_THICKNESS { get; set; }
            public double LENGTH { get; set; }
        }

        /// <summary>A stock offcut in relation with the material: only the members its caller reads (chosen name).</summary>
        public sealed class StockOffcutInRel
        {
            public string PLO_ID { get; set; }
            public int STOCK_INREL { get; set; }
        }

        // MaterialData: members of another version that 053's plate nesting manager reads (FormPlateNesting.Others: PtlId,
        // .CreateDockControls: ProfileId, .PlateNestingRun: FilterByItemByCoupleMatprofComp), written from those callers. No piece of this version
        // gives their source or rule, so each throws.
        // The id of the PTL row the material's file stands for (compared with a stock row's Ptl_Row tag).
        public int? PtlId => throw new System.NotSupportedException("the material's PTL id: its source is in no part");

        // The material's profile, compared with the profile rows' key PRF_ID (.CreateDockControls's profile filter).
        public int? ProfileId => throw new System.NotSupportedException("the material's profile: its source is in no part");

        // The bar filter .PlateNestingRun hands to Where over the nest bar rows (the bars of this material/profile couple).
        public bool FilterByItemByCoupleMatprofComp(object nestBarRow) => throw new System.NotImplementedException("the material's bar filter of another version: its rule is in no piece");

        // A routine of another version of the material data, written from its caller (053's linear nesting manager looks for an existing
        // tube material by workstation, profile and material); the material data holds no profile id and no piece shows the test, so
        // it throws.
        public bool IsSameParameter(int key, int profileId, int materialId) { throw new NotImplementedException("MaterialData.IsSameParameter: the test is in no piece"); }
    }
}
