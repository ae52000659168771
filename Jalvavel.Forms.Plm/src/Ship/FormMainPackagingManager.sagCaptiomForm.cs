/*
 * Partial class holding the helpers of the packaging manager form: building the caption,
 * collecting checked package ids, choosing which component view table is shown, computing weight
 * totals for the status text, and loading the package detail table with its assembly, part and
 * shipping-free-product tables. Most helpers read the shared state `_filter`, `_currentElement`,
 * `_currentPackageRow` and the cached view tables, so that state must be set before they are
 * called. `getPackageDetTable` builds detail tables either from the cached view tables or from
 * fresh queries. `addComponentsToPackage` adds rows under a record lock and then pushes the summed
 * weight change into the current package.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.ShippingFreeProduct;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
	{
		private string sagCaptiomForm()
		{
			// The caption starts with a fixed prefix, and each filter updater may append to it
			// through the ref parameter; the explorer filter runs second, so its text comes after
			// the main filter's.
			string caption = "SAG_";
			this.UpdateFilter(ref caption);
			this.UpdateExplorerFilter(ref caption);
			return caption;
		}

		private List<int> GetPackageIdList()
		{
			List<int> list = new List<int>();
			int num;
			// A null package table yields an empty list rather than an exception.
			if (_packageTable != null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if (num == 0)
			{
				using (IEnumerator<Package_Row> enumerator = ((SortableBindingList<Package_Row>)_packageTable).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Package_Row item = enumerator.Current;
						// Only rows whose PKG_CHK converts to 16 are collected; values that do not
						// convert fall back to 0 and are skipped.
						if (item.PKG_CHK.ToInt32(0) == 16)
						{
							list.Add(item.PKG_ID.ToInt32(0));
						}
					}
				}
			}
			return list;
		}

		private NormeLin.SOLVEVAN_Table getCurrentComponentView()
		{
			NormeLin.SOLVEVAN_Table result = null;
			// The MEF filter picks between two component view tables depending on whether the
			// current package is a site package; every other filter shows the part view table.
			if (_filter == MainShippingFilter.MefFilter)
			{
				if (this.IsAnAssembledPackage())
				{
					result = _packageComponentViewTable2;
				}
				else
				{
					result = _packageComponentViewTable;
				}
			}
			else
			{
				result = _packagePartViewTable;
			}
			return result;
		}

		private int getElementType()
		{
			// Stays -1 unless the explorer's selected node is a MefWsNode, in which case its
			// FilterId is returned.
			int result = -1;
			int num;
			if (this.form.shipExplorer.SelectedNode is MefWsNode)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if (num == 0)
			{
				result = ((MefWsNode)this.form.shipExplorer.SelectedNode).FilterId;
			}
			return result;
		}

		private void setProjectWeight(int idProject, ref double netWgt, ref double grossWgt)
		{
			// The net weight is replaced outright, while the gross weight is only added to, so
			// callers must start it at zero.
			netWgt = PackageEltMgr.GetProjectWeight(idProject);
			using (IEnumerator<Package_Row> enumerator = Package_Factory.GetByComId(idProject, null).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Package_Row item = enumerator.Current;
					if (item.COM_ID.ToInt32(0) == idProject)
					{
						// Each package of the project adds its PKG_NET_WGT to the gross total;
						// rows whose value does not convert count as 0.
						grossWgt += item.PKG_NET_WGT.ToDouble(0.0);
					}
				}
			}
		}

		private void setMefWeight(int idMef, ref double netWgt, ref double grossWgt)
		{
			netWgt = PackageEltMgr.GetMefWeight(idMef);
			NormeLin.Plm.Ship.PackageDet.PackageDet_Table packageDetTab = _packageDetTable;
			// When no detail table is cached, one is built with `getPackageDetTable(false)`, whose
			// contents depend on `_currentPackageRow` and `_filter`.
			if (((packageDetTab == null) ? 0 : 1) == 0)
			{
				packageDetTab = this.getPackageDetTable(false);
			}
			using (IEnumerator<NormeLin.Plm.Ship.PackageDet.PackageDet_Row> enumerator = ((SortableBindingList<NormeLin.Plm.Ship.PackageDet.PackageDet_Row>)packageDetTab).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					NormeLin.Plm.Ship.PackageDet.PackageDet_Row item = enumerator.Current;
					if (item.MEF_ID.ToInt32(0) == idMef)
					{
						int num;
						if (item.WS_ID.IsNullOrDbNull())
						{
							num = 0;
						}
						else
						{
							num = 1;
						}
						// Only detail rows of this MEF that have no workshop id add to the gross
						// total, as unit weight times quantity; for example, PDS 2.5 with quantity
						// 4 adds 10.
						if (num == 0)
						{
							grossWgt += item.PDS.ToDouble(0.0) * item.PKG_DET_QTY.ToInt32(0);
						}
					}
				}
			}
		}

		private object getWeightStatusText()
		{
			string text = string.Empty;
			string text2 = string.Empty;
			double num = 0.0;
			double num2 = 0.0;
			double num4 = 0.0;
			try
			{
				if (_filter == MainShippingFilter.ProjectFilter)
				{
					text = string.Format("{0} {1}", base.Form.bsProject.Count, Traduction.TradWord("projets"));
					// The ref arguments are crossed on purpose: `num2` receives the net weight and
					// `num` the gross weight.
					this.setProjectWeight(_currentElement.ID, ref num2, ref num);
				}
				else if (_filter == MainShippingFilter.MefFilter)
				{
					text = string.Format("{0} {1}", base.Form.bsFabJobTable.Count, Traduction.TradWord("projets"));
					this.setMefWeight(_currentElement.ID, ref num2, ref num);
				}
				// The third figure is net minus gross, floored at zero; for example, 120 and 80
				// give 40, while 80 and 120 give 0.
				num4 = num2 - num;
				if (num4 < 0.0)
				{
					num4 = 0.0;
				}
			}
			catch
			{
			}
			finally
			{
				// Because this runs in finally and the catch swallows errors, the weight text is
				// still formatted when loading fails, using whatever values were reached, which is
				// zeros if nothing was set.
				text2 = string.Format("{0} {1}/{2} {3} ({4:N3}/{5:N3}/{6:N3})", new object[]
				{
					_unitConverter.sLibUnit(),
					Traduction.TradWord("Poids programme"),
					Traduction.TradWord("montage"),
					Traduction.TradWord("unitaire"),
					_unitConverter.SetVal(num2),
					_unitConverter.SetVal(num),
					_unitConverter.SetVal(num4)
				});
			}
			// Trim removes the leading space left when no filter produced a count text.
			return string.Format("{0} {1}", text, text2).Trim();
		}

		private void autoHideDocker()
		{
			if (base.GetBarManager().FillDockSite != null)
			{
				foreach (Control control in base.GetBarManager().FillDockSite.Controls)
				{
					Bar bar = control as Bar;
					int num2;
					if (bar != null)
					{
						num2 = 0;
					}
					else
					{
						num2 = 1;
					}
					if (num2 == 0)
					{
						// Each Bar docked in the fill dock site stops always showing its dock tab;
						// other control types are ignored.
						bar.AlwaysDisplayDockTab = false;
					}
				}
			}
		}

		private void findPackageByClearanceManager()
		{
			SpDockingExtenderProperties spDockingExtenderProperties = null;
			_scanDockPanel = null;
			// The panel is cleared first, so it is taken again from the docking properties of the
			// tree panel and a VisibilityChanged handler is attached whenever those properties
			// exist.
			spDockingExtenderProperties = this.form.spDockingExtender.GetSpDockProperties(this.form.pnlTree);
			if (spDockingExtenderProperties != null)
			{
				if (_scanDockPanel == null)
				{
					_scanDockPanel = spDockingExtenderProperties.DockPanel;
					_scanDockPanel.VisibilityChanged += this.ScanDockPanel_VisibilityChanged;
				}
			}
		}

		private void updateProductionProgress()
		{
			// The column's visibility always follows the production button, but progress is fed
			// only when the button is checked and a monitor exists.
			this.form.dgvComposition.Columns["ProductionProgress"].Visible = this.form.btnProduction.Checked;
			if (this.form.btnProduction.Checked)
			{
				int num;
				if (_progressMonitor != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					_progressMonitor.SetProgress(_packageDetTable);
				}
			}
			this.updateProductionProgressCompo();
		}

		private void updateProductionProgressCompo()
		{
			// The parts grid is handled unless the view mode shows assemblies only, and only when
			// its progress column exists.
			if (Param.PackageComponentsView != PackageComponentsView.Assemblies)
			{
				int num;
				if (this.form.dgvParts.Columns.Contains("PartProductionProgress"))
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					this.form.dgvParts.Columns["PartProductionProgress"].Visible = this.form.btnProduction.Checked;
					if (this.form.btnProduction.Checked)
					{
						int num2;
						if (_progressMonitor != null)
						{
							num2 = 0;
						}
						else
						{
							num2 = 1;
						}
						if (num2 == 0)
						{
							// The source is whichever component view `getCurrentComponentView`
							// picks for the current filter and package.
							IList dataSource = (IList)this.getCurrentComponentView();
							_progressMonitor.SetProgress(dataSource);
						}
					}
				}
			}
			// The assemblies grid is skipped under the MEF filter and when the view mode shows
			// parts only.
			if (_filter != MainShippingFilter.MefFilter && Param.PackageComponentsView != PackageComponentsView.Parts)
			{
				int num3;
				if (this.form.dgvAssemblies.Columns.Contains("AssemblyProductionProgress"))
				{
					num3 = 0;
				}
				else
				{
					num3 = 1;
				}
				if (num3 == 0)
				{
					this.form.dgvAssemblies.Columns["AssemblyProductionProgress"].Visible = this.form.btnProduction.Checked;
					if (this.form.btnProduction.Checked)
					{
						int num4;
						if (_progressMonitor != null)
						{
							num4 = 0;
						}
						else
						{
							num4 = 1;
						}
						if (num4 == 0)
						{
							_progressMonitor.SetProgress(_packageAssemblyViewTable);
						}
					}
				}
			}
		}

		private NormeLin.Plm.Ship.PackageDet.PackageDet_Table getPackageDetTable(bool update = false)
		{
			NormeLin.Plm.Ship.PackageDet.PackageDet_Table result = null;
			int num;
			if (_currentPackageRow != null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			// With a package selected, details come from that package, and the assembly and part
			// tables reuse the cached view tables unless `update` is true or no cache exists;
			// otherwise they are reloaded for the package's project and workshop.
			if (num == 0)
			{
				int idCom = _currentPackageRow.COM_ID.ToInt32(0);
				int wsId = _currentPackageRow.WS_ID.ToInt32(0);
				int idPkg = _currentPackageRow.PKG_ID.ToInt32(0);
				result = PackageEltMgr.GetPackageDet(idPkg, null, false);
				int num2;
				if (_packageAssemblyViewTable != null)
				{
					num2 = 0;
				}
				else
				{
					num2 = 1;
				}
				if (num2 == 0 && !update)
				{
					// The cached table is wrapped in a new table object built from its
					// `GetTable()` result rather than passed as is.
					result.AssemblyTable = new NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table(_packageAssemblyViewTable.GetTable());
				}
				else
				{
					result.AssemblyTable = (NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table)PackageEltMgr.GetAssemblies(idCom, new int?(wsId), null, 0);
				}
				int num4;
				if (_packagePartViewTable != null)
				{
					num4 = 0;
				}
				else
				{
					num4 = 1;
				}
				if (num4 == 0 && !update)
				{
					result.PartTable = new NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table(_packagePartViewTable.GetTable());
				}
				else
				{
					result.PartTable = (NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table)PackageEltMgr.GetParts(idCom, new int?(wsId), null, 0);
				}
				result.ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdPackage(idPkg, null);
			}
			else
			{
				// Without a selected package, details cover the whole project or MEF; only the
				// project branch loads assemblies.
				if (_filter == MainShippingFilter.ProjectFilter)
				{
					result = PackageDet_Factory.GetByComId(_currentElement.ID);
					result.PartTable = (NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table)PackageEltMgr.GetParts(_currentElement.ID, null, null, 0);
					result.ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByComId(_currentElement.ID);
					result.AssemblyTable = (NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table)PackageEltMgr.GetAssemblies(_currentElement.ID, null, null, 0);
				}
				else if (_filter == MainShippingFilter.MefFilter)
				{
					result = PackageDet_Factory.GetByMefId(_currentElement.ID);
					result.PartTable = PackageEltMgr.GetMefParts(_currentElement.ID, 0);
					result.ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByMefId(_currentElement.ID);
				}
				foreach (NormeLin.Plm.Ship.PackageDet.PackageDet_Row packageDet_Row in result)
				{
					// Rows loaded at project or MEF level are marked so that they cannot be
					// deleted.
					packageDet_Row.ForbiddenDelete();
				}
			}
			int num6;
			if (result.ShippingFreeProductTable != null)
			{
				num6 = 0;
			}
			else
			{
				num6 = 1;
			}
			if (num6 == 0)
			{
				// When a shipping-free-product table was loaded, it is registered with SpDatabase.
				SpDatabase.Add(result.ShippingFreeProductTable);
			}
			return result;
		}

		private PackageType_Table getPackageTypeTable()
		{
			return PackageType_Factory.GetByCpyId(CurrentCompany.ID, null);
		}

		private Project_Table GetProjects()
		{
			int num;
			if (_initialPackageRow != null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if (num == 0)
			{
				// An initial package restricts the query to that package's project id; otherwise
				// -1 is passed.
				return Project_Factory.GetProjectShipping(CurrentCompany.ID, Param.DrawingStatus, null, _initialPackageRow.COM_ID.ToInt32(0), Param.ShipementDrawingInfo);
			}
			return Project_Factory.GetProjectShipping(CurrentCompany.ID, Param.DrawingStatus, null, -1, Param.ShipementDrawingInfo);
		}

		/// <summary>
		/// Adds each row under a record lock built from the table name and selection string;
		/// returns true when the lock cannot be taken, the user cancels or an exception occurs,
		/// false otherwise.
		/// </summary>
		private bool addComponentsToPackage(List<PackageComponentView_Row> bradavanPlr, string tableName, string SelectStr, bool Solve = false)
		{
			FormMainPackagingManager.va va = new FormMainPackagingManager.va();
			va.sal = this;
			bool result = false;
			int num = 0;
			LockRequete lockRequete = new LockRequete(tableName, SelectStr, this.form.Name);
			int num3;
			if (lockRequete != null && lockRequete.Add(true))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				try
				{
					va.netWgtDelta = 0.0;
					va.grossWgtDelta = 0.0;
					using (List<PackageComponentView_Row>.Enumerator enumerator = bradavanPlr.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							FormMainPackagingManager.vb vbvb = new FormMainPackagingManager.vb();
							vbvb.sam = va;
							vbvb.pcvRow = enumerator.Current;
							PackageComponentView_Row[] array = null;
							int num4;
							if (vbvb.pcvRow.IsAssembly())
							{
								num4 = 0;
							}
							else
							{
								num4 = 1;
							}
							if (num4 == 0)
							{
								// For an assembly, its selected part rows are looked up by
								// assembly id so that they can be added with it after the assembly
								// itself.
								array = _packagePartViewTable.Select("PKE_ASS_TYPE = " + vbvb.pcvRow.ASS_ID.ToInt32(0).ToString() + " AND PKE_SELECTED");
							}
							// The same lock object is added to `_genericLocks` once for each row
							// processed.
							_genericLocks.Add(lockRequete);
							int num5;
							if (Solve)
							{
								num5 = 0;
							}
							else
							{
								num5 = 1;
							}
							if (num5 == 0)
							{
								// In this branch the row's work runs on the UI thread through
								// Invoke; progress is then reported as a rounded percentage, for
								// example the second of three rows gives round(2/3*100) = 67.
								this.form.Invoke(new Action(vbvb.san));
								int progressPercentage = (int)Math.Round((double)(++num) / (double)bradavanPlr.Count * 100.0);
								this.form.bgwfAddToCompo.ReportProgress(progressPercentage);
								// A cancellation stops the loop after the current row and makes
								// the method return true.
								if (this.form.bgwfAddToCompo.CancellationPending)
								{
									result = true;
									if (result)
									{
										break;
									}
								}
							}
							else
							{
								// The other branch updates the shipping quantity directly and adds
								// the returned net and gross weight changes to the shared totals.
								Tuple<double, double> componentWeight = this.UpdateShippingQty(vbvb.pcvRow, -1);
								vbvb.sam.netWgtDelta += componentWeight.Item1;
								vbvb.sam.grossWgtDelta += componentWeight.Item2;
							}
							if (array != null)
							{
								int num6;
								if (array.Length != 0)
								{
									num6 = 0;
								}
								else
								{
									num6 = 1;
								}
								if (num6 == 0)
								{
									List<PackageComponentView_Row> bradavanPlr2 = array.ToList<PackageComponentView_Row>();
									this.UpdateShippingQty(bradavanPlr2, DragDropEffects.Copy, -1);
								}
							}
						}
					}
					int num7;
					if (_currentPackageRow != null)
					{
						num7 = 0;
					}
					else
					{
						num7 = 1;
					}
					if (num7 == 0)
					{
						// The summed deltas are applied to the current package once, after the
						// loop, not row by row.
						_currentPackageRow.UpdateWeight(va.grossWgtDelta, va.netWgtDelta);
					}
				}
				catch (Exception ex)
				{
					// Any failure ends the loop and sets result true; rows already
					// added stay added and the lock stays registered.
					Console.WriteLine(ex.Message);
					result = true;
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		private bool IsAnAssembledPackage()
		{
			// Only the MEF filter can report an assembled package, and only when a package row is
			// selected.
			if (_filter == MainShippingFilter.MefFilter)
			{
				int num;
				if (_currentPackageRow != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					return _currentPackageRow.IsSitePackage();
				}
			}
			return false;
		}

		private bool IsAnAssembledPackageMainFilter()
		{
			// This covers the project filter case that the MEF-only check does not handle.
			if (!this.IsAnAssembledPackage())
			{
				if (_filter == MainShippingFilter.ProjectFilter && _currentPackageRow != null)
				{
					return _currentPackageRow.IsSitePackage();
				}
			}
			return false;
		}

		private bool IsProjectPackageFilter()
		{
			// True when the selected tab of the tab strip is the package-level button.
			return this.form.spTabStrip1.SelectedTab == this.form.btnLevelPackage;
		}
	}
}
