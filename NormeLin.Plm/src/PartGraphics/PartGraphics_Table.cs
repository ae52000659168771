/*
 * Describes the PART_GRAPHICS table for the generic Table base and routes its saves to
 * PartGraphics_Factory.Save, which writes with the adapter kept by the factory's last load.
 */
using NormeLin.Plm.Part;
using System;

namespace NormeLin.Plm.PartGraphics
{
    public class PartGraphics_Table : Table<PartGraphics_Row>
    {
        #region Constantes
        public const string Name = @"PART_GRAPHICS";
        #endregion
        public PartGraphics_Table(SP_DataTable dt) : base(dt) { }
        public PartGraphics_Table() { }

        protected override void SetDescription()
        {
            nomTable = "Part_Graphics_Description_Table";

            base.CreateColumn("Graphics_Type", "Color","LWeight","LType","Layer","Entity","Version");

            base.CreateKey("PART_ID", "KEY");

            base.CreateStandardColumn("Part_ID", "Description_2","Customer_Name", "Customer_Code");
        }

        protected override void GoFactorySave()
        {
            // Uses the factory's shared adapter, so the table is written with whatever query
            // loaded last.
            PartGraphics_Factory.Save(this);
        }
    }
}
