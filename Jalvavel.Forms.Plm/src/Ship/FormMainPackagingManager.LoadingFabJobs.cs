/*
 * Runs the load cycles that fill the packaging manager's fab job, package, composition and
 * assembly data. Each cycle has up to three handlers. The begin handler, where there is one,
 * unhooks the previous table and removes it from SpDatabase, raises isPackagesChanged and
 * refreshes. The loading handler builds the new table and puts it in e.DataSource. The completed
 * handler keeps the table, registers and hooks it, applies any pending selection, feeds
 * _progressMonitor, clears the flag and calls UpdateMainPackages. The package and composition
 * cycles also reset and then set _resetEventA and _resetEventB around the load, so waiters resume
 * only once the new table is in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using ElnoRa;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Base.Extensions;
using Jalvavel.Forms;

using Jalvavel.Forms.Data;
using ElnoRa.Data.Alridex;
using NormeLin.Plm.Ship.PackageComponentView;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Ship;
using Jalvavel.Forms.Plm.Nesting;
using ValvoNia.Services.Cad;

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
	{
		#region Loading Raw Data

		void LoadingFabJobs(object sender, LoadingDataAutoEventArgs e)
		{
			Fabjob_Table dtloFabjob = null;
			// Only a positive fabJobId while releasing limits the query to that one job; every
			// other case loads all fab jobs of the current company.
			if (fabJobId > 0)
			{
				if (isReleasing)
				{
					dtloFabjob = Fabjob_Factory.GetOnlyNameIdByCpyId(CurrentCompany.ID, fabJobId);
				}
				else
					dtloFabjob = Fabjob_Factory.GetOnlyNameIdByCpyId(CurrentCompany.ID);
			}
			else
				dtloFabjob = Fabjob_Factory.GetOnlyNameIdByCpyId(CurrentCompany.ID);

			// The caller's filter text is applied as the row filter of whichever table was loaded.
			dtloFabjob.Filter = e.Filter.Value;
			e.DataSource = dtloFabjob;

		}

		void LoadFabJobsCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			spComJobNameId = e.DataSource as Fabjob_Table;
			if (_progressMonitor != null)
			{
				_progressMonitor.SetProgress(spComJobNameId);
			}

			// pendingFabJobId is a one-shot selection: -1 means none, and any value from 0 up is
			// applied once and then cleared so later reloads keep the user's choice.
			if (pendingFabJobId >= 0)
			{
				SetFabJobVal(pendingFabJobId);
				pendingFabJobId = -1;
			}

			isPackagesChanged = false;
			UpdateMainPackages();
		}


		private void Packages_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
		{
			// Holds waiters blocked until LoadPackagesCompleted sets the event again.
			if (_resetEventA != null)
				_resetEventA.Reset();

			isPackagesChanged = true;
			if (_packageTable != null)
			{
				// The handler is detached here because the completed handler attaches it to the
				// new table, so each table carries at most one subscription.
				_packageTable.RowDataColumnChange -= PackageTable_RowDataColumnChange;
				SpDatabase.Remove(_packageTable);
			}
			UpdateMainPackages();
		}

		void LoadingPackages(object sender, LoadingDataAutoEventArgs e)
		{
			Package_Table dtloPackages;
			string filter = null;

			switch (_filter)
			{
				case MainShippingFilter.AnyFilter:
					dtloPackages = Package_Factory.GetByCpyId(CurrentCompany.ID);
					break;
				case MainShippingFilter.ProjectFilter:
					int jobId = _currentElement.ID;
					var explorer = Form.shipExplorer.SelectedNode as FilterComponentNode;
					// If the selected tree node is the all-projects filter of the current job, its
					// FilterId goes in the second argument; for all preparation drawings it goes
					// in the third; the unused one is -1.
					if (explorer?.FilterName == Resources.Language.ALL_PROJECTS && explorer?.ParentId == jobId)
					{
						dtloPackages = Package_Factory.GetByJobId(jobId, explorer.FilterId, -1);
					}
					else if (explorer?.FilterName == Resources.Language.ALL_PREPARATION_DRAWINGS && explorer?.ParentId == jobId)
					{
						dtloPackages = Package_Factory.GetByJobId(jobId, -1, explorer.FilterId);
					}
					else if (_initialPackageRow != null)
					{
						// When the form opened on a specific package, only that package is loaded.
						dtloPackages = Package_Factory.GetById(_initialPackageRow.PKG_ID.ToInt32(0));
					}
					else
					{
						dtloPackages = Package_Factory.GetByComId(jobId);
					}

					// With count 7, for example, the table is filtered to "WORK_ID = 7".
					if (count > 0)
					{
						if (filter != null)
							filter += " AND ";
						filter += "WORK_ID = " + count.ToString();
					}
					break;
				case MainShippingFilter.MefFilter:
					dtloPackages = Package_Factory.GetByMefId(_currentElement.ID);
					// The MEF view adds a WORK_ID filter only when GetWorkId returns a positive
					// id.
					int workId = GetWorkId();
					if (workId > 0)
					{
						filter = "WORK_ID = " + workId.ToString();
					}
					break;
				default:
					// An unhandled filter mode hands back no table, so _packageTable stays null
					// after completion.
					dtloPackages = null;
					break;
			}

			if (dtloPackages != null)
			{
				if (filter != null)
					dtloPackages.Filter = filter;
				dtloPackages.PackageTypeTable = _packageTypeTable;
			}
			
			e.DataSource = dtloPackages;
		}

		void LoadPackagesCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{

			_packageTable = e.DataSource as Package_Table;
			if (_packageTable != null)
			{
				SpDatabase.Add(_packageTable);
				_packageTable.RowDataColumnChange += PackageTable_RowDataColumnChange;
			}

			// An explicit pkgId wins over the initial package row and is reset to -1. Selecting
			// the initial row also switches to the composition tab.
			if (pkgId > 0)
			{
				SetPackageVal(pkgId);
				pkgId = -1;
			}
			else if (_initialPackageRow != null)
			{
				SetPackageVal(_initialPackageRow.PKG_ID.ToInt32(0));
				Form.spTabStrip1.SelectedTab = Form.btnLevelComposition;
			}
			
			// The progress monitor, when present, takes the table; otherwise the grid is only
			// repainted.
			if (_progressMonitor != null)
				_progressMonitor.SetProgress(_packageTable);
			else
				Form.dgvPackages.Refresh();
			Form.bsPackageTable.ResetCurrentItem();
			UpdatePackagesScreen();
			isPackagesChanged = false;
			UpdateMainPackages();
			if (_resetEventA != null)
				_resetEventA.Set();
		}

		#endregion

		

		#region Events

		#region Loading compositions



		/// <summary>
		/// Mirrors the package begin handler, using _resetEventB and the composition table's delete
		/// hook.
		/// </summary>
		void DatabaseCompositions_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
		{
			if (_resetEventB != null)
				_resetEventB.Reset();

			isPackagesChanged = true;
			if (_packageDetTable != null)
			{
				_packageDetTable.OnBeforeDeleteRow -= PackageDetTable_OnBeforeDeleteRow;
				SpDatabase.Remove(_packageDetTable);
			}
			
			UpdateMainPackages();
		}

		void LoadingCompositions(object sender, LoadingDataAutoEventArgs e)
		{
			e.DataSource = GetCompositions(false);
		}

		void compositions_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			_packageDetTable = e.DataSource as PackageDet_Table;
			if (_packageDetTable != null)
			{
				SpDatabase.Add(_packageDetTable);
				_packageDetTable.OnBeforeDeleteRow += PackageDetTable_OnBeforeDeleteRow;
				if (Form.btnProduction.Checked == true && _progressMonitor != null)
				{
					_progressMonitor.SetProgress(_packageDetTable);
				}
			}
			// When loading produced no table, a new composition is started instead.
			if (_packageDetTable == null)
				NewComposition();

			// Every detail row takes the status of the current package so both show the same
			// state.
			if (_currentPackageRow != null)
			{
				foreach (PackageDet_Row r in _packageDetTable)
				{
					r.PKG_STA = _currentPackageRow.PKG_STA;
				}
			}
			UpdateScreen();
			isPackagesChanged = false;
			UpdateMainPackages();

			if (_resetEventB != null)
				_resetEventB.Set();
		}
		#endregion

		void dataGridViewCompositions_EndRemovedEvent(object sender, NormeLinGridViewEndRemovedEventArgs e)
		{
			// Quantities and dependent values are recalculated only for a removal that set
			// isRemovingCompositions, and the flag is cleared for the next one; the screen is
			// refreshed either way.
			if (isRemovingCompositions)
			{
				ValidateQty();

				UpdateComDepAndNumOgre();

				isRemovingCompositions = false;
			}
			UpdateCompositionsScreen();
		}

		void assemblies_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
		{
			if (_packageAssemblyViewTable != null)
				SpDatabase.Remove(_packageAssemblyViewTable);

			isPackagesChanged = true;
			isShippingChanged = true;
			UpdateMainPackages();
		}

		void assemblies_LoadingData(object sender, LoadingDataAutoEventArgs e)
		{
			// The weight type is a static setting on the factory, assigned before the query: the
			// current package's type (Net if unreadable), otherwise the global parameter.
			if(_currentPackageRow != null)
				PackageComponentView_Factory.shpTypWgt = _currentPackageRow.PKG_TYP_WGT.ToEnumType(WeightType.Net);
			else
				PackageComponentView_Factory.shpTypWgt = Param.ShpWeightType;

			var meId = _currentElement.ID;
			int? wsId = null;
			// Without a current package no workstation is passed and the quantity is 1.
			if (_currentPackageRow != null)
				wsId = _currentPackageRow.WS_ID.ToInt32(0);
			int pkgQty = 1;
			if (_currentPackageRow != null)
				pkgQty = _currentPackageRow.PKG_QTY.ToInt32(0);

			var dataTable = PackageEltMgr.GetAssemblies(meId, wsId, null, pkgQty);
			e.DataSource = dataTable;
		}

		void assemblies_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			_packageAssemblyViewTable = e.DataSource as PackageAssemblyView_Table;

			if (_packageAssemblyViewTable != null)
			{
				Console.WriteLine("Execute        AsemblyManagerProgressMonitor is not null");
				SpDatabase.Add(_packageAssemblyViewTable);
				UpdateAssembliesScreen();
				if (Form.btnProduction.Checked && _progressMonitor != null)
				{
					_progressMonitor.SetProgress(_packageAssemblyViewTable);
				}
			}
			else
			{
				Console.WriteLine("Execute        AsemblyManagerProgressMonitor is null");
			}

			// Both change flags are cleared before the dependent screens are refreshed.
			isPackagesChanged = false;
			isShippingChanged = false;
			UpdateMainPackages();
			UpdateFromCar();
			UpdateTabPadanne();

		}
		#endregion

		private void dataGridViewCompositions_CellBeginEdit(object sender, CancelEventArgs e)
		{
			foreach (DataGridViewRow r in Form.dgvComposition.SelectedRow)
			{
				if (r.DataBoundItem is NormeLin.Plm.Ship.PackageDet.PackageDet_Row)
				{
					var v = r.DataBoundItem as NormeLin.Plm.Ship.PackageDet.PackageDet_Row;
					if (v.IsAssembly())
					{
						// For a row with PKG_DET_ID 5, DWG_ID 12 and ASS_ID 3 the expression reads
						// "PKG_DET_ID=5 and DWG_ID=12 and ASS_ID =3". Every detail row that
						// matches is then removed from the table.
						PackageDet_Row[] rs = _packageDetTable.Select("PKG_DET_ID=" + v.PKG_DET_ID.ToInt32(0) + " and DWG_ID=" + v.DWG_ID.ToInt32(0) + " and ASS_ID =" + v.ASS_ID.ToInt32(0));
						for (int i = 0; i < rs.Length; i++)
						{
							_packageDetTable.Remove(rs[i]);
						}
					}
				}
			}

		}

	}
}
