/*
 * Wraps one row of the import flag table, exposes its four columns as untyped properties, and adds
 * helpers that add to the two quantity columns.
 */
using System.Data;
using ValvoNia.Base.Extensions;
using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class GarvevanOdpImpFlag_Row : Row
    {
        public object MOI_ODP { get { return this["MOI_ODP"]; } set { this["MOI_ODP"] = value; } }
        public object MOI_WS { get { return this["MOI_WS"]; } set { this["MOI_WS"] = value; } }
        public object MOI_QTY { get { return this["MOI_QTY"]; } set { this["MOI_QTY"] = value; } }
        public object MOI_QTY_ERR { get { return this["MOI_QTY_ERR"]; } set { this["MOI_QTY_ERR"] = value; } }

        public GarvevanOdpImpFlag_Row(DataRow dr) : base(dr) { }

        public GarvevanOdpImpFlag_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            
        }

        public void IncrementQuantity(int value)
        {
            // The stored value is converted with ToInt32(0) before the sum, and the result is
            // written back as an object.
            MOI_QTY = MOI_QTY.ToInt32(0) + value;
        }

        public void IncrementErrorQuantity(int value)
        {
            MOI_QTY_ERR = MOI_QTY_ERR.ToInt32(0) + value;
        }
    }

}
