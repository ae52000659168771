/*
 * Loads production control jobs into the dialog's checkbox list, keeps the user to one ticked job,
 * and hands back the ticked job keys. Either constructor sorts its input numerically, fills the
 * rows, stores each job's key in the item's Name, then adds the columns. HandleEvents and
 * UnhandleEvents attach and detach the same two handlers. After the OK click sets DialogResult.OK,
 * the caller reads SelectedProductionControlJobs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ElnoRa;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
	#region FormSelectProductionControlJobsManager
	public sealed class FormSelectProductionControlJobsManager : FormBaseDialogManager<FormSelectProductionControlJobs>
	{
		#region Properties
		/// <summary>
		/// Reads each checked item's Name, which the constructors set to the job key or PCID. An
		/// empty list means nothing was ticked.
		/// </summary>
		public List<string> SelectedProductionControlJobs
		{
			get
			{
				var selJobs = new List<string>();
				foreach (ListViewItem selectedProdCtrlJob in Form.lvProductionControlJobs.ListView.CheckedItems)
					selJobs.Add(selectedProdCtrlJob.Name);
				return selJobs;
			}
		}		
		#endregion	
	
		
		#region C'tors
		/// <summary>
		/// The key becomes the item's text and Name, and the value fills the second column; both
		/// columns are added after filling and kept in controlExceptionList.
		/// </summary>
		public FormSelectProductionControlJobsManager(Dictionary<string, string> productionControlDic)
		{
			try
			{
				Form.lvProductionControlJobs.BeginUpdate();
				Form.lvProductionControlJobs.ListView.Items.Clear();

				// Ordering goes through ToInt32, so "9" sorts before "10", where a plain string
				// sort would put "10" first.
				foreach (var prodJob in productionControlDic.OrderBy(k => k.Key.ToInt32(int.MaxValue)))
				{
					var item = new ListViewItem();
					item.Text = prodJob.Key;			
					item.Name = prodJob.Key;			
					item.SubItems.Add(new ListViewItem.ListViewSubItem(item, prodJob.Value));
					item.Checked = false;
					Form.lvProductionControlJobs.ListView.Items.Add(item);
				}
			} catch (Exception exc)
			{
				// A failure part-way clears every row instead of leaving a partial list. The
				// finally block still calls EndUpdate, so the BeginUpdate above is always matched.
				Form.lvProductionControlJobs.ListView.Items.Clear();
				ElnoRa.MessageBox.Show(exc);
			} finally
			{
				Form.lvProductionControlJobs.EndUpdate();
			}
			
			form.lvProductionControlJobs.ListView.Columns.Add("Production Control Jobs", 200); 
			form.lvProductionControlJobs.ListView.Columns.Add("Job Description", 200); 
			this.controlExceptionList = new List<object>(new []{form.lvProductionControlJobs.ListView.Columns[0], form.lvProductionControlJobs.ListView.Columns[1]});
		}

		/// <summary>
		/// Rows show PCID, job number, description and cut list count, and every column ends up in
		/// controlExceptionList.
		/// </summary>
		public FormSelectProductionControlJobsManager(IEnumerable<ControlJobListItem> prodCtrlJobs2ChooseFrom)
		{
			try
			{
				Form.lvProductionControlJobs.BeginUpdate();
				Form.lvProductionControlJobs.ListView.Items.Clear();

				// show pc id ascending as default
				foreach (var prodJob in prodCtrlJobs2ChooseFrom.OrderBy(cj => cj.PCID.ToInt32(int.MaxValue)))
				{
					var item = new ListViewItem();
					// Name holds the PCID, and Text shows it in the first column.
					item.Name = prodJob.PCID;
					item.Text = prodJob.PCID;
					item.SubItems.Add(new ListViewItem.ListViewSubItem(item, prodJob.JobNumer));
					item.SubItems.Add(new ListViewItem.ListViewSubItem(item, prodJob.JobDesc));
					item.SubItems.Add(new ListViewItem.ListViewSubItem(item, prodJob.CutListCnt));
					item.Checked = false;
					Form.lvProductionControlJobs.ListView.Items.Add(item);
				}
			}
			catch (Exception exc)
			{
				Form.lvProductionControlJobs.ListView.Items.Clear();
				ElnoRa.MessageBox.Show(exc);
			}
			finally
			{
				Form.lvProductionControlJobs.EndUpdate();
			}

			form.lvProductionControlJobs.ListView.Columns.Add("Prod. Ctrl. Jobs", 100);
			form.lvProductionControlJobs.ListView.Columns.Add("Job Number", 100);
			form.lvProductionControlJobs.ListView.Columns.Add("Job Description", 220);
			form.lvProductionControlJobs.ListView.Columns.Add("Cut list count", 80);
			this.controlExceptionList = new List<object>(form.lvProductionControlJobs.ListView.Columns.Cast<object>());
		}
		#endregion	

	
		#region Methods
		protected override void HandleEvents()
		{
			base.HandleEvents();

			Form.btnOk.Click += BtnOk_Click;
			Form.lvProductionControlJobs.ListView.ItemChecked += ListView_ItemChecked;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			Form.btnOk.Click -= BtnOk_Click;
			Form.lvProductionControlJobs.ListView.ItemChecked -= ListView_ItemChecked;
			
		}
		#endregion
		#region EventHandler
		/// <summary>
		/// DialogResult.OK is set before closing, so the caller can tell a confirmed choice from a
		/// dismissed dialog.
		/// </summary>
		void BtnOk_Click(object sender, EventArgs e)
		{
			Form.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		/// <summary>
		/// When a new tick leaves two items checked, every item is unchecked and only a single
		/// selected row is ticked again. Example: A is ticked and the user ticks the selected row
		/// B; the count is 2, so all are cleared and B is re-ticked, and the nested event sees 1
		/// and stops. With no single selected row, nothing stays ticked.
		/// </summary>
		void ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (Form.lvProductionControlJobs.ListView.CheckedItems.Count > 1)
			{
				foreach (ListViewItem currItem in Form.lvProductionControlJobs.ListView.Items)
				{
					currItem.Checked = false;
				}

				if (Form.lvProductionControlJobs.ListView.SelectedItems != null && Form.lvProductionControlJobs.ListView.SelectedItems.Count == 1)
				{
					foreach (ListViewItem item in Form.lvProductionControlJobs.ListView.SelectedItems)
						item.Checked = true;
				}
			}
		}
		#endregion
	}
	#endregion

	#region ControlJobListItem
	/// <summary>
	/// Holds one job's fields as strings; the second manager constructor reads PCID, JobNumer,
	/// JobDesc and CutListCnt.
	/// </summary>
	public class ControlJobListItem
	{
		#region Properties

		string pcID;
		public string PCID
		{
			get => pcID;
			set => pcID = value;
		}
			
		string jobNumer;
		public string JobNumer
		{
			get => jobNumer;
			set => jobNumer = value;
		}

		string jobDesc;
		public string JobDesc
		{
			get => jobDesc;
			set => jobDesc = value;
		}

		string jobLocation;
		public string JobLocation
		{
			get => jobLocation;
			set => jobLocation = value;
		}

		string cutListCnt;
		public string CutListCnt
		{
			get => cutListCnt;
			set => cutListCnt = value;
		}
		#endregion Properties

		#region C'tors
		public ControlJobListItem()
		{}

		public ControlJobListItem(string PCID, string JobNumer, string JobDesc, string JobLocation, string CutListCnt)
		{
			this.PCID = PCID;
			this.JobNumer = JobNumer;
			this.JobDesc = JobDesc;
			this.JobLocation = JobLocation;
			this.CutListCnt = CutListCnt;
		}
		#endregion C'tors
	}
	#endregion
}
