/*
 * Typed table of plate gap settings, keyed by material code name, minimum thickness and machine
 * type. FindMatCodThk builds a filter expression from these three values, treating MHI_MCH_TYP -1
 * as matching any machine. SetDescription declares the columns and the key, and OnAddingNew
 * supplies typed rows. Saving goes through WsPlateGap_Factory.
 */
using System;
using ValvoNia.Base.Data;
using C = ValvoNia.Base.DbColumnsConst;
using T = ValvoNia.Base.DbTablesConst;



namespace NormeLin.Plm.WsPlateGap
{
    public class WsPlateGap_Table : NormeLin.Table<WsPlateGap_Row>
    {
        public WsPlateGap_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        public WsPlateGap_Table()
        {
        }

        public WsPlateGap_Row FindMatCodThk(string matCodNam, double thickness, int? machineType = 0)
        {
            // Single quotes in the name are doubled for the filter. The invariant culture writes
            // thickness 1.5 as "1.5", and TKN_MIN must match it exactly.
            string criteria = string.Format(System.Globalization.CultureInfo.InvariantCulture, "[MAT_COD_NAM] = '{0}' and [TKN_MIN] = {1}", matCodNam?.Replace("'", "''"), thickness);
            
            // A null machineType drops the machine condition. Otherwise, for example, 2 matches
            // rows with type 2 or -1.
            if (machineType != null)
                criteria = criteria + string.Format(" and ([MHI_MCH_TYP] = {0} or [MHI_MCH_TYP] =-1)", machineType);

            var rows = SelectDataRows(criteria);
            // If several rows match, as a type 2 row and a -1 row both would, the result is null,
            // the same as when none match.
            if (rows.Length == 1)

              return rows[0].ToSpRow<WsPlateGap_Row>();

            return null;
        }
        
        protected override void SetDescription()
        {
            this.nomTable = T.WsPlateGap;

            CreateColumn(C.TKN_MAX,C.TKN_MIN, C.TKN_STD, C.RMV_VAL, C.RMV_PCT,C.MAT_COD_NAM, C.MHI_MCH_TYP);

            CreateKey(C.MAT_COD_NAM, C.TKN_MIN, C.MHI_MCH_TYP);

            CreateStandardColumn(C.BRADAVAN_CHG,C.BRADAVAN_USG, C.DESCRIPTION,  C.STATUS);
        }

        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {

            // A typed row is built only when no handler has already supplied one.
            if (e.NewObject == null)
            {
                var o = new WsPlateGap_Row(base.GetTable());
                NewRow(o);
                e.NewObject = o;
            }

            base.OnAddingNew(e);
        }

        protected override void GoFactorySave() { WsPlateGap_Factory.Save(this); }


    }
}
