/*
 * Describes a revision table of nest items, the factory that loads and saves it, and its row type.
 * SetDescription names the table and groups its columns, and GoFactorySave sends the table to the
 * factory's Save. The load passes -1 as the RAB_ID value and stores the returned adapter in a
 * static field, and Save writes through that field. Loading therefore has to come before saving.
 * The row overrides ITM_ORD and adds two revision-bound accessors.
 */
using System.Data;

namespace NormeLin.Plm.NestItem_Rev
{
    public class NestItem_Rev_Table : Table<NestItem_Rev_Row>
    {
        public NestItem_Rev_Table(SP_DataTable dt):base(dt){}

        public NestItem_Rev_Table() { }


        protected override void SetDescription()
        {
            nomTable = lm.iwe( 271270, "NEST_ITEM_REV");

            // ITM_ORD is a standard column and is also overridden in the row, so both must use the
            // same column name.
            CreateStandardColumn(lm.iwe(271072, "ITM_LNK_ID"), lm.iwe(271077, "ITM_REF"),lm.iwe( 271098, "ITM_ORD"),lm.iwe(271090, "ITM_LIEU"));
            CreateKey(lm.iwe(271138, "ITM_LONG"), lm.iwe( 271161, "ITM_ANGLE"), lm.iwe(271131, "ITM_TYPE"));
            // NES_ID and CHA_ID are plain columns, outside the key.
            CreateColumn(lm.iwe(271050, "NES_ID"), lm.iwe(271041, "CHA_ID"), lm.iwe(271065, "ITM_NBR"), lm.iwe(271056, "ITM_LEN"), lm.iwe(271016, "ITM_POS"), lm.iwe(271008, "ITM_HEIGHT"),lm.iwe(271032, "ITM_MAT1"), lm.iwe(271028, "ITM_MAT2"), lm. iwe(270990, "ITM_LGF_COD"), lm.iwe(271005, "ITM_DIM"), lm.iwe(270956, "ITM_COM"),lm.iwe(270949, "ITM_DELTACOORD"));
            sChampId = "";
        }
        /// <summary>
        /// Hands this table to the factory, so the save goes through the factory's static adapter.
        /// </summary>
        protected override void GoFactorySave()
       { 
            NestItem_Rev_Factory.Save( this);

       }

    }

    public static class NestItem_Rev_Factory  {
        /// <summary>
        /// Every NestItem_Rev_Table shares this field: the load assigns it through ref and Save
        /// reads it, so it is null until a load runs.
        /// </summary>
        static System.Data.Common.DbDataAdapter adp;

        public static NestItem_Rev_Table GetNestitemRevEmpty()
        {
            // -1 is passed as the RAB_ID value, and each call may overwrite the shared adapter.
            return new NestItem_Rev_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(270926, "PR_SELECT_NESTITEM_REV_BY_RAB_ID"),
                                                                        lm.iwe(270893, "RAB_ID"), -1, ref adp));
        }

        
        public static void Save(NestItem_Rev_Table tblNestItemRev)
        {
            // Passes the static adapter whatever table is given, so a table built with the
            // parameterless constructor is saved through the last load's adapter.
            ConnexionManager.PlmMain.SaveTable(adp, tblNestItemRev);
        }
    }

    public class NestItem_Rev_Row : NestItem.NestItem_Base_Row
        {        
            /// <summary>
            /// Overrides the base row's ITM_ORD and reads and writes the column by name each time.
            /// </summary>
            public override object ITM_ORD   
            {
                get { return this[lm.iwe( 270884, "ITM_ORD")]; }
                set { this[lm.iwe( 274727, "ITM_ORD")] = value; }  
            }
            /// <summary>
            /// Revision bounds are untyped objects, and callers convert them.
            /// </summary>
            public object ITM_REV_DEB
            { 
               get {return this[lm.iwe( 274751, "ITM_REV_DEB")];}  
               set { this[lm.iwe( 274699, "ITM_REV_DEB")] = value; }
            }
            public object ITM_REV_FIN
            { 
                get {return this[lm.iwe( 274591, "ITM_REV_FIN")];}
                set { this[lm.iwe( 274539, "ITM_REV_FIN")] = value; }
            }
           
           
            public NestItem_Rev_Row(DataRow dtRow) : base(dtRow){}

            public NestItem_Rev_Row(DataTable dt):base(dt){}

            public NestItem_Rev_Row(DataTable dt, DataRow nestItemrow) : base(dt, nestItemrow) {}
        }
    
}
