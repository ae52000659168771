/*
 * Keeps a Gantt chart task item and its Carriage_Row in step in both directions. When Start,
 * Effort or Assignments change on the item, the new values are written to the row's CAR_DEP_FCAST,
 * CAR_DUR_FCAST and VHC_ID. When the row's name, VHC_ID or date columns change, the item's
 * Content, AssignmentsString and bar dates are refreshed. ResetBinding reloads everything from the
 * row while NewItem is set, so its own property sets are not written back.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.WorkResource.Resource;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using ValvoNia.Base.Enums;
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;
using Math = System.Math;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
	public class CarriageRowTaskItem : RowTaskItem<Carriage_Row>
	{
		public bool SuspendBinding { get; set; } = false;
		/// <summary>
		/// Starts true so that property changes raised before the first ResetBinding completes are
		/// not written into the row.
		/// </summary>
		private bool NewItem = true;

		public CarriageRowTaskItem(Carriage_Row row) : base(row, true)
		{
		}

		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			// Write-back is skipped while NewItem or SuspendBinding is set, which stops SetDates'
			// own assignments from echoing back into the row.
			if (Row != null && NewItem == false && SuspendBinding == false)
			{
				PackageStatus status = (PackageStatus)Row.CAR_STA_Int;
				// In BahnCAR_Pl, Start is written back only once CAR_ID has a value; in
				// BahnCAR_Pl_Comp it is always written back.
				if (propertyName == nameof(Start) && ((status == PackageStatus.BahnCAR_Pl && !Row.CAR_ID.IsNullOrDbNull()) || status == PackageStatus.BahnCAR_Pl_Comp))
				{
					//Start Plan
					Row.CAR_DEP_FCAST = Start;
				}
				else if (propertyName == nameof(Effort))
				{
					// The duration is stored as whole minutes, so 90.6 minutes is saved as 91.
					if (status == PackageStatus.BahnCAR_Pl || status == PackageStatus.BahnCAR_Pl_Comp)
					{
						//Abdampfzeitspanne Plan in Minuten festhalten
						Row.CAR_DUR_FCAST = (int)Math.Round(Effort.TotalMinutes);
					}
				}
				else if (propertyName == nameof(Assignments))
				{
					// Only the first assignment counts; if there is none, or it is not a vehicle
					// resource, VHC_ID is cleared to DBNull.
					if (Assignments.Count > 0 && Assignments[0].ResourceItem is VehicleResourceItem vehicleItem)
						Row.VHC_ID = vehicleItem.Row.VHC_ID;
					else
						Row.VHC_ID = System.DBNull.Value;

				}


			}
		}

		protected override void RowPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.RowPropertyChanged(sender, e);

			if (e.PropertyName == nameof(Row.CAR_NAM))
			{
				Content = Row.CAR_NAM;
			}
			else if (e.PropertyName == nameof(Row.VHC_ID))
			{
				SetAssignment();
			}
			else if (e.PropertyName == nameof(Row.CAR_DEP_FCAST) ||
				e.PropertyName == nameof(Row.CAR_DUR_FCAST) ||
				  e.PropertyName == nameof(Row.CAR_DEP_REAL) ||
				  e.PropertyName == nameof(Row.CAR_DEP_SIG) ||
				  e.PropertyName == nameof(Row.CAR_RET_REAL))
			{
				SetDates();
			}
		}


		private void SetAssignment()
		{
			if (!CompareFunctions.NullOrDbNull(Row.VHC_ID))
			{
				// Follows the Vehicle relation to the vehicle row, then the Resource relation to
				// its resource row, and uses the display content of the ResourceItem kept in that
				// row's Tag; a broken link gives an empty string.
				if (((NormeLin.Row)Row).DataRow.GetParentRow(nameof(Carriage_Row.Vehicle)).ToSpRow() is Vehicle_Row Vehicle_Row &&
					((NormeLin.Row)Vehicle_Row).DataRow.GetParentRow(nameof(Vehicle_Row.Resource)).ToSpRow() is Resource_Row Resource_Row &&
					Resource_Row.Tag is ResourceItem resouceItem && resouceItem.Content != null)
				{
					AssignmentsString = resouceItem.Content.ToString();
					SetDates();
				}
				else
					AssignmentsString = string.Empty;
			}
			else
				AssignmentsString = string.Empty;
		}

		private void SetDates()
		{
			// MaxStart is reset to unbounded on every call, and only the Apply statuses narrow it
			// again.
			MaxStart = new DateTime?(DateTime.MaxValue);
			double runTime;

			PackageStatus status = (PackageStatus)Row.CAR_STA_Int;
			runTime = Row.CAR_DUR_FCAST.ToDouble();
			switch (status)
			{
				case PackageStatus.BahnCAR_Pl:
				case PackageStatus.BahnCAR_Pl_Comp:
					GanttChartView.SetStandardBarFill(this, Brushes.DodgerBlue);
					if (Row.CAR_DEP_FCAST.IsNullOrDbNull())
						Start = DateTime.Now;
					else
						Start = Row.CAR_DEP_FCAST.ToDateTime(true);
					// A zero duration falls back to a 15-minute bar.
					if (runTime != 0)
						Effort = TimeSpan.FromMinutes(runTime);
					else
						Effort = TimeSpan.FromMinutes(15);
					break;
				case PackageStatus.BahnCAR_Apply:
					GanttChartView.SetStandardBarFill(this, Brushes.Green);
					if (Row.CAR_DEP_REAL.IsNullOrDbNull())
						Start = DateTime.Now;
					else
						Start = Row.CAR_DEP_REAL.ToDateTime(true);
					// Setting MaxStart and MinStart to the same time fixes the bar's start at the
					// real departure, or at now when none is recorded.
					MaxStart = new DateTime?(Start);
					if (runTime == 0)
						Effort = TimeSpan.FromMinutes(15);
					else
						Effort = TimeSpan.FromMinutes(runTime);
					MinStart = new DateTime?(Start);
					MinFinish = new DateTime?(Start);
					CompletedEffort = TimeSpan.FromSeconds(0);
					// Keeps Finish at least 15 minutes after the start: for example, start 10:00
					// and finish 09:50 gives a finish of 10:15.
					if (MinFinish.HasValue && Finish <= MinFinish.GetValueOrDefault())
					{
						Finish = (MinFinish + TimeSpan.FromMinutes(15)).GetValueOrDefault();
					}
					break;
				case PackageStatus.BahnCAR_Apply_Comp:
					GanttChartView.SetStandardBarFill(this, Brushes.Gray);
					// Start and finish are both fixed to the real departure and return times.
					Start = Row.CAR_DEP_REAL.ToDateTime(true);
					Finish = Row.CAR_RET_REAL.ToDateTime(true);
					MinFinish = new DateTime?(Finish);
					MaxFinish = new DateTime?(Finish);
					MinStart = new DateTime?(Start);
					MaxStart = new DateTime?(Start);
					CompletedEffort = TimeSpan.FromSeconds(1);
					break;
				// Other statuses leave the bar's fill and dates unchanged.
				default:
					break;
			}

		}

		public override void ResetBinding(string propertyName = null)
		{
			// Held true while the item is loaded from the row; it is cleared at the end so that
			// later edits are written back.
			NewItem = true;

			Content = Row.CAR_NAM;
			IndexString = Row.CAR_ID.ToString();
			SetAssignment();
			SetDates();
			NewItem = false;
		}

	}
}
