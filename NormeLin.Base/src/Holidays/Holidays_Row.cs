/*
 * Holds one holiday record as a typed wrapper over a data row, and keeps its date columns
 * consistent with the holiday type. HLD_TYP decides which of year, month, day and offset apply:
 * changing it clears the columns that no longer fit, and the read-only and mandatory checks follow
 * the same type. Preview turns the stored parts into one date string, taking the year from the
 * owning Holidays_Table's PreviewYear where the type needs it. HLD_START and HLD_END read and
 * write the same year, month and day columns, and HLD_END adds HLD_DAY_DURATION to them.
 */
using ValvoNia.Base;
using ValvoNia.Base.Calendar;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.ComponentModel;
using System.Data;

namespace NormeLin.Base.Holidays
{
	public class Holidays_Row : Row, IDataErrorInfo, IMandatoryPropertyObject, IReadOnlyPropertyObject
	{
		public object HLD_ID
		{
			get => this["HLD_ID"];
			set => this["HLD_ID"] = value;
		}

		public object CPY_ID
		{
			get => this["CPY_ID"];
			set => this["CPY_ID"] = value;
		}

		/// <summary>
		/// The value is stored as its string form, and only when that string differs from the
		/// current one.
		/// </summary>
		public object HLD_NAM
		{
			get => this["HLD_NAM"];
			set
			{
				if (this["HLD_NAM"].ToString() != value.ToString())
				{
					this["HLD_NAM"] = value.ToString();
				}
			}
		}

		public object HLD_NAT
		{
			get => this["HLD_NAT"];
			set => this["HLD_NAT"] = value;
		}

		public object HLD_TYP
		{
			get => this["HLD_TYP"];
			// Changes are detected on the integer form, so assigning the same type again clears
			// nothing and raises no notifications.
			set
			{
				var type = -1;
				if (this["HLD_TYP"].ToInt32() != value.ToInt32())
				{
					type = value.ToInt32();
					this["HLD_TYP"] = value;
					// Type 0 drops year and offset, type 1 drops year, day and month, and type 2
					// drops offset and takes its year from the table's PreviewYear.
					if (type == 0 || type == 1)
					{
						HLD_YEAR = DBNull.Value;
					}
					if (type == 1)
					{
						HLD_DAY = DBNull.Value;
						HLD_MON = DBNull.Value;
					}
					if (type == 0 || type == 2)
					{
						HLD_OFS = DBNull.Value;
					}
					if (type == 2)
					{
						HLD_YEAR = (Table as Holidays_Table).PreviewYear;
					}
					NotifyDataColumnChanged("HLD_TYP", Preview);
					NotifyPropertyChanged("Preview");
					NotifyPropertyChanged("HLD_TYP");
					NotifyPropertyChanged("HLD_YEAR");
					NotifyPropertyChanged("HLD_OFS");
				}
			}
		}

		public object HLD_MON
		{
			get => this["HLD_MON"];
			set
			{
				if (this["HLD_MON"].ToInt32() != value.ToInt32())
				{
					// Before the month is stored, a day that is too large is lowered through the
					// HLD_DAY setter; for example, day 31 with month 1 changed to 4 gives day 30.
					var type = value.ToInt32();
					switch (type)
					{
						case 2:
							if (this["HLD_DAY"].ToInt32() > 28)
							{
								HLD_DAY = 28;
							}
							break;

						case 4:
						case 6:
						case 9:
						case 11:
							if (this["HLD_DAY"].ToInt32() > 30)
							{
								HLD_DAY = 30;
							}
							break;
					}

					this["HLD_MON"] = value;
					NotifyDataColumnChanged("HLD_MON", Preview);
				}
			}
		}

		public object HLD_DAY
		{
			get => this["HLD_DAY"];
			set
			{
				if (this["HLD_DAY"].ToInt32() != value.ToInt32())
				{
					// The clamp uses the month already stored, so setting 31 while the month is 6
					// stores 30 and setting 30 while it is 2 stores 28.
					var type = this["HLD_MON"].ToInt32();

					switch (type)
					{
						case 2: if (value.ToInt32() > 28) { value = 28; } break;
						case 4:
						case 6:
						case 9:
						case 11: if (value.ToInt32() > 30) { value = 30; } break;
					}

					this["HLD_DAY"] = value;
					NotifyDataColumnChanged("HLD_DAY", Preview);
				}
			}
		}

		public object HLD_YEAR
		{
			get => this["HLD_YEAR"];
			set
			{
				if (this["HLD_YEAR"].ToInt32() != value.ToInt32())
				{
					this["HLD_YEAR"] = value;
					NotifyDataColumnChanged("HLD_YEAR", Preview);
				}
			}
		}

		public object HLD_OFS
		{
			get => this["HLD_OFS"];
			set
			{
				if (this["HLD_OFS"].ToInt32() != value.ToInt32())
				{
					this["HLD_OFS"] = value;
					NotifyDataColumnChanged("HLD_OFS", Preview);
				}
			}
		}

		public object Preview
		{
			// Returns the date as DateTime.ToString text, or DBNull when the needed parts are
			// missing, the type is unknown, or a table year of 1980 or less is in play.
			get
			{
				DateTime newDate;
				var type = this["HLD_TYP"].ToInt32();
				switch (type)
				{
					case 0:
						if (this["HLD_MON"] != DBNull.Value && this["HLD_DAY"] != DBNull.Value)
						{
							// Types 0 and 1 need the table's PreviewYear because the row itself
							// stores no year for them.
							if ((Table is Holidays_Table) && (Table as Holidays_Table).PreviewYear > 1980)
							{
								newDate = new DateTime((Table as Holidays_Table).PreviewYear, this["HLD_MON"].ToInt32(), this["HLD_DAY"].ToInt32());
								return newDate.ToString();
							}
						}
						break;

					case 1:
						if (this["HLD_OFS"] != DBNull.Value)
						{
							if ((Table is Holidays_Table) && (Table as Holidays_Table).PreviewYear > 1980)
							{
								// Type 1 gets its date from the Easter calculation for PreviewYear
								// shifted by HLD_OFS days.
								newDate = Easter.EasterRelativeHoliday((Table as Holidays_Table).PreviewYear, this["HLD_OFS"].ToInt32());
								return newDate.ToString();
							}
						}
						break;

					case 2:
						if (this["HLD_MON"] != DBNull.Value)
						{
							if (this["HLD_DAY"] != DBNull.Value)
							{
								if (this["HLD_YEAR"] != DBNull.Value)
								{
									newDate = new DateTime(this["HLD_YEAR"].ToInt32(), this["HLD_MON"].ToInt32(), this["HLD_DAY"].ToInt32());
									return newDate.ToString();
								}
							}
						}
						break;
				}
				return DBNull.Value;
			}

			set
			{
				// The new value is compared as text with the current Preview, so assigning the
				// text it already shows does nothing.
				if (value.ToString() != Preview.ToString())
				{
					// Null, DBNull or an empty string clears year, month and day; anything else
					// goes through Convert.ToDateTime and is split into its three parts.
					var empty = value.IsNullOrDbNull() || value.ToString().Length == 0;
					var newDate = empty ? DateTime.MinValue : Convert.ToDateTime(value);
					// The columns are written directly, so the clamping and notifications of the
					// HLD_YEAR, HLD_MON and HLD_DAY setters do not run here.
					this["HLD_YEAR"] = empty ? (object)DBNull.Value : newDate.Year;
					this["HLD_MON"] = empty ? (object)DBNull.Value : newDate.Month;
					this["HLD_DAY"] = empty ? (object)DBNull.Value : newDate.Day;
					NotifyPropertyChanged("HLD_MON");
					NotifyPropertyChanged("HLD_DAY");
					NotifyPropertyChanged("HLD_YEAR");
				}
			}
		}

		public DateTime? HLD_START
		{
			get
			{
				// Yields a date only when year, month and day are all filled; otherwise null.
				if (this["HLD_YEAR"].IsNullOrDbNull() == false && this["HLD_MON"].IsNullOrDbNull() == false && this["HLD_DAY"].IsNullOrDbNull() == false)
				{
					return new DateTime(this["HLD_YEAR"].ToInt32(), this["HLD_MON"].ToInt32(), this["HLD_DAY"].ToInt32());
				}
				return null;
			}

			set
			{
				if (value == null)
				{
					this["HLD_YEAR"] = DBNull.Value;
					this["HLD_MON"] = DBNull.Value;
					this["HLD_DAY"] = DBNull.Value;
				}
				else
				{
					// dif is the number of days between the new date and the current start, or 0
					// when there is no current start.
					var dif = 0;
					var start = HLD_START;
					if (start != null)
					{
						TimeSpan? ndif = value.Value.Date - start.Value.Date;
						if (ndif != null)
						{
							dif = ndif.Value.Days;
						}
					}
					// A date whose year differs from the owning table's PreviewYear is ignored and
					// leaves the row unchanged.
					if ((Table as Holidays_Table) != null && (Table as Holidays_Table).PreviewYear != value.Value.Date.Year)
					{
						return;
					}
					this["HLD_YEAR"] = value.Value.Date.Year;
					this["HLD_MON"] = value.Value.Date.Month;
					this["HLD_DAY"] = value.Value.Date.Day;
					// The offset moves the other way by the same amount: a start moved from 10
					// April to 12 April gives dif 2, so an offset of 5 becomes 3.
					this["HLD_OFS"] = this["HLD_OFS"].ToInt32() - dif;
				}
			}
		}

		public DateTime? HLD_END
		{
			get
			{
				if (this["HLD_YEAR"].IsNullOrDbNull() == false && this["HLD_MON"].IsNullOrDbNull() == false && this["HLD_DAY"].IsNullOrDbNull() == false)
				{
					var nd = new DateTime(this["HLD_YEAR"].ToInt32(), this["HLD_MON"].ToInt32(), this["HLD_DAY"].ToInt32());
					// For example, a start of 1 May with a duration of 2 ends on 3 May.
					return nd.AddDays(this["HLD_DAY_DURATION"].ToInt32());
				}
				return null;
			}

			set
			{
				// A date earlier than the start leaves the duration unchanged, while a null date
				// or an incomplete start clears it.
				if (value != null && this["HLD_YEAR"].IsNullOrDbNull() == false && this["HLD_MON"].IsNullOrDbNull() == false && this["HLD_DAY"].IsNullOrDbNull() == false)
				{
					var nd = value.Value;
					var nds = HLD_START;
					if (nds != null && nd >= nds)
					{
						nd = value.Value;
						var f = nd.Date;
						nds = HLD_START;
						nd = nds.Value;
						TimeSpan? ndt = f - nd.Date;
						if (ndt != null)
						{
							// The duration is the whole number of days from the start to the new
							// end, counted on dates only.
							this["HLD_DAY_DURATION"] = ndt.Value.Days;
						}
						else
						{
							this["HLD_DAY_DURATION"] = null;
						}
					}
				}
				else
				{
					this["HLD_DAY_DURATION"] = DBNull.Value;
				}
			}
		}

		public Holidays_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public Holidays_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// The row starts as type 0, so year and offset are read-only and month and day carry the
		/// date.
		/// </summary>
		public override void SetDefaultValue()
		{
			this["HLD_ID"] = -1;
			this["HLD_NAT"] = 1;
			this["HLD_TYP"] = 0;
			this["HLD_NAM"] = "";
		}

		bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
		{
			// The set of read-only columns depends only on the current type; any other type makes
			// every column editable.
			switch (this["HLD_TYP"].ToInt32())
			{
				case 0:
					if (propertyName == "HLD_YEAR" || propertyName == "HLD_OFS" || propertyName == "HLD_OFFSET")
					{
						return true;
					}
					break;

				case 1:
					if (propertyName == "HLD_YEAR" || propertyName == "HLD_MON" || propertyName == "HLD_DAY" || propertyName == "HLD_OFFSET")
					{
						return true;
					}
					break;

				case 2:
					if (propertyName == "HLD_OFS" || propertyName == "HLD_YEAR")
					{
						return true;
					}
					break;
			}
			return false;
		}

		bool IReadOnlyPropertyObject.CanDeleteObject() => true;

		bool IMandatoryPropertyObject.IsMandatoryField(string propertyName) => IsMandatoryField(propertyName);

		string IDataErrorInfo.Error
		{
			get
			{
				// Deleted, detached and unchanged rows report no error, so only added or modified
				// rows are validated.
				if ((State & (DataRowState.Deleted | DataRowState.Detached | DataRowState.Unchanged)) > 0)
				{
					return null;
				}
				string er = "";
				string[] mandatory = { "HLD_NAT", "HLD_NAM", "HLD_TYP", "HLD_YEAR", "HLD_MON", "HLD_DAY", "HLD_OFS" };
				// The columns are checked in this order, and the first non-empty message is
				// returned.
				for (int i = 0; i < mandatory.Length; i++)
				{
					string property = mandatory[i];
					er = ((IDataErrorInfo)this)[property];
					if (er != null && er.Length > 0)
					{
						return er;
					}
				}
				return null;
			}
		}

		string IDataErrorInfo.this[string columnName]
		{
			get
			{
				if ((State & (DataRowState.Deleted | DataRowState.Detached | DataRowState.Unchanged)) > 0)
				{
					return null;
				}

				// Only mandatory columns are checked; others never produce a message.
				if (IsMandatoryField(columnName))
				{
					if (columnName == "HLD_NAT")
					{
						if (this["HLD_NAT"].ToString().Length <= 0)
						{
							return Traduction.TradWord("Traduction non renseignée");
						}
						return null;
					}

					// Any other mandatory column except month and year only has to be non-null.
					if (columnName != "HLD_MON" && columnName != "HLD_YEAR")
					{
						if (this[columnName].IsNullOrDbNull())
						{
							return Traduction.TradWord("Traduction non renseignée");
						}
						return null;
					}

					if (columnName == "HLD_YEAR")
					{
						// The year counts as present only when year and month are both
						// filled in.
						if (this["HLD_YEAR"].IsNullOrDbNull() == false && this["HLD_MON"].IsNullOrDbNull() == false)
						{
							return null;
						}
						return Traduction.TradWord("Traduction non renseignée");
					}

					if (columnName == "HLD_MON")
					{
						// The month counts as present only when the day is filled in as well.
						if (this["HLD_MON"].IsNullOrDbNull() == false)
						{
							if (this["HLD_DAY"].IsNullOrDbNull() == false)
							{
								return null;
							}
						}
						return Traduction.TradWord("Traduction non renseignée");
					}
				}
				return null;
			}
		}

		private bool IsMandatoryField(string columnName)
		{
			// The name is mandatory in every case, before the nature or type is looked at.
			if (columnName == "HLD_NAM")
			{
				return true;
			}
			// When HLD_NAT equals the EasterRelativeRecurring value, only the name and the offset are mandatory,
			// whatever the type.
			if (this["HLD_NAT"].ToInt32() == (int)BankHolidayType.EasterRelativeRecurring)
			{
				if (columnName == "HLD_OFS" || columnName == "HLD_OFFSET")
				{
					return true;
				}
				return false;
			}
			// The type is read as a BankHolidayType; a type that matches none of these cases makes
			// no further column mandatory.
			switch ((BankHolidayType)this["HLD_TYP"].ToInt32())
			{
				case BankHolidayType.CalendarRecurring:
					if (columnName == "HLD_MON" || columnName == "HLD_DAY")
					{
						return true;
					}
					return false;

				case BankHolidayType.CalendarUnique:
					if (columnName == "HLD_YEAR")
					{
						return true;
					}
					return false;

				case BankHolidayType.EasterRelativeRecurring:
					if (columnName == "HLD_MON" || columnName == "HLD_DAY" || columnName == "HLD_OFS")
					{
						return true;
					}
					return false;
			}
			return false;
		}
	}
	// END CLASS HOLIDAYTABLE ROW
}
