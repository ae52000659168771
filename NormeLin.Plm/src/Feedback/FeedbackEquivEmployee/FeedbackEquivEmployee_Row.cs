/*
 * Gives typed names to the FEEDBACK_EQUIV_EMPLOYEE columns of a row loaded by the
 * employee-equivalence factory queries. Each property reads or writes its column by name through
 * the base row indexer and returns an untyped Object, so callers convert the values themselves.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivEmployee
{
	using System;
	using System.Data;

	public class FeedbackEquivEmployee_Row : Row
	{
		/// <summary>
		/// FEE_ID is the column the factory queries make writable and limit to 64 characters before
		/// wrapping the table.
		/// </summary>
		public Object FEE_ID
		{
			get
				{
				return this["FEE_ID"];
				}

			set
				{
				this["FEE_ID"] = value; 
				}
		}


		/// <summary>
		/// The factory queries sort rows by the length of this value, then by the value itself.
		/// </summary>
		public Object FEE_NAM
		{
			get
				{
				return this["FEE_NAM"];
				}

			set
				{
				this["FEE_NAM"] = value; 
				}
		}


		public Object FEE_STA
		{
			get
				{
				return this["FEE_STA"];
				}

			set
				{
				this["FEE_STA"] = value; 
				}
		}


		public Object CPY_ID
		{
			get
				{
				return this["CPY_ID"];
				}

			set
				{
				this["CPY_ID"] = value; 
				}
		}


		public Object EMP_ID
		{
			get
				{
				return this["EMP_ID"];
				}

			set
				{
				this["EMP_ID"] = value; 
				}
		}


		public Object FEE_DATV
		{
			get
				{
				return this["FEE_DATV"];
				}

			set
				{
				this["FEE_DATV"] = value; 
				}
		}


		public Object FEE_LIB
		{
			get
				{
				return this["FEE_LIB"];
				}

			set
				{
				this["FEE_LIB"] = value; 
				}
		}


		public Object FEE_CHOSEN
		{
			get
				{
				return this["FEE_CHOSEN"];
				}

			set
				{
				this["FEE_CHOSEN"] = value; 
				}
		}



		public FeedbackEquivEmployee_Row(DataRow dtRow) : base(dtRow)
		{
		}


		/// <summary>
		///Initialise une FeedbackEquivEmployee_Row relativement à sa table parent
		/// </summary>
		public FeedbackEquivEmployee_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Positionne les valeurs par defaut des champs
		/// </summary>
		public override void SetDefaultValue()
		{
		}
	}
}
