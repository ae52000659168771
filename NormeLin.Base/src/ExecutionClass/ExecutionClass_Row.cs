/*
 * Wraps one EXECUTION_CLASS record: each property reads and writes the column of the same name
 * through the base Row indexer as an untyped object, and SetDefaultValue fills in the company and
 * order after the base defaults.
 */
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;

namespace NormeLin.Base.ExecutionClass
{
	/// <summary>
	/// Ligne de la table EXECUTION_CLASS
	/// </summary>
	[DebuggerDisplay("EXC_CLS_ID={this.EXC_CLS_ID}, CPY_ID={this.CPY_ID}, EXC_CLS_NAM={this.EXC_CLS_NAM}, EXC_CLS_ORD={this.EXC_CLS_ORD}")]

	public class ExecutionClass_Row : Row
	{
	
		#region	Accès aux données

		public object EXC_CLS_ID
		{
			get { return this["EXC_CLS_ID"]; }
			set { this["EXC_CLS_ID"] = value; }
		}

		public object CPY_ID
		{
			get { return this["CPY_ID"]; }
			set { this["CPY_ID"] = value; }
		}

		public object EXC_CLS_NAM
		{
			get { return this["EXC_CLS_NAM"]; }
			set { this["EXC_CLS_NAM"] = value; }
		}

		public object EXC_CLS_ORD
		{
			get { return this["EXC_CLS_ORD"]; }
			set { this["EXC_CLS_ORD"] = value; }
		}

		#endregion
	
		#region Constructeurs

		public ExecutionClass_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public ExecutionClass_Row(DataTable dt) : base(dt)

		{
		}

		public override void SetDefaultValue() 
		{
			// Base defaults run first, so the current company id and an order of 0 set here
			// overwrite anything the base assigns to those two columns.
			base.SetDefaultValue();
			//Company
			CPY_ID=CurrentCompany.ID;
			//Ordre
			EXC_CLS_ORD=0;	
		}
	
		#endregion
	

	}
}
