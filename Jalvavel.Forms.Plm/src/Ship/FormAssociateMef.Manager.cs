/*
 * Drives a dialog where the user picks an LMF id for rows of a supplied data view, then writes
 * those ids into one car's shipment and package detail tables. One BackgroundWorker runs both
 * phases. When the form is shown, it loads the rows into two tree views grouped by project: rows
 * not on error and rows on error. When OK is pressed, it persists the chosen ids. Tree access from
 * the worker goes through form.Invoke, and the completion handler restores the UI and then closes
 * the dialog or expands the trees.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using ElnoRa.Data.Alridex;

namespace Jalvavel.Forms.Plm.Ship
{
	public class FormAssociateMefManager : FormManager<FormAssociateMef>
	{
		#region Enums

		/// <summary>
		/// Passed as the worker argument and echoed back as its result, so the completion handler
		/// knows which phase finished.
		/// </summary>
		enum Action
		{
            Loading,
            Saving
		} 

		#endregion

		#region Fields

		/// <summary>
		/// Car whose shipment and package detail rows are reloaded and updated on save; it stays -1
		/// until the constructor sets it.
		/// </summary>
		private int carId = -1;
		private string carNumber;
		/// <summary>
		/// Source rows; each one becomes one AssociateMefNode during loading.
		/// </summary>
		private DataView associateMef;
		private NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table shipmentDetTable;
		private NormeLin.Plm.Ship.PackageDet.PackageDet_Table packageDetTable;
		/// <summary>
		/// Project group nodes of the OK tree, searched by ProjectId so each project gets a single
		/// group node; rebuilt on each load that has rows.
		/// </summary>
		private List<ProjectEntityNode> associateNodes;
		/// <summary>
		/// Project group nodes of the error tree, kept apart from those of the OK tree.
		/// </summary>
		private List<ProjectEntityNode> associateErrNodes;

		#endregion

		#region Properties

		public bool ShowIgnoreButton { get => form.btnIgnore.Visible; set => form.btnIgnore.Visible = value; }

		/// <summary>
		/// Hold the tables reloaded by the last save and stay null until a save has run.
		/// </summary>
		public NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table ShipmentDetTable => shipmentDetTable;

		public NormeLin.Plm.Ship.PackageDet.PackageDet_Table PackageDetTable => packageDetTable; 

		#endregion

		#region Constructors

		public FormAssociateMefManager(int carId, string carNam, DataView data)
		{
			this.carId = carId;
			carNumber = carNam;
			associateMef = data;
		} 

		#endregion

		#region Private Methods

		private void ProcessAction(Action action)
		{
            // Nothing starts while the form's error provider reports an error.
            if (!form.errorProviderForm.HasError)
            {
                Application.DoEvents();

                // RunWorkerAsync throws if the worker is already running, so a repeated Enter or
                // click while busy is ignored.
                if (form.bgwProcess.IsBusy)
                    return;

                form.Cursor = Cursors.WaitCursor;
                form.btnCancel.Enabled = false;
                
                form.tvAssociateMef.EnableWaitAnim = true;
                form.tvAssociateMefErr.EnableWaitAnim = true;
                form.bgwProcess.RunWorkerAsync(action);

                // The worker is busy at this point, so this disables OK until the completion
                // handler decides again.
                UpdateOkBtn();
            }
		}

		/// <summary>
		/// Runs on the worker thread. It builds every node off the UI thread, then adds them to the
		/// trees through form.Invoke in batches of 50, with Application.DoEvents after each batch
		/// so the UI stays responsive.
		/// </summary>
		private void LoadAssociateMef()
		{
			List<AssociateMefNode> associateMefNodes;

			if (associateMef != null && associateMef.Count > 0)
			{
				associateNodes = new List<ProjectEntityNode>();
				associateErrNodes = new List<ProjectEntityNode>();

				associateMefNodes = new List<AssociateMefNode>();

				foreach (DataRowView data in associateMef)
				{
                    var amNode = new AssociateMefNode(data);
                    // Each node builds its content with an image from form.ilNodes and reports
                    // selection changes so the OK button can be re-evaluated.
                    amNode.BuildNode(form.ilNodes.Images[aps.aicm(245172)]);
                    amNode.SelectionChanged += FormSelectionChanged;
                    associateMefNodes.Add(amNode);
				}

                if (associateMefNodes.Count > 0)
                {
                    var associatedOnWarnMefNodes = associateMefNodes.Where(amn => !amn.IsOnError);
                    if (associatedOnWarnMefNodes.Count() > 0)
                    {
                        // Example: 120 nodes not on error give batches starting at 0, 50 and 100,
                        // of sizes 50, 50 and 20. The query is deferred, so each Count() and Skip
                        // runs the Where again over all nodes.
                        for (int i = 0; i < associatedOnWarnMefNodes.Count(); i += 50)
                        {
                            var group = associatedOnWarnMefNodes.Skip(i).Take(50);

                            form.Invoke(new System.Action(() => { AddNodesInAssociatedTree(group); }));
                        }
                    }

                    // The nodes left over are those on error.
                    var associatedOnErrMefNodes = associateMefNodes.Except(associatedOnWarnMefNodes);
                    if (associatedOnErrMefNodes.Count() > 0)
                    {
                        for (int i = 0; i < associatedOnErrMefNodes.Count(); i += 50)
                        {
                            var group = associatedOnErrMefNodes.Skip(i).Take(50);

                            form.Invoke(new System.Action(() => { AddNodesInAssociatedErrTree(group); }));
                        }

                        // When every node is on error, only the error tree is shown; when none is,
                        // only the OK tree; with both kinds, both trees and the splitter stay
                        // visible.
                        if (associatedOnWarnMefNodes.Count() == 0)
                        {
                            form.Invoke(new System.Action(ShowOnlyErrTVAM));
                            return;
                        }
                    }
                    else
                    {
                        form.Invoke(new System.Action(ShowOnlyOkTVAM));
                    }
                }
			}
		}

		/// <summary>
		/// Appends each node under its project group, creating the group the first time a ProjectId
		/// is seen; must run on the UI thread.
		/// </summary>
		private void AddNodesInAssociatedTree(IEnumerable<AssociateMefNode> group)
		{
			foreach (var amNode in group)
			{
			    var node = associateNodes.Find(n => n.ProjectEntity.ProjectId == amNode.ProjectId);

                if (node == null)
                {
                    node = CreateProjectEntityNode(amNode);
                    associateNodes.Add(node);
                    form.tvAssociateMef.Nodes.Add(node);
                }

                node.Nodes.Add(amNode);
            }

            Application.DoEvents();
		}

        /// <summary>
        /// Same grouping as AddNodesInAssociatedTree, but for the error tree and its own group
        /// list.
        /// </summary>
        private void AddNodesInAssociatedErrTree(IEnumerable<AssociateMefNode> group)
        {
            foreach (var amNode in group)
            {
                var node = associateErrNodes.Find(n => n.ProjectEntity.ProjectId == amNode.ProjectId);

                if (node == null)
                {
                    node = CreateProjectEntityNode(amNode);
                    associateErrNodes.Add(node);
                    form.tvAssociateMefErr.Nodes.Add(node);
                }

                node.Nodes.Add(amNode);
            }

            Application.DoEvents();
        }

        /// <summary>
        /// The group node carries only the project id and name, taken from the first node seen for
        /// that project.
        /// </summary>
        private ProjectEntityNode CreateProjectEntityNode(AssociateMefNode amNode)
		{
			return new ProjectEntityNode(new Jalvavel.Processes.Base.Nesting.ProjectEntity
			{
				ProjectId = amNode.ProjectId,
				ProjectName = amNode.ProjectName
			}, true);
		}

        /// <summary>
        /// Runs on the worker thread. It reloads both detail tables for the car, takes selected LMF
        /// ids from the OK tree only, stamps them onto matching rows and saves through one
        /// SP_Database; nothing is saved when no node has a selection.
        /// </summary>
        private void PersistAssociateMef()
		{
			shipmentDetTable = NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetByCarId(carId, null);
			packageDetTable = NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.GetByCarId(carId, null);

			var sp_database = new NormeLin.SP_Database();

            var bradavanInfos = new Dictionary<DataRowView, int>();

            // The tree is read through form.Invoke because this method runs on the worker thread.
            // Each selected node maps its source row to the chosen LmfId, and a row reached twice
            // would make Dictionary.Add throw.
            form.Invoke(new System.Action(() =>
            {
                foreach (ProjectEntityNode item in form.tvAssociateMef.Nodes)
                {
                    foreach (AssociateMefNode sub_item in item.Nodes)
                    {
                        if (!sub_item.IsNoneItemSelected())
                            bradavanInfos.Add(sub_item.Tag as DataRowView, ((MefInfo)sub_item.SelectedValue).LmfId);
                    }
                }
            }));

            var doPersist = bradavanInfos.Count > 0;

            // Every shipment detail row matching a selected source row gets that source row's LMF
            // id.
            if (doPersist && shipmentDetTable!= null && shipmentDetTable.Count > 0)
            {
                sp_database.Add(shipmentDetTable);

                foreach (var data in bradavanInfos.Keys)
                {
                    var dataView = GetFilteredForLMF(shipmentDetTable.GetTable(), data);
                    if (dataView != null)
                    {
                        for (int i = 0; i < dataView.Count; i++)
                        {
                            var sdRow = dataView[i].Row.ToSpRow() as NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row;
                            if (sdRow != null) sdRow.LMF_ID = bradavanInfos[data];
                        }
                    }
                }
            }

            if (doPersist && packageDetTable!= null && packageDetTable.Count > 0)
            {
                sp_database.Add(packageDetTable);

                foreach (var data in bradavanInfos.Keys)
                {
                    var dataView = GetFilteredForLMF(packageDetTable.GetTable(), data);
                    if (dataView != null)
                    {
                        for (int i = 0; i < dataView.Count; i++)
                        {
                            var pkgRow = dataView[i].Row.ToSpRow() as NormeLin.Plm.Ship.PackageDet.PackageDet_Row;
                            if (pkgRow != null) {
                                pkgRow.LMF_ID = bradavanInfos[data];
                                // The shipment detail row found by the package's PKG_ID inherits
                                // the same id only if it has none yet, so an id set in the
                                // shipment pass above is kept.
                                var sdRow = shipmentDetTable?.FindPkg(pkgRow.PKG_ID.ToInt32());
                                if (sdRow != null)
                                {
                                    if (sdRow.LMF_ID.IsNullOrDbNull())
                                    {
                                        sdRow.LMF_ID = bradavanInfos[data];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // sp_database holds only the tables that were non-empty, so empty tables are never
            // saved.
            if (doPersist && sp_database.Count > 0)
                sp_database.Save();
        }

		/// <summary>
		/// Est appelée depuis PersistAssociateMef. Filtre la table dt pour n'avoir que les lignes où les champs item_id et itemRev_ID sont les mêmes que ceux de la ligne row
		/// </summary>
		/// <param name="dt">DataTable à filtrer, via un DataView</param>
		/// <param name="row">Ligne à laquelle on compare la DataTable pour déterminer les filtres</param>
		private DataView GetFilteredForLMF(DataTable dt, DataRowView row)
		{
            var dv = new DataView(dt);
			
			string strAlt = "0";
			
			// A row that is not an alternate filters on its own LMF_ALT_FNL_INDX, and an alternate
			// filters on 0. Example: ITE_ID_0 = 12, ITE_REV_ID_FK_0 = 3, LMF_ALT false and
			// LMF_ALT_FNL_INDX = 2 give TEAMS_PRD_REF_ID = 12 and TEAMS_PRD_REF_REV_ID = 3 and
			// LMF_ALT_FNL_INDX = 2.
			if (row["LMF_ALT"].ToBoolean(false) == false)
			{
				strAlt = row["LMF_ALT_FNL_INDX"].ToInt32().ToString();
			}

			dv.RowFilter = string.Format("TEAMS_PRD_REF_ID = {0} and TEAMS_PRD_REF_REV_ID = {1} and LMF_ALT_FNL_INDX = {2}",
				row["ITE_ID_0"].ToInt32(), row["ITE_REV_ID_FK_0"].ToInt32(), strAlt);
						
			// Returns null rather than an empty view when nothing matches, and callers skip null.
			if (dv.Count >= 1)
				return dv;

			return null;

		}

		/// <summary>
		/// Closes with Cancel when idle; while the worker runs, it only requests cancellation and
		/// the dialog stays open.
		/// </summary>
		private void OnBtnCancelClick(object sender, EventArgs e)
		{
			if (!form.bgwProcess.IsBusy)
			{
				form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			else
			{
				form.bgwProcess.CancelAsync();
			}
		}

		/// <summary>
		/// Behaves like Cancel but closes with Ignore.
		/// </summary>
		private void OnBtnIgnoreClick(object sender, EventArgs e)
		{
			if (!form.bgwProcess.IsBusy)
			{
                form.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			}
			else
			{
				form.bgwProcess.CancelAsync();
			}
		}

		private void OnBtnOkClick(object sender, EventArgs e)
		{
			ProcessAction(Action.Saving);
		}

		private void UpdateOkBtn()
		{
			form.btnOk.Enabled = !form.bgwProcess.IsBusy;
		}

		/// <summary>
		/// Enables OK only if at least one node in the OK tree has a selection; the error tree is
		/// not considered. The break leaves only the inner loop, but the result is already true by
		/// then.
		/// </summary>
		private void UpdateOkBtn2()
		{
			if (form.btnOk.Enabled)
				form.btnOk.Enabled = false;

			foreach (ProjectEntityNode item in form.tvAssociateMef.Nodes)
			{
				foreach(AssociateMefNode sub_item in item.Nodes)
				{
					if (!sub_item.IsNoneItemSelected())
					{
						form.btnOk.Enabled = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// The result echoes the argument so the completion handler can tell a save from a load.
		/// </summary>
		private void OnBgwProcessDoWork(object sender, DoWorkEventArgs e)
		{
			var action = (Action)e.Argument;
			switch (action)
			{
				case Action.Loading:
					LoadAssociateMef();
					break;
				case Action.Saving:
					PersistAssociateMef();
					break;
			}
			e.Result = e.Argument;
		}

		/// <summary>
		/// Runs on the UI thread after either phase. An exception thrown in the worker arrives in
		/// e.Error, is shown, and closes the dialog with Cancel; after a load, all group nodes are
		/// expanded instead.
		/// </summary>
		private void OnBgwProcessRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			UpdateOkBtn2();

			form.Cursor = Cursors.Default;

			form.btnCancel.Enabled = true;
			form.tvAssociateMefErr.EnableWaitAnim = false;
			form.tvAssociateMef.EnableWaitAnim = false;

			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
                form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
			}

			if ((Action)e.Result == Action.Saving)
			{
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
				return;
			}

			form.Invoke(new System.Action(() =>
			{
				var expandNodes = form.tvAssociateMef.Nodes.OfType<ProjectEntityNode>().ToList();
				expandNodes.ForEach(node => node.ExpandAll());

				var expandErrNodes = form.tvAssociateMefErr.Nodes.OfType<ProjectEntityNode>().ToList();
				expandErrNodes.ForEach(node => node.ExpandAll());
			}));
		}

		/// <summary>
		/// Enter and Escape act like OK and Cancel, but only while those buttons are enabled, so
		/// neither fires during work.
		/// </summary>
		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				if (form.btnOk.Enabled)
					OnBtnOkClick(form.btnOk, new EventArgs());
			}
			else if (e.KeyData == Keys.Escape)
			{
				if (form.btnCancel.Enabled)
					OnBtnCancelClick(form.btnCancel, new EventArgs());
			}
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			ProcessAction(Action.Loading);
		}

		private void FormSelectionChanged(object sender, EventArgs e)
		{
			UpdateOkBtn2();
		}

		/// <summary>
		/// The error tree fills the form while the OK tree and the splitter are hidden.
		/// </summary>
		private void ShowOnlyErrTVAM()
		{
			form.tvAssociateMefErr.Dock = DockStyle.Fill;
			form.tvAssociateMef.Visible = false;
			form.expandableSplitter1.Visible = false;
		}

		/// <summary>
		/// Hides the error tree and locks the splitter collapsed so it cannot be reopened.
		/// </summary>
		private void ShowOnlyOkTVAM()
		{
			form.tvAssociateMefErr.Visible = false;
			form.expandableSplitter1.Visible = false;
			form.expandableSplitter1.Expandable = false;
			form.expandableSplitter1.Expanded = false;
		} 

		#endregion

		#region Overriden Methods

		/// <summary>
		/// Loading is hooked to Shown, so it starts once the dialog is visible.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			form.bgwProcess.DoWork += OnBgwProcessDoWork;
			form.bgwProcess.RunWorkerCompleted += OnBgwProcessRunWorkerCompleted;
			form.Shown += OnFormLoad;

			form.btnOk.Click += OnBtnOkClick;
			form.btnCancel.Click += OnBtnCancelClick;
			form.btnIgnore.Click += OnBtnIgnoreClick;

			form.KeyDown += OnFormKeyDown;
		}

		/// <summary>
		/// Detaches the same handlers that HandleEvents attaches.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			form.bgwProcess.DoWork -= OnBgwProcessDoWork;
			form.bgwProcess.RunWorkerCompleted -= OnBgwProcessRunWorkerCompleted;
			form.Shown -= OnFormLoad;

			form.btnOk.Click -= OnBtnOkClick;
			form.btnCancel.Click -= OnBtnCancelClick;
			form.btnIgnore.Click -= OnBtnIgnoreClick;

			form.KeyDown -= OnFormKeyDown;
		}

		public override void Load()
		{
			base.Load();
		}

		protected override void Trad()
		{
			base.Trad();

			// Only the window title is translated here.
			form.Text = Traduction.TradWord(form.Text);
		}

		public override void Dispose()
		{
			base.Dispose();

		} 

		#endregion
	}
}
