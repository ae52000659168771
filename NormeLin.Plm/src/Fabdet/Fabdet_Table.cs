/*
 * Typed table over Fabdet_Row rows that finds rows by building filter strings from key values,
 * describes its columns and key in SetDescription, passes saving to Fabdet_Factory and can swap
 * the SQL text of delete commands. FindByDwgAssPceJob returns at most one row and GetForNestdet
 * returns every match. The SetLmfModOnDeleting flag changes how BuildDeleteCommand builds row
 * deletions. EditableFields holds whatever array SetEditableFields last received.
 */
using System.Data;
using System.Data.Common;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Fab_Error;

namespace NormeLin.Plm.Fabdet
{
	/// <summary>
	/// Classe table : FABDET_Table
	/// </summary>
	public class Fabdet_Table : Table<Fabdet_Row>
	{
		private NormeLin.Plm.Fab_Error.Fab_Error_Table m_fabErrorTable;
		private bool m_setLmfModOnDeleting;
		/// <summary>
		/// Stays null until SetEditableFields is called, so readers of EditableFields must handle
		/// null.
		/// </summary>
		private string[] m_editableFields = null;

		public string[] EditableFields
		{
			get { return m_editableFields; }
		}

		internal bool SetLmfModOnDeleting
		{
			get { return m_setLmfModOnDeleting; }
			set { m_setLmfModOnDeleting = value; }
		}

		public NormeLin.Plm.Fab_Error.Fab_Error_Table FabErrorTable
		{
			get { return m_fabErrorTable; }
			set { m_fabErrorTable = value; }
		}

		/// <summary>
		/// Constructeur à partir d'une SP_DataTable
		/// </summary>
		/// <param name="dt">SP_DataTable : FABDET_Table</param>
		public Fabdet_Table(SP_DataTable dt)
			: base(dt) { }
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public Fabdet_Table()
			: base()
		{ }




		/// <summary>
		/// Renvoie la ligne fabdet correspondant aux clés fournies
		/// </summary>
		public Fabdet_Row FindByDwgAssPceJob(int dwgId, int assId, int pceId, object lanId, object keydiId,
				object keyriId, object preassiId)
		{
			// Null or DBNull optional keys become -1, so a missing lanId still appears in the
			// filter as -1, while the other three keys are then skipped by the positive-value
			// tests below.
			if (lanId.NullOrDbNull()) lanId = -1;
			if (keydiId.NullOrDbNull()) keydiId = -1;
			if (keyriId.NullOrDbNull()) keyriId = -1;
			if (preassiId.NullOrDbNull()) preassiId = -1;

			string filter = global::lm.iwe(316054) + dwgId.ToString()
				+ global::lm.iwe(316026) + assId.ToString()
				+ global::lm.iwe(315977) + pceId.ToString()
				+ global::lm.iwe(316751) + lanId;

			// Only positive ids narrow the filter; for example a null keydiId becomes -1, ToInt32
			// gives -1, and no clause is added, just as for 0.
			if (keydiId.ToInt32(0) > 0)
				filter += global::lm.iwe(317196) + keydiId;

			if (keyriId.ToInt32(0) > 0)
				filter += global::lm.iwe(317213) + keyriId;

			if (preassiId.ToInt32(0) > 0)
				filter += global::lm.iwe(317131) + preassiId;

			// When several rows match, only the first is returned; no match gives null.
			DataRow[] rows = this.SelectDataRows(filter);
			if (rows.Length > 0)
				return rows[0].ToSpRow() as Fabdet_Row;
			else
				return null;
		}



		public Fabdet_Row[] GetForNestdet(Nestdet_Row nestdetRow)
		{
			// PCE_ID is always part of the filter, while ASS_ID and DWG_ID narrow it only when
			// they hold a value.
			string filter = string.Format(global::lm.iwe(319356), nestdetRow.PCE_ID);

			if (!nestdetRow.ASS_ID.IsNullOrDbNull())
				filter += string.Format(global::lm.iwe(319326), nestdetRow.ASS_ID);
			if (!nestdetRow.DWG_ID.IsNullOrDbNull())
				filter += string.Format(global::lm.iwe(319264), nestdetRow.DWG_ID);

			// The JOB_ID clause is added only when Param.bPhase is set, so with it off, rows of
			// every job for the piece are returned.
			if (Param.bPhase)
			{
				if (!nestdetRow.JOB_ID.IsNullOrDbNull())
					filter += string.Format(global::lm.iwe(319282), nestdetRow.JOB_ID);
			}

			return Select(filter);
		}




		// Pour construire la Grid
		protected override void SetDescription()
		{
			this.nomTable = global::lm.iwe(319171);

			sChampId = global::lm.iwe(319186);

			CreateColumn(global::lm.iwe(319012),
											global::lm.iwe(319027),
											global::lm.iwe(318986),
											global::lm.iwe(318977),
											global::lm.iwe(319000),
											global::lm.iwe(319007),
											global::lm.iwe(318998),
											global::lm.iwe(319981),
											global::lm.iwe(319973),
											global::lm.iwe(319997),
											global::lm.iwe(319774),
											global::lm.iwe(319722),
											global::lm.iwe(319718),
											global::lm.iwe(319743),
											global::lm.iwe(319688),
											global::lm.iwe(319681),
											global::lm.iwe(319704),
											global::lm.iwe(319699),
											global::lm.iwe(319662)
									);

			// The key column uses the same name that was assigned to sChampId above.
			CreateKey(global::lm.iwe(319186));

			CreateStandardColumn(global::lm.iwe(319143),
					 global::lm.iwe(319164),
					 global::lm.iwe(319153),
					 global::lm.iwe(319113)
					);

		}


		protected override void GoFactorySave()
		{
			Fabdet_Factory.Save(this);
		}


		protected override DbCommand BuildDeleteCommand(SP_DataRow row)
		{
			// With the flag set, the command from base.BuildDeleteCommand is reused but its
			// CommandText is replaced by these joined lines, one of which has the literal 2
			// appended.
			if (m_setLmfModOnDeleting)
			{
				// lien direct car pas la peine de créer Fabdet_Factory à cause de la liaison circulaire
				string sqlCommand = string.Empty;
				sqlCommand += global::lm.iwe(319606) + Environment.NewLine;
				sqlCommand += global::lm.iwe(319609) + Environment.NewLine;
				sqlCommand += global::lm.iwe(319587) + Environment.NewLine;
				sqlCommand += global::lm.iwe(319644) + 2 + Environment.NewLine;
				sqlCommand += global::lm.iwe(319671) + Environment.NewLine;
				sqlCommand += global::lm.iwe(319580) + Environment.NewLine;

				DbCommand cmd = base.BuildDeleteCommand(row);
				cmd.CommandText = sqlCommand;

				return cmd;
			}
			else return base.BuildDeleteCommand(row);
		}




		/// <summary>
		/// The array is stored as given, not copied; calling with no arguments stores an empty
		/// array rather than null.
		/// </summary>
		public void SetEditableFields(params string[] editableFields)
		{
			m_editableFields = editableFields;
		}







	}
}
