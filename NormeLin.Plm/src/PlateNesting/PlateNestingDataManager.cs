/*
 * Holds the nesting and MEF ids for a plate nesting session and loads two tables on first access:
 * the execution classes for the current company and the parts for MefId. Each getter calls its
 * factory only while its field is null, so setting a table to null makes the next read query
 * again. Dispose resets NestingId to 0 and clears both cached tables.
 */
using Data = NormeLin;
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using Core = ValvoNia;

namespace NormeLin.Plm.PlateNesting
{
    public class PlateNestingDataManager : IDisposable
    {
        private int nestingId;
        private int mefId;
        private Data.Base.ExecutionClass.ExecutionClass_Table executionClassTable;
        private Data.Plm.Part.Part_Table nestpartTable;
        private Core.Base.Enums.StockType defaultStockType;

        public int NestingId { get => nestingId; private set => nestingId = value; }
        public int MefId { get => mefId; private set => mefId = value; }
        public Core.Base.Enums.StockType DefaultStockType { get => defaultStockType; set => defaultStockType = value; }

        public NormeLin.Base.ExecutionClass.ExecutionClass_Table ExecutionClassTable
        {
            get
            {
                if (this.executionClassTable == null)
                {
                    executionClassTable = NormeLin.Base.ExecutionClass.ExecutionClass_Factory.GetByCpyId(CurrentCompany.ID);
                }
                return executionClassTable;
            }

            set
            {
                executionClassTable = value;
            }
        }
        public Data.Plm.Part.Part_Table NestpartTable
        {
            get
            {
                if (nestpartTable == null)
                {
                    // The query uses MefId, which the constructor sets, and the loaded table stays
                    // cached until it is set to null.
                    nestpartTable = NormeLin.Plm.Part.Part_Factory.GetByMefId(this.MefId, true, false, null, false, false, ValvoNia.Base.Enums.CheckPartFilter.AllParts, Param.DisplayToolingCod);
                }
                return nestpartTable;
            }

            set
            {
                nestpartTable = value;
            }
        }

        public PlateNestingDataManager(int nestingId, int mefId)
        {
            this.NestingId = nestingId;
            this.MefId = mefId;
        }
        public void Dispose()
        {
            NestingId = 0;
            this.ExecutionClassTable = null;
            this.NestpartTable = null;
        }
    }
}
