using System;
using System.Data;
using NormeLin.Plm.NestDorrevikRab_Rev;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.NestDorrevikRab
{
	/// <summary>
	/// Rows of the NESTSTKRAB table, keyed on RAB_ORD, NST_ID, RAB_ID and RAB_ORIG; saving goes
	/// through the factory's shared adapter.
	/// </summary>
	public class NestDorrevikRab_Table : Table<NestDorrevikRab_Row>
	{
        private NestDorrevikRab_Rev_Table mRevTable;

        /// <summary>
        /// Permet de spécifier un n° de révision à utiliser lors des mises à jour
        /// 
        /// Cette propriété a le même rôle/fonction que <code>NewNestBar.Revision</code>
        /// si contrairement à <code>NewNestBar.Revision</code> vous vous passez de
        /// calculer le n°révision à utiliser, l'enregistrement du tableau calculera pour vous
        /// le valeur à utiliser.Vous devez passez -1 si vous souhaitez que le tableau
        /// calcule lui-même le n° de révision
        /// </summary>
        public int NoRevision 
        { 
            get { return mNoRevision; } 
            set { mNoRevision = value; } 
        }

        /// <summary>
        /// -1 means no revision number was supplied, so OnBeforeSave reads NES_NB_REV from the
        /// parent nesting for each row; any value above zero is used as is.
        /// </summary>
        private int mNoRevision = -1;

        public NestDorrevikRab_Table(SP_DataTable dt): base (dt)
        {
        }


		public NestDorrevikRab_Table() { }



        protected override void GoFactorySave() 
		{
			NestDorrevikRab_Factory.Save(this);
		}

		protected override void SetDescription()
		{
			base.SetDescription();

			nomTable = "NESTSTKRAB";
			sChampId = "RAB_ID";
			CreateKey("RAB_ORD", "NST_ID", "RAB_ID", "RAB_ORIG");
			CreateColumn();
			CreateStandardColumn("NST_ID", "RAB_ORD", "RAB_ORIG", "RAB_QTE");
		}


        /// <summary>
        /// The setter stores RAB_ORD negated, so this turns every stored order back to positive
        /// before the rows are accepted.
        /// </summary>
        public override void AcceptChanges() {
            // acceptation des changements
            DataRow[] rows = SelectDataRows("");
            for (int c = 0; c < rows.Length; c++)
            {
                DataRow row = rows[c];
                row["RAB_ORD"] = System.Math.Abs(Convert.ToInt32(row["RAB_ORD"])); //on s;assure que RAB_ORD est positif
            }
            base.AcceptChanges();        
        }

        /// <summary>
        /// Runs only when revision management is on, and must run before saving because it reads
        /// the Original values of deleted rows.
        /// </summary>
        protected override void OnBeforeSave()
        {
            base.OnBeforeSave();
            if (!Param.MefGestionRevision)
                return;


            // On gère les numéros de révisions avant la sauvegarde
            int colLastRev = -1;

            for (int c = 0; c < Count; c++)
            {
                if (this[c].State == DataRowState.Modified)
                {
                    // Rows that are only marked Modified but have no real change get no history
                    // row and keep their revision.
                    if (IsRowReallyUpdate(this[c].DataRow))
                    {
                        //On vérifie que c'est utile de mettre a jour les revisions par rapport
                        //au numéro de révision qui se trouve dans la NestingTable

                        if (mNoRevision > 0)
                            colLastRev = mNoRevision;
                        else
                            colLastRev = Nesting.Nesting_Factory.GetById(Neststk.Neststk_Factory.GetById(this[c].NST_ID.ToInt32(0)).GetFirst().NES_ID.ToInt32(0)).GetFirst().NES_NB_REV.ToInt32(0);

                        //Si la revision de NestDorrevikRab est inférieur a celle de Nesting(parent)
                        //On doit creer de nouvelle revision dans NestDorrevikRabRev
                        if (this[c].RAB_REV.ToInt32(0) < colLastRev)
                        {
                            // The history table is created once, on first need, and joined to the
                            // same Database so it is saved with this one.
                            if (this.mRevTable == null)
                            {
                                mRevTable = NestDorrevikRab_Rev_Factory.GetNestDorrevikRabRevEmpty();

                                if (this.Database != null)
                                    this.Database.Add(mRevTable);
                            }

                            NestDorrevikRab_Rev_Row dtRow = new NestDorrevikRab_Rev_Row(this.mRevTable.GetTable(), this[c].DataRow);
                            dtRow.RAB_REV_DEB = this[c].RAB_REV;
                            // Example: a row at revision 2 with the parent at 5 gets a history row
                            // covering 2 to 4, then moves to 5.
                            dtRow.RAB_REV_FIN = colLastRev - 1;
                            this.mRevTable.NewRow(dtRow);

                            this[c].RAB_REV = colLastRev;
                        }
                    }
                }
            }

            // Sérialisation des suppression
            DataRow[] rows = SelectDataRows("", "", DataViewRowState.Deleted);
            for (int c = 0; c < rows.Length; c++)
            {
                DataRow row = rows[c];
                if (mNoRevision > 0)
                    colLastRev = mNoRevision;
                else
                    colLastRev = Nesting.Nesting_Factory.GetById(Neststk.Neststk_Factory.GetById(row["NST_ID", DataRowVersion.Original].ToInt32(0)).GetFirst().NES_ID.ToInt32(0)).GetFirst().NES_NB_REV.ToInt32(0);

                if (row["RAB_REV", DataRowVersion.Original].ToInt32(0) < colLastRev)
                {
                    if (this.mRevTable == null)
                    {
                        mRevTable = NestDorrevikRab_Rev_Factory.GetNestDorrevikRabRevEmpty();

                        if (this.Database != null)
                            this.Database.Add(mRevTable);
                    }

                    NestDorrevikRab_Rev_Row dtRow = new NestDorrevikRab_Rev_Row(this.mRevTable.GetTable(), row);
                    dtRow.RAB_REV_DEB = row["RAB_REV", DataRowVersion.Original].ToInt32(0);
                    dtRow.RAB_REV_FIN = colLastRev - 1;
                    this.mRevTable.NewRow(dtRow);
                }
            }

        }


        /// <summary>
        /// Compares the absolute current order with the original one, so a sign flip made by the
        /// setter alone does not count as an update.
        /// </summary>
        protected override bool IsRowReallyUpdate(DataRow row)
        {
            bool b = false;
            b = System.Math.Abs(row["RAB_ORD"].ToInt32(0)) != GetColumnValue(row, "RAB_ORD", DataRowVersion.Original).ToInt32(0);
            if (!b)
                b = base.IsRowReallyUpdate(row);
            return b;
        }

    }
}
