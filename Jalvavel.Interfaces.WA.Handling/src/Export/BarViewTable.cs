/*
 * Wraps an SP_DataTable as a table of BarViewRow objects whose rows can be edited but not added or
 * removed. Build then copies per-row input values onto the rows, matching each row by its PCS_ID.
 */
using System;
using System.Data;
using System.Linq;
using NormeLin;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
	public class BarViewTable : Table<BarViewRow>
	{
		private WSPARAM_Table wsParamTable;

		public WSPARAM_Table WsParamTable
		{
			get
			{
				return this.wsParamTable;
			}
			set
			{
				this.wsParamTable = value;
			}
		}

		public BarViewTable(SP_DataTable dataTable)
			: base(dataTable)
		{
			this.AllowRemove = false;
			this.AllowNew = false;
			this.AllowEdit = true;
		}

		public static BarViewTable Build(DataTable dt, InputValuesList inputValues)
		{
			if (dt is SP_DataTable dataTable)
			{
				BarViewTable table = new BarViewTable(dataTable);

				if (inputValues != null)
				{
					foreach (BarViewRow row in table)
					{
						if (inputValues.Contains(row.PCS_ID.ToInt32()))
						{
							// A length of zero or less keeps the row's own NST_LEN and leaves
							// InputValues unset; for example, an entry with Length 0 changes
							// neither.
							if (inputValues[row.PCS_ID.ToInt32()].Length > 0d)
							{
								row.InputValues = inputValues[row.PCS_ID.ToInt32()];

								row.NST_LEN = inputValues[row.PCS_ID.ToInt32()].Length;
							}

							// The heat number is applied even when the length above was skipped.
							if (inputValues[row.PCS_ID.ToInt32()].HeatNumber != row.NST_CST.ToString())
							{
								row.NST_CST = inputValues[row.PCS_ID.ToInt32()].HeatNumber;
							}
						}
					}
				}

				return table;
			}

			throw new ArgumentException("dt must be of type NormeLin.SP_DataTable.");
		}
	}
}
