/*
 * Wraps one row of the PROCESSING_MONITOR_MAN_BAR table, whose columns the matching table class
 * declares, and manages its PMB_VAL validation flag. Each property reads or writes its column by
 * name through the base row indexer as an untyped Object. SetDefaultValue seeds new rows.
 * Validate, Invalidate and IsValidated are the row-level steps that the table's ValidateAll,
 * InvalidateAll and InvertValidation loop over.
 */
namespace NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using ValvoNia.Base.Extensions;

	/// <summary>
	/// Shows the key value in the debugger so rows can be told apart in watch windows.
	/// </summary>
	[DebuggerDisplay("PMB_ID={this.PMB_ID}")]
	public class Processing_Monitor_Man_Bar_Row : Row
	{
		/// <summary>
		/// PMB_ID is the table's identifier field and its only primary-key column.
		/// </summary>
		public Object PMB_ID
		{
			get
				{
				return this["PMB_ID"];
				}

			set
				{
				this["PMB_ID"] = value; 
				}
		}


		public Object PMB_TRA
		{
			get
				{
				return this["PMB_TRA"];
				}

			set
				{
				this["PMB_TRA"] = value; 
				}
		}


		public Object PRF_ID
		{
			get
				{
				return this["PRF_ID"];
				}

			set
				{
				this["PRF_ID"] = value; 
				}
		}


		public Object MAT_ID
		{
			get
				{
				return this["MAT_ID"];
				}

			set
				{
				this["MAT_ID"] = value; 
				}
		}


		public Object TRT_ID
		{
			get
				{
				return this["TRT_ID"];
				}

			set
				{
				this["TRT_ID"] = value; 
				}
		}


		public Object PMB_LEN
		{
			get
				{
				return this["PMB_LEN"];
				}

			set
				{
				this["PMB_LEN"] = value; 
				}
		}


		public Object PMB_WDT
		{
			get
				{
				return this["PMB_WDT"];
				}

			set
				{
				this["PMB_WDT"] = value; 
				}
		}


		public Object PMB_CHU_LEN
		{
			get
				{
				return this["PMB_CHU_LEN"];
				}

			set
				{
				this["PMB_CHU_LEN"] = value; 
				}
		}


		public Object PMB_CHU_WDT
		{
			get
				{
				return this["PMB_CHU_WDT"];
				}

			set
				{
				this["PMB_CHU_WDT"] = value; 
				}
		}


		public Object PMB_DUR
		{
			get
				{
				return this["PMB_DUR"];
				}

			set
				{
				this["PMB_DUR"] = value; 
				}
		}


		public Object STR_ID
		{
			get
				{
				return this["STR_ID"];
				}

			set
				{
				this["STR_ID"] = value; 
				}
		}


		public Object LOC_ID
		{
			get
				{
				return this["LOC_ID"];
				}

			set
				{
				this["LOC_ID"] = value; 
				}
		}


		public Object STR_ID_CHU
		{
			get
				{
				return this["STR_ID_CHU"];
				}

			set
				{
				this["STR_ID_CHU"] = value; 
				}
		}


		public Object LOC_ID_CHU
		{
			get
				{
				return this["LOC_ID_CHU"];
				}

			set
				{
				this["LOC_ID_CHU"] = value; 
				}
		}


		public Object PMB_STR
		{
			get
				{
				return this["PMB_STR"];
				}

			set
				{
				this["PMB_STR"] = value; 
				}
		}


		public Object PMB_LOC
		{
			get
				{
				return this["PMB_LOC"];
				}

			set
				{
				this["PMB_LOC"] = value; 
				}
		}


		public Object PMB_STR_CHU
		{
			get
				{
				return this["PMB_STR_CHU"];
				}

			set
				{
				this["PMB_STR_CHU"] = value; 
				}
		}


		public Object PMB_LOC_CHU
		{
			get
				{
				return this["PMB_LOC_CHU"];
				}

			set
				{
				this["PMB_LOC_CHU"] = value; 
				}
		}


		/// <summary>
		/// Integer flag read by IsValidated and set to 1 or 0 by SetDefaultValue, Validate and
		/// Invalidate.
		/// </summary>
		public Object PMB_VAL
		{
			get
				{
				return this["PMB_VAL"];
				}

			set
				{
				this["PMB_VAL"] = value; 
				}
		}


		public Object PRF_NAM
		{
			get
				{
				return this["PRF_NAM"];
				}

			set
				{
				this["PRF_NAM"] = value; 
				}
		}


		public Object MAT_NAM
		{
			get
				{
				return this["MAT_NAM"];
				}

			set
				{
				this["MAT_NAM"] = value; 
				}
		}


		public Object TRT_NAM
		{
			get
				{
				return this["TRT_NAM"];
				}

			set
				{
				this["TRT_NAM"] = value; 
				}
		}
						


		public Processing_Monitor_Man_Bar_Row(DataRow dtRow) : base(dtRow)
		{
		}


		/// <summary>
		///Initialise une Processing_Monitor_Man_Bar_Row relativement à sa table parent
		/// </summary>
		public Processing_Monitor_Man_Bar_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Positionne les valeurs par defaut des champs
		/// </summary>
		public override void SetDefaultValue()
		{
			// New rows start validated, so InvertValidation would turn them invalid.
			this.PMB_VAL = 1 ;
			// Zero duration matches the int type the table declares for PMB_DUR.
			this.PMB_DUR = 0 ;
		}

		#region Gestion particulieres des colonnes
		/// <summary>
        /// Retourne si l'article courant est validé dans le cas pas de validation
		/// </summary>
		/// <returns>TRUE si l'article est validé</returns>
		public bool IsValidated()
		{
			// Only a value equal to exactly 1 counts as validated. With PMB_VAL = 2 this returns
			// false, so InvertValidation calls Validate and the row ends at 1 rather than 0.
			return PMB_VAL.ToInt32(0) == 1;
		}

		/// <summary>
        /// Marque l'article courant comme validé
		/// </summary>
		public void Validate()
		{
			// Writes exactly 1, the one value IsValidated accepts.
			PMB_VAL = 1;
		}

		/// <summary>
        /// Invalide l'article courant
		/// </summary>
		public void Invalidate()
		{
			// Writes 0, which IsValidated reads as not validated.
			PMB_VAL = 0;
		}

		/// <summary>
		/// Détermine si l'objet courant peut être supprimé
		/// </summary>
		/// <returns>TRUE si l'objet peut être supprimé</returns>
		public bool CanDeleteObject()
		{
			// Always true, so no column value prevents deleting a row.
			return true;
		}
		
		#endregion
	}
}
