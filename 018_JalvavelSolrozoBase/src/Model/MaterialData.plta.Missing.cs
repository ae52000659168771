// Members of another version's MaterialData that 053's plate nesting manager reads (s35, plta), written from those callers.
// No piece of this tree sets or computes them (the material's key with its tube dimensions, its stock state, its id, its
// path and its remaining quantity), so each read throws; the types are those the callers' uses need (chosen).
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Model
{
    public partial class MaterialData
    {
        // The material's key (.7 names the nester button by its Description and shows its DIAMETER x WALL_THICKNESS x LENGTH).
        public MaterialKey MatKey => throw new NotSupportedException("MaterialData.MatKey: its source is in no part");

        // Whether an offcut of the stock is chosen for the material (.7), and the stock offcuts in relation with it.
        public bool HasStock => throw new NotSupportedException("MaterialData.HasStock: its source is in no part");
        public List<StockOffcutInRel> StockOffcutInRelList => throw new NotSupportedException("MaterialData.StockOffcutInRelList: its source is in no part");

        // The parts' quantity still to nest that the nester button shows (.7).
        public int TotalPieceQuantityRemainingExport => throw new NotSupportedException("MaterialData.TotalPieceQuantityRemainingExport: its source is in no part");

        // The material's result path, compared with the removed bar files' ".\" relative paths (.7).
        public string OptimizeCuttingPath => throw new NotSupportedException("MaterialData.OptimizeCuttingPath: its source is in no part");

        // The key the bars and cuttings of the material are matched by (.7).
        public string PRIMARY_KEY_STRING => throw new NotSupportedException("MaterialData.PRIMARY_KEY_STRING: its source is in no part");

        // The material's id, among the nested materials and in another material's NedIds (.8): an int as NedIds holds.
        public int Id => throw new NotSupportedException("MaterialData.Id: its source is in no part");

        // The material's DOP id the existing offcuts are matched by (.4).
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
    }
}
