/*
 * Holds one imported profile name with its metric and imperial equivalents, which are derived once
 * in the constructor from category-specific dimensions, and tracks which of the three names is
 * selected. The selection is the only mutable state: State and its integer mirror StateBinding
 * share one field, and a change notifies both. GetSelectedPropertyName and GetSelectedProfileName
 * map the current selection to a column name or a name value, while IsReadOnlyProperty and
 * IsSelectionColumn treat the two selection columns as the editable ones.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
	public class SelectProfileUnit : INotifyPropertyChanged, ValvoNia.Base.Data.IReadOnlyPropertyObject
	{
		#region Column name constants

		public const string OriginalProfileNameColumnName = "OriginalProfileName";
		public const string MetricProfileNameColumnName = "MetricProfileName";
		public const string ImperialProfileNameColumnName = "ImperialProfileName";
		public const string ThicknessColumnName = "Thickness";
		public const string StateColumnName = "State";
		public const string StateBindingColumnName = "StateBinding";

		#endregion
		private string originalProfileName;
		private string metricProfileName;
		private string imperialProfileName;
		private List<double> profileParams = new List<double>();
		private SelectProfileUnitState state;
		public List<double> ProfileParams
		{
			get { return profileParams; }
		}
		/// <summary>
		/// profileParam is kept by reference, not copied, and its required length depends on cat:
		/// Angle reads indexes 0 and 1, S reads 0 to 3, Q reads 0, and a shorter list throws
		/// ArgumentOutOfRangeException. Other categories set no dimensions before the names are
		/// looked up.
		/// </summary>
		public SelectProfileUnit(String profileName, Profile_Category cat, List<double> profileParam, Unite? defaultUnit = null)
		{
			this.profileParams = profileParam;

			ValvoNia.Cad.Cam.Blocs.CamShape iProfileDimA = null;
			ValvoNia.Cad.Cam.Blocs.CamShape iProfileDimB = null;

			originalProfileName = profileName;
			// Both shapes receive identical dimensions and differ only in Unit, so the two
			// looked-up names describe the same profile in each unit system.
			iProfileDimA = new ValvoNia.Cad.Cam.Blocs.CamShape();
			iProfileDimA.Category = cat;
			iProfileDimA.Unit = Unite.Metric;
			iProfileDimB = new ValvoNia.Cad.Cam.Blocs.CamShape();
			iProfileDimB.Category = cat;
			iProfileDimB.Unit = Unite.Imperial;

			switch (cat)
			{
				case Profile_Category.Angle:
					iProfileDimA.A = profileParam[0];
					iProfileDimA.E = profileParam[1];
					iProfileDimB.A = profileParam[0];
					iProfileDimB.E = profileParam[1];
					break;
				case Profile_Category.S:
					iProfileDimA.H = profileParam[0];
					iProfileDimA.B = profileParam[1];
					iProfileDimA.A = profileParam[2];
					iProfileDimA.E = profileParam[3];
					iProfileDimB.H = profileParam[0];
					iProfileDimB.B = profileParam[1];
					iProfileDimB.A = profileParam[2];
					iProfileDimB.E = profileParam[3];
					break;
				case Profile_Category.Q:
					iProfileDimA.A = profileParam[0];
					iProfileDimB.A = profileParam[0];
					break;
			}
			metricProfileName = NormeLin.Base.Profile.Profile_Row.GetProfileNameFromProfileAuto(iProfileDimA);
			imperialProfileName = NormeLin.Base.Profile.Profile_Row.GetProfileNameFromProfileAuto(iProfileDimB);

			// A null defaultUnit falls back to the global ValvoNia.Base.Param.Unite setting, and
			// any unit other than Metric or Imperial leaves state at the enum's default value. The
			// field is set directly, so no PropertyChanged fires during construction.
			Unite defaultUnitLocal = defaultUnit == null ? ValvoNia.Base.Param.Unite : defaultUnit.Value;
			switch (defaultUnitLocal)
			{ 
				case Unite.Metric:
					state = SelectProfileUnitState.Metric;
                    break;
                case Unite.Imperial:
					state = SelectProfileUnitState.Imperial;
					break;
			}
		}

		public String OriginalProfileName
		{
			get { return originalProfileName; }
		}
		public String MetricProfileName
		{
			get { return metricProfileName; }
		}
		public String ImperialProfileName
		{
			get { return imperialProfileName; }
		}
		public SelectProfileUnitState State
		{
			get
			{
				return state;
			}
			set
			{
				// Both names are raised because StateBinding is computed from state; assigning the
				// current value raises nothing.
				if (state != value)
				{
					state = value;
					OnPropertyChanged(StateColumnName);
					OnPropertyChanged(StateBindingColumnName);
				}
			}
		}

		public Int32 StateBinding
		{
			get
			{
				return (Int32)State;
			}
			// No range check: an int with no matching SelectProfileUnitState member is stored, and
			// both GetSelected methods then throw InvalidOperationException.
			set
			{
				State = (SelectProfileUnitState)value;
			}
		}

		#region INotifyPropertyChanged Members & Methods

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region Methods for Control binding

		/// <summary>
		/// Returns the column constant whose property holds the chosen name; for example, State
		/// Imperial gives "ImperialProfileName".
		/// </summary>
		public string GetSelectedPropertyName()
		{
			switch(State)
			{
				case SelectProfileUnitState.Original:
					return OriginalProfileNameColumnName;
				case SelectProfileUnitState.Metric:
					return MetricProfileNameColumnName;
				case SelectProfileUnitState.Imperial:
					return ImperialProfileNameColumnName;
				default:
					throw new InvalidOperationException();
			}
		}

		public String GetSelectedProfileName()
		{
			switch (State)
			{
				case SelectProfileUnitState.Original:
					return OriginalProfileName;
				case SelectProfileUnitState.Metric:
					return MetricProfileName;
				case SelectProfileUnitState.Imperial:
					return ImperialProfileName;
				default:
					throw new InvalidOperationException();
			}
		}
		#endregion
		#region IReadOnlyPropertyObject Members

		/// <summary>
		/// Indicates whether the property content is handled as read only.
		/// Only the selection columns can be edited.
		/// </summary>
		public bool IsReadOnlyProperty(string propertyName)
		{
			return propertyName != StateColumnName && propertyName != StateBindingColumnName;
		}

		#endregion

		/// <summary>
		/// Always reports that the unit cannot be deleted.
		/// </summary>
		public bool CanDeleteObject()
		{
			return false;
		}

		/// <summary>
		/// Matches the same two columns that IsReadOnlyProperty treats as editable.
		/// </summary>
		public static bool IsSelectionColumn(string columnName)
		{
			return columnName == StateBindingColumnName || columnName == StateColumnName;
		}

	}
}
