/*
 * Describes the NESTITEM table and, before each save, keeps a history of item revisions in a
 * companion NestItem_Rev table. When revision management is off in Param, modified and deleted
 * rows below the target revision get a history row covering their old revision range, and modified
 * rows are then moved to the target. The target comes from NoRevision when it is zero or more;
 * otherwise it comes from the nesting reached through the row's bar. A modified row counts as
 * changed only if one column differs by more than sign, or if the base check says so.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.NestItem_Rev;

namespace NormeLin.Plm.NestItem
{
	public class NestItem_Table : Table<NestItem_Row>
	{
		public const string Name = "NESTITEM";
		// Column names that the production entities index NESTITEM rows (and the rows joined to them) by; each holds its own name.
		public const string BAR_ID = __Enum.BAR_ID;
		public const string BAR_IDS = __Enum.BAR_IDS;
		public const string ITM_ID = __Enum.ITM_ID;
		public const string ITM_ORD = __Enum.ITM_ORD;
		public const string ITM_QTY = __Enum.ITM_QTY;
		public const string NED_ID = __Enum.NED_ID;
		public const string CPA_ID = "CPA_ID";
		public const string PAC_ID = "PAC_ID";
		public const string PAC_COD = "PAC_COD";
		public const string PDE_ID_CHD = "PDE_ID_CHD";
		public const string BDL_ID_CHD = "BDL_ID_CHD";
		public const string BDL_TYP_CHD = "BDL_TYP_CHD";
		/// <summary>
		/// Created on the first row that needs history and kept for later saves, so every history
		/// row from this table goes into the same NestItem_Rev table.
		/// </summary>
		private NestItem_Rev_Table nestItemRevTable;
		/// <summary>
		/// -1 means no revision was supplied; any value of zero or more overrides the revision
		/// looked up from the nesting in OnBeforeSave.
		/// </summary>
		private int _noRevision = -1;
		public int NoRevision
		{
			get
			{
				return _noRevision;
			}
			set
			{
				_noRevision = value;
			}
		}

		public NestItem_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public NestItem_Table()
			: base()
		{
		}
		#region Setting du schema, fonctions genriques s'utilisent sur toute les tables
		protected override void SetDescription()
		{
			nomTable = lm.iwe(295963);

			#region Les colonnes

            sChampId = lm.iwe(299107);

            this.CreateColumn(
                lm.iwe(299073),
                lm.iwe(299096),
                lm.iwe(299088),
                lm.iwe(299095),
                lm.iwe(299055),
                lm.iwe(299047),
                lm.iwe(299071),
                lm.iwe(299063),
                lm.iwe(299009),
                lm.iwe(299024),
                lm.iwe(300015),
                lm.iwe(300256),
                lm.iwe(300285),
                lm.iwe(300229));   

            this.CreateKey(
                lm.iwe(299130),
                lm.iwe(299121),
                lm.iwe(299081));

            this.CreateStandardColumn(
                lm.iwe(298679),
                lm.iwe(299166),
                lm.iwe(299155),
                lm.iwe(299115));

			#endregion
		}

		protected override void GoFactorySave()
		{
			NestItem_Factory.Save(this, null);
		}

		public override void AcceptChanges()
		{
			// Each row matched by this filter has one column replaced by its absolute value, for
			// example -4 becomes 4, before the base makes the current values the new originals.
			var tabSupprimable = base.SelectDataRows(lm.iwe(300113));
			for (int i = 0; i < tabSupprimable.Length; i++)
			{
				tabSupprimable[i][lm.iwe(300978)] = Math.Abs(Convert.ToInt32(tabSupprimable[i][lm.iwe(300978)]));
			}
			base.AcceptChanges();
		}

		protected override void OnBeforeSave()
		{
            base.OnBeforeSave();
            // History is written only when Param.MefGestionRevision is false; otherwise the save
            // goes on with no revision handling.
            if (!Param.MefGestionRevision)
            {
                var revisionMax = -1;
                for (var i = 0; i < this.Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        // Rows marked Modified whose compared column changed only in sign, and
                        // which the base check also finds unchanged, are skipped.
                        if (IsRowReallyUpdate(this[i].DataRow))
                        {
                            // Modified rows use the supplied revision whenever one was given,
                            // like deleted rows below.
                            if (_noRevision > -1)
                            {
                                revisionMax = _noRevision;
                            }
                            else
                            {
                                // With no supplied revision, the target is the NES_NB_REV of the
                                // nesting that owns the row's bar. The bar is loaded by BAR_ID,
                                // its NES_ID loads the nesting, and the first row of each result
                                // is used.
                                revisionMax = NormeLin.Plm.Nesting.Nesting_Factory
                                    .GetById(NormeLin.Plm.NestBar.NestBar_Factory
                                    .GetById(this[i].BAR_ID.ToInt32(), false).GetFirst().NES_ID.ToInt32()).GetFirst().NES_NB_REV.ToInt32();
                            }

                            // Example: ITM_REV 2 with a target of 5 adds a history row with
                            // ITM_REV_DEB 2 and ITM_REV_FIN 4, then sets the row to revision 5. A
                            // row already at 5 or above gets nothing.
                            if (this[i].ITM_REV.ToInt32() < revisionMax)
                            {
                                if (this.nestItemRevTable == null)
                                {
                                    this.nestItemRevTable = NestItem_Rev_Factory.GetNestitemRevEmpty();
                                    if (Database != null)
                                    {
                                        Database.Add(this.nestItemRevTable);
                                    }
                                }

                                // The history row is built from the current row's data, and then
                                // its revision range is overwritten.
                                var dr = new NestItem_Rev_Row(this.nestItemRevTable.GetTable(),this[i].DataRow);
                                dr.ITM_REV_DEB = this[i].ITM_REV;
                                dr.ITM_REV_FIN = revisionMax - 1;
                                this.nestItemRevTable.NewRow(dr);
                                this[i].ITM_REV = revisionMax;
                            }
                        }
                    }
                }

                // Deleted rows are read through DataRowVersion.Original because a deleted DataRow
                // has no current version to read.
                var tabSupprimables = base.SelectDataRows(String.Empty, String.Empty,DataViewRowState.Deleted);
                DataRow dr2;
                for (var i = 0; i < tabSupprimables.Length; i++)
                {
                    dr2 = tabSupprimables[i];
                    if (_noRevision > -1)
                    {
                        revisionMax = _noRevision;
                    }
                    else
                    {
                        revisionMax = NormeLin.Plm.Nesting.Nesting_Factory
                            .GetById(NormeLin.Plm.NestBar.NestBar_Factory
                            .GetById(dr2[lm.iwe(300954), DataRowVersion.Original].ToInt32(), false).GetFirst().NES_ID.ToInt32()).GetFirst().NES_NB_REV.ToInt32();
                    }
                    // Same range rule as for modified rows, but the deleted row itself is not
                    // renumbered; it is only recorded in the history.
                    if (dr2[lm.iwe(300904), DataRowVersion.Original].ToInt32() < revisionMax)
                    {
                        if (this.nestItemRevTable == null)
                        {
                            this.nestItemRevTable = NestItem_Rev_Factory.GetNestitemRevEmpty();
                            if (Database != null)
                            {
                                Database.Add(this.nestItemRevTable);
                            }
                        }
                        var dr = new NestItem_Rev_Row(this.nestItemRevTable.GetTable(),dr2);
                        dr.ITM_REV_DEB = dr2[lm.iwe(300904), DataRowVersion.Original];
                        dr.ITM_REV_FIN = revisionMax - 1;
                        this.nestItemRevTable.NewRow(dr);
                    }
                }
            }
		}

        protected override bool IsRowReallyUpdate(DataRow row)
        {
            var retour = false;
            // The current value is compared by absolute value with the original, so a change of
            // sign alone, such as 7 to -7, does not count. Any other difference marks the row as
            // updated without asking the base.
            retour = !(Math.Abs(row[lm.iwe(301392)].ToInt32()) == GetColumnValue(row, lm.iwe(301392), DataRowVersion.Original).ToInt32());
            if (!retour)
            {
                retour = base.IsRowReallyUpdate(row);
            }
            return retour;

        }
		#endregion
	}
}
