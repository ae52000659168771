/*
 * Each zone keeps its lower and upper bounds as formula text. Setting a bound writes that text
 * into the manager's workbook at the zone's index (position 1000 for min, 1001 for max), then
 * reads the evaluated number back into Min or Max. A failed write or read stores a translated
 * error, which IDataErrorInfo returns for the matching text property. A hole-type subclass starts
 * with fixed formulas, and a binding list asks the manager for each new zone.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using System.Runtime.CompilerServices;

namespace Jalvavel.Processes.Plm.CutChecking {
	[DebuggerDisplay("[{MinDef}, {MaxDef}] -> [{Min}, {Max}]")]
	public class CutCheckingZoneDef
		: INotifyPropertyChanged, IDataErrorInfo {
		private CutCheckingZoneManager CheckingZoneManager = null;
		/// <summary>
		/// First workbook coordinate for both bound cells, so two zones with the same index
		/// overwrite each other's formulas.
		/// </summary>
		private int ZoneDefIndex = -1;

		private string _minDef = string.Empty;
		private string _maxDef = string.Empty;
		private double _min;
		private double _max;
		private string _minError;
		private string _maxError;

		/// <summary>
		/// When false, Min and Max are still recalculated but no PropertyChanged event is raised.
		/// </summary>
		private bool _raisePropertyChanged = true;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool RaisePropertyChanged {
			get {
				return _raisePropertyChanged;
			}
			set {
				_raisePropertyChanged = value;
			}
		}

		public string MinDef {
			get {
				return _minDef;
			}
			set {
				// Null becomes empty, so the comparison and the formula written to the workbook
				// are never null.
				if (value == null) {
					value = string.Empty;
				}
				if (_minDef != value) {
					_minDef = value;
					// The value is evaluated before MinDef is announced, so handlers already see
					// the new Min and error state.
					UpdateMinValue();
					OnPropertyChanged("MinDef");
				}
			}
		}

		public string MaxDef {
			get {
				return _maxDef;
			}
			set {
				if (value == null) {
					value = string.Empty;
				}
				if (_maxDef != value) {
					_maxDef = value;
					UpdateMaxValue();
					OnPropertyChanged("MaxDef");
				}
			}
		}

		public double Min {
			get {
				return _min;
			}
			private set {
				// Raises Min only on an exact change of the double value.
				if (_min != value) {
					_min = value;
					OnPropertyChanged("Min");
				}
			}
		}

		public double Max {
			get {
				return _max;
			}
			private set {
				if (_max != value) {
					_max = value;
					OnPropertyChanged("Max");
				}
			}
		}

		public CutCheckingZoneDef(
			CutCheckingZoneManager manager, int index)
			: base() {
			CheckingZoneManager = manager;
			ZoneDefIndex = index;
		}

		public void UpdateMinValue() {
			try {
				CheckingZoneManager.WorkBook.setFormula(
					ZoneDefIndex, 1000, _minDef);
				Min = CheckingZoneManager.WorkBook.getNumber(
					ZoneDefIndex, 1000);
				_minError = null;
			} catch {
				_minError = Traduction.TradWord(
					"The value must be numeric");
				Min = 0;
			}

		}

		public void UpdateMaxValue() {
			try {
				CheckingZoneManager.WorkBook.setFormula(
					ZoneDefIndex, 1001, _maxDef);
				Max = CheckingZoneManager.WorkBook.getNumber(
					ZoneDefIndex, 1001);
				_maxError = null;
			} catch {
				_maxError = Traduction.TradWord(
					"The value must be numeric");
				Max = 0;
			}
		}

		public void UpdateValues() {
			UpdateMinValue();
			UpdateMaxValue();
		}

		protected virtual void OnPropertyChanged(
			[CallerMemberName]string propertyName = null) {
			if (RaisePropertyChanged) {
				if (PropertyChanged != null) {
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}

		string IDataErrorInfo.Error => null;

		string IDataErrorInfo.this[string columnName] {
			get {
				// Only MinDef and MaxDef can report errors; every other column name, including Min
				// and Max, returns null.
				if (columnName == "MinDef") return _minError;
				if (columnName == "MaxDef") return _maxError;
				return null;
			}
		}

	}
	[DebuggerDisplay("[{MinDef}, {MaxDef}] -> [{Min}, {Max}] : {HoleType}")]
	public class CutCheckingZoneDefHoleType : CutCheckingZoneDef {
		private DrillingTypeValue _holeType;

		public DrillingTypeValue HoleType { get { return _holeType; } }

		public CutCheckingZoneDefHoleType(
			CutCheckingZoneManager zoneManager, int index, DrillingTypeValue holeType)
			: base(zoneManager, index) {
			_holeType = holeType;
			// These assignments evaluate at once through the workbook, so the manager must already
			// provide one.
			MinDef = "-0.3  - NdHs";
			MaxDef = "+0.3 - NdHs";
		}
	}
	public class CutCheckingZoneDefList
		: BindingList<CutCheckingZoneDef> {
		private CutCheckingZoneManager _manager;

		public CutCheckingZoneDefList(
			CutCheckingZoneManager manager) {
			if (manager == null) {
				throw new ArgumentNullException("manager");
			}
			_manager = manager;
			AllowNew = true;
			AllowRemove = true;
			AllowEdit = true;
		}

		protected override void RemoveItem(int index) {
			base.RemoveItem(index);
		}

		/// <summary>
		/// The zone comes from the manager and is added before being returned, so a bound grid's
		/// new row is already in the list.
		/// </summary>
		protected override object AddNewCore() {
			var newValue = _manager.GetNewZone();
			Add(newValue);
			return newValue;
		}
	}
}
