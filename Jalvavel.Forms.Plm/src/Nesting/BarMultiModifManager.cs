/*
 * Gathers the bar settings shared by a list of optimize-cutting rows into one editable set of
 * values and writes edits back to those rows. The constructor seeds the fields, marks mixed ones
 * DBNull and snapshots them. The property setters raise PropertyChanged only on a real change, and
 * Validate copies changed, non-empty values onto eligible rows.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	using ValvoNia.Base.Collections;
	using ValvoNia.Base.Extensions;
	using NormeLin.Plm.OptimizeCuttingView;
	using NormeLin.Plm.Ws;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Runtime.CompilerServices;

	public class BarMultiModifManager : INotifyPropertyChanged
	{
		private readonly SortableBindingList<OptimizeCutting> optimizeCuttingList;

		private readonly FieldBindingList fieldList = new FieldBindingList();

		public event PropertyChangedEventHandler? PropertyChanged;

		/// <summary>
		/// The list must hold at least one row, because the first row seeds every field. Example:
		/// BAR_SC values of 5, 5 and 7 start the field at 5.0, and the third row turns it into
		/// DBNull.
		/// </summary>
		public BarMultiModifManager(SortableBindingList<OptimizeCutting> optimizeCuttingList)
		{
			if (optimizeCuttingList == null)
				throw new ArgumentNullException(global::aps.aicm(343910));

			// There is one binding per FieldName value, and GetFieldValue throws
			// ArgumentOutOfRangeException for any value it has no case for.
			FieldName[] fieldsNames = (FieldName[])Enum.GetValues(typeof(FieldName));

			for (int i = 0; i < fieldsNames.Length; i++)
			{
				this.fieldList.Add(new FieldBinding(fieldsNames[i]));
			}

			this.optimizeCuttingList = optimizeCuttingList;

			foreach (var field in this.fieldList)
			{
				field.Value = GetFieldValue(this.optimizeCuttingList[0], field.Name);
			}

			foreach (OptimizeCutting od in this.optimizeCuttingList)
			{
				foreach (var field in this.fieldList)
				{
					// A field that IsNull already flags skips the comparison, so a mixed field
					// keeps DBNull.
					if (field.IsNull())
						continue;

					var val1 = field.Value;
					var val2 = GetFieldValue(od, field.Name);
					if (object.Equals(val1, val2))
						continue;

					field.Value = DBNull.Value;
				}
			}

			// The snapshot makes ValueChanged false for every field until a setter stores a
			// different value.
			foreach (var field in this.fieldList)
			{
				field.Init();
			}
		}

		public object BarSc
		{
			get
			{
				return this.fieldList[FieldName.BarSc].Value;
			}
			set
			{
				if (this.SetField(FieldName.BarSc, value))
				{
					this.OnPropertyChanged(global::aps.aicm(340101));
				}
			}
		}

		public object BarSp
		{
			get
			{
				return this.fieldList[FieldName.BarSp].Value;
			}
			set
			{
				if (this.SetField(FieldName.BarSp, value))
				{
					this.OnPropertyChanged(global::aps.aicm(340184));
				}
			}
		}

		public object BarSrs
		{
			get
			{
				return this.fieldList[FieldName.BarSrs].Value;
			}
			set
			{
				if (this.SetField(FieldName.BarSrs, value))
				{
					this.OnPropertyChanged(global::aps.aicm(340190));
				}
			}
		}

		public object BarSl
		{
			get
			{
				return this.fieldList[FieldName.BarSl].Value;
			}
			set
			{
				if (this.SetField(FieldName.BarSl, value))
				{
					this.OnPropertyChanged(global::aps.aicm(343845));
				}
			}
		}

		public object BarTec
		{
			get
			{
				return this.fieldList[FieldName.BarTec].Value;
			}
			set
			{
				if (this.SetField(FieldName.BarTec, value))
				{
					this.OnPropertyChanged(global::aps.aicm(343851));
				}
			}
		}

		private void ValidateBarFormat(OptimizeCutting od)
		{
			// This stays 0 when no workstation row is found, and an unrecognised WS_TYP falls back
			// to Unknown.
			ValvoNia.Base.WorkstationType.WsType wsType = 0;

			DataView dv = new DataView(od.OptimizeCuttingViewTable.WsCutParamsetTable.GetTable());
			try
			{
				// After the cut-paramset rows are filtered by this row's WS_ID, dv.Count shows
				// whether that workstation has any entries.
				dv.RowFilter = global::aps.aicm(344055) + od.WS_ID;

				Ws_Row ws = od.OptimizeCuttingViewTable.WsTable.FindPrimaryKey(od.WS_ID);
				if (ws != null)
					wsType = (ValvoNia.Base.WorkstationType.WsType)ws.WS_TYP.ToEnumType(typeof(ValvoNia.Base.WorkstationType.WsType), ValvoNia.Base.WorkstationType.WsType.Unknown);

				foreach (var field in this.fieldList)
				{
					// BarSl is not written to Light workstations, nor to Plate workstations that
					// have paramset rows, and every other field goes through ValidateField.
					if (field.Name == FieldName.BarSl)
					{
						if (wsType == ValvoNia.Base.WorkstationType.WsType.Light)
							continue;

						if (wsType == ValvoNia.Base.WorkstationType.WsType.Plate && dv.Count > 0)
							continue;
					}

					this.ValidateField(od, field.Name);
				}
			}
			finally
			{
				if (dv != null)
					((IDisposable)dv).Dispose();
			}
		}

		/// <summary>
		/// Only values that are non-empty and differ from the snapshot are written, so an untouched
		/// mixed field never overwrites the rows' differing values.
		/// </summary>
		private void ValidateField(OptimizeCutting od, FieldName name)
		{
			if (this.fieldList[name].IsNull())
				return;

			if (!(this.fieldList[name].ValueChanged()))
				return;

			SetFieldValue(od, name, this.fieldList[name].Value);
		}

		/// <summary>
		/// Comparing with object.Equals means that setting BarTec, held as an Int32 of 5, to a
		/// double 5.0 still counts as a change. A false return keeps the setter from raising
		/// PropertyChanged.
		/// </summary>
		private bool SetField(FieldName name, object value)
		{
			if (object.Equals(this.fieldList[name].Value, value))
				return false;

			this.fieldList[name].Value = value;

			return true;
		}

		/// <summary>
		/// Nothing happens unless some field differs from its snapshot. Then each row that is not
		/// cut-to-length and still has nest bars left gets the changed values, and the snapshot is
		/// not reset here.
		/// </summary>
		public void Validate()
		{
			bool isChangedSomething = false;

			using (var enumerator = this.fieldList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (enumerator.Current.ValueChanged())
					{
						isChangedSomething = true;
						break;
					}
				}
			}

			if (isChangedSomething)
			{
				foreach (OptimizeCutting od in this.optimizeCuttingList)
				{
					if (od.IsCutToLength)
						continue;

					if (od.GetNestBarLeftQty() <= 0)
						continue;

					this.ValidateBarFormat(od);
				}
			}
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		private static object? GetFieldValue(OptimizeCutting od, FieldName name)
		{
			switch (name)
			{
				case FieldName.BarSc:
					return od.BAR_SC.ToDouble(0);
				case FieldName.BarSl:
					return od.BAR_SL.ToDouble(0);
				case FieldName.BarSp:
					return od.BAR_SP.ToDouble(0);
				case FieldName.BarSrs:
					return od.BAR_SRS.ToDouble(0);
				case FieldName.BarTec:
					return od.BAR_TEC.ToInt32(0);
				default:
					throw new ArgumentOutOfRangeException(global::aps.aicm(343600));
			}
		}

		private static void SetFieldValue(OptimizeCutting od, FieldName name, object? value)
		{
			if (od == null)
				throw new ArgumentNullException(global::aps.aicm(343552));

			switch (name)
			{
				case FieldName.BarSc:
					od.BAR_SC = value;
					break;
				case FieldName.BarSl:
					od.BAR_SL = value;
					break;
				case FieldName.BarSp:
					od.BAR_SP = value;
					break;
				case FieldName.BarSrs:
					od.BAR_SRS = value;
					break;
				case FieldName.BarTec:
					od.BAR_TEC = value;
					break;
				default:
					throw new ArgumentOutOfRangeException(global::aps.aicm(343568));
			}
		}
	}
}
