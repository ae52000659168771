using System.Data.Odbc;
using ValvoNia.Base;
using Jalvavel.Interfaces.Velrevia.Base;
using Jalvavel.Processes.Base;

namespace Jalvavel.Interfaces.Velrevia.Data
{
	/// <summary>
	/// Typed table of feedback rows that declares its column layout, saves through
	/// VelreviaPlateFeedback_Factory and adjusts the insert commands built by the base table.
	/// </summary>
	public class VelreviaPlateFeedback_Table : NormeLin.Table<VelreviaPlateFeedback_Row>
	{
		#region Constructors'n'Destructors

		public VelreviaPlateFeedback_Table(NormeLin.SP_DataTable dt, string tableName) : base(dt)
		{
			// nomTable takes the caller's name, whatever table the rows were read from.
			nomTable = tableName;
		}
		public VelreviaPlateFeedback_Table() : base() { }

		#endregion
		#region Methods

		protected override void SetDescription()
		{
			// Declares 27 columns, with indexes 0 to 26 marked inline; the names come from
			// Traduction.bg lookups, and the key and standard columns are added after them.
			CreateColumn(
				/*0*/Traduction.bg(18551),
				/*1*/Traduction.bg(18452),
				/*2*/Traduction.bg(18450),
				/*3*/Traduction.bg(18472),
				/*4*/Traduction.bg(18465),
				/*5*/Traduction.bg(18494),
				/*6*/Traduction.bg(18487),
				/*7*/Traduction.bg(20428),
				/*8*/Traduction.bg(20105),
				/*9*/Traduction.bg(20102),
				/*10*/Traduction.bg(20127),
				/*11*/Traduction.bg(20116),
				/*12*/Traduction.bg(20114),
				/*13*/Traduction.bg(20139),
				/*14*/Traduction.bg(20128),
				/*15*/Traduction.bg(20153),
				/*16*/Traduction.bg(20150),
				/*17*/Traduction.bg(20041),
				/*18*/Traduction.bg(20038),
				/*19*/Traduction.bg(20063),
				/*20*/Traduction.bg(20075),
				/*21*/Traduction.bg(20064),
				/*22*/Traduction.bg(20089),
				/*23*/Traduction.bg(20081),
				/*24*/Traduction.bg(19982),
				/*25*/Traduction.bg(19975),
				/*26*/Traduction.bg(19996));
			CreateKey();
			CreateStandardColumn();
		}

		/// <summary>
		/// Saving goes through the factory's shared adapter, so this table should come from GetAll
		/// or GetEmptyTable on that factory.
		/// </summary>
		protected override void GoFactorySave()
		{
			VelreviaPlateFeedback_Factory.Save(this);
		}

		protected override System.Data.Common.DbCommand BuildInsertCommand(NormeLin.SP_DataRow row)
		{
			// The base class builds the insert command, and its parameters are then swapped the
			// same way as in VelreviaConnection.GetReader; the cast requires an OdbcCommand.
			var cmd = base.BuildInsertCommand(row);
			((OdbcCommand)cmd).SwapParams();
			return cmd;
		}

		#endregion
	}
}
