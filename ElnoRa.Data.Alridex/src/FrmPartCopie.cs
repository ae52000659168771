/*
 * A dialog that copies one part, or a set of parts, from a source project, drawing and assembly
 * into a target assembly. A caller fills it through one of the two SelectElement overloads, and
 * the choice of overload decides whether _elements is null, one item or several. The search boxes
 * get their queries on Enter, narrowed by the parent levels that ReadSourceIds or ReadTargetIds
 * read back from the controls. Changing a parent resets its children, and every change calls
 * UpdateOkButton. The OK button packs the control values into an array for bgwCopy, whose DoWork
 * copies the parts, recalculates the master part and saves; RunWorkerCompleted then closes the
 * form or shows the error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
namespace ElnoRa.Data.Alridex
{
	/// <summary>
	/// The outcome is reported through DialogResult: OK is set only after a copy finishes with no
	/// error and no cancellation, and Cancel is set by BtnCancel_Click.
	/// </summary>
	public class FrmPartCopie : SpOffice2007Form
	{
		/// <summary>
		/// Null when opened through the four-Element overload; otherwise it holds the selected
		/// elements, and its Count picks single-part or multi-part mode in UpdateOkButton and
		/// BgwCopy_DoWork.
		/// </summary>
		private ContractElementDefCollection _elements;
		/// <summary>
		/// The source ids are refreshed by ReadSourceIds each time a source search box is entered;
		/// -1 means nothing is selected at that level.
		/// </summary>
		private int _sourceProjectId;
		private int _sourceDrawingId;
		private int _sourceAssemblyId;
		private int _sourcePartId;
		/// <summary>
		/// The target ids are refreshed by ReadTargetIds on Enter of the target drawing or assembly
		/// box, with the same -1 convention as the source ids.
		/// </summary>
		private int _targetProjectId;
		private int _targetDrawingId;
		private int _targetAssemblyId;
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx pnlTotal;
		private DevComponents.DotNetBar.Controls.GroupPanel gpTarget;
		private DevComponents.DotNetBar.Controls.GroupPanel gpSource;
		private DevComponents.DotNetBar.PanelEx pnlTargetDrawing;
		private ElnoRa.Data.DBSearchTextBox txtTargetDrawing;
		private DevComponents.DotNetBar.LabelX lblTargetDrawing;
		private DevComponents.DotNetBar.PanelEx pnlSourceDrawing;
		private ElnoRa.Data.DBSearchTextBox txtSourceDrawing;
		private DevComponents.DotNetBar.LabelX lblSourceDrawing;
		/// <summary>
		/// Runs the copy off the UI thread; InitializeComponent enables cancellation and wires
		/// DoWork and RunWorkerCompleted.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bgwCopy;
		private DevComponents.DotNetBar.PanelEx pnlSourceAssembly;
		private ElnoRa.Data.DBSearchTextBox txtSourceAssembly;
		private DevComponents.DotNetBar.LabelX lblSourceAssembly;
		private DevComponents.DotNetBar.PanelEx pnlSourceProject;
		private ElnoRa.Data.DBSearchTextBox txtSourceProject;
		private DevComponents.DotNetBar.LabelX lblSourceProject;
		private DevComponents.DotNetBar.PanelEx pnlTargetProject;
		private ElnoRa.Data.DBSearchTextBox txtTargetProject;
		private DevComponents.DotNetBar.LabelX lblTargetProject;
		private DevComponents.DotNetBar.PanelEx pnlQuantity;
		private ElnoRa.SpIntegerInput txtQuantity;
		private DevComponents.DotNetBar.LabelX lblQuantity;
		private DevComponents.DotNetBar.PanelEx pnlTargetAssembly;
		private ElnoRa.Data.DBSearchTextBox txtTargetAssembly;
		private DevComponents.DotNetBar.LabelX lblTargetAssembly;
		private DevComponents.DotNetBar.PanelEx pnlNewName;
		private ElnoRa.SPTextBox txtNewName;
		private DevComponents.DotNetBar.LabelX lblNewName;
		private DevComponents.DotNetBar.PanelEx pnlSourcePart;
		private ElnoRa.Data.DBSearchTextBox txtSourcePart;
		private DevComponents.DotNetBar.LabelX lblSourcePart;
		private DevComponents.DotNetBar.Bar barAction;
		private DevComponents.DotNetBar.ButtonItem btnOk;
		private DevComponents.DotNetBar.ButtonItem btnCancel;
		public FrmPartCopie()
		{
			this.InitializeComponent();
			// OK starts disabled and is enabled only by UpdateOkButton once the required fields
			// are set.
			this.btnOk.Enabled = false;
			// -1 is the no-selection value that every id check in this form tests for.
			this.txtSourceProject.ValeurCleInt = -1;
			this.txtSourceDrawing.ValeurCleInt = -1;
			this.txtSourceAssembly.ValeurCleInt = -1;
			this.txtSourcePart.ValeurCleInt = -1;
			this.txtTargetProject.ValeurCleInt = -1;
			this.txtTargetDrawing.ValeurCleInt = -1;
			this.txtTargetAssembly.ValeurCleInt = -1;
			// Translation runs after InitializeComponent so that it acts on the texts the designer
			// set.
			ElnoRa.SP_Traduction.Trad_Form(this);
			this.Text = ValvoNia.Base.Traduction.TradWord(this.Text);
			// The new name is limited to 31 characters and the quantity to 9999; the designer sets
			// the minimum quantity to 1.
			this.txtNewName.MaxLength = 31;
			this.txtQuantity.MaxValue = 9999;
		}
		private void BtnOk_Click(object sender, System.EventArgs e)
		{
			// UpdateOkButton is called again here because Return also reaches this handler through
			// RaiseClick, and the button state may be stale; IsBusy keeps a second copy from
			// starting while one is running.
			if (this.UpdateOkButton() && this.btnOk.Enabled && !this.bgwCopy.IsBusy && this.Validate())
			{
				// The button stays disabled until the worker completes; it is re-enabled only on
				// error, since success closes the form.
				this.btnOk.Enabled = false;
				// RunWorkerCompleted restores the arrow cursor, whatever the outcome.
				this.Cursor = Cursors.WaitCursor;
				// DoWork reads this array by position, so the order must stay as it is: target
				// assembly id and text, source part id and text, new name, quantity. For example {
				// 42, "ASM-A", 7, "P-7", "P-7B", 3 } copies part 7 into assembly 42 as P-7B with
				// quantity 3.
				this.bgwCopy.RunWorkerAsync(new object[] { this.txtTargetAssembly.ValeurCleInt, this.txtTargetAssembly.Text.Trim(), this.txtSourcePart.ValeurCleInt, this.txtSourcePart.Text.Trim(), this.txtNewName.Text.Trim(), this.txtQuantity.Value });
			}
		}
		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			// The Enabled check matters because Escape also reaches this handler through
			// RaiseClick.
			if (this.btnCancel.Enabled)
			{
				// DialogResult is set before Close so that a worker finishing later sees Cancel in
				// RunWorkerCompleted and does not replace it with OK.
				this.DialogResult = DialogResult.Cancel;
				if (this.bgwCopy.IsBusy)
				{
					// Cancellation is only requested; DoWork checks CancellationPending before
					// copying, so a copy already under way goes on to the end after the form closes.
					this.bgwCopy.CancelAsync();
				}
				this.Close();
			}
		}
		private void TxtSourceProject_Enter(object sender, System.EventArgs e)
		{
			// The source box uses a different project query from the target box, though both are
			// built for the current company.
			this.txtSourceProject.Requete = NormeLin.Base.Project.Project_Factory.RequeteIdNamProjectWithoutStdProject(ValvoNia.Base.CurrentCompany.ID);
		}
		private void TxtSourceDrawing_Enter(object sender, System.EventArgs e)
		{
			// The drawing list is limited to the chosen project; with no project, -1 is passed to
			// the query.
			this.ReadSourceIds();
			if (this._sourceProjectId != -1)
			{
				this.txtSourceDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(this._sourceProjectId, true);
				return;
			}
			this.txtSourceDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(-1, true);
		}
		private void TxtSourceAssembly_Enter(object sender, System.EventArgs e)
		{
			// The assembly list narrows by drawing first, then by project; with neither chosen, -1
			// goes to the drawing query.
			this.ReadSourceIds();
			if (this._sourceDrawingId != -1)
			{
				this.txtSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(this._sourceDrawingId, true);
				return;
			}
			if (this._sourceProjectId != -1)
			{
				this.txtSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForProject(this._sourceProjectId, true);
				return;
			}
			this.txtSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(-1, true);
		}
		/// <summary>
		/// The part list narrows by the most specific source level chosen: assembly, then drawing,
		/// then project.
		/// </summary>
		private void TxtSourcePart_Enter(object sender, System.EventArgs e)
		{
			this.ReadSourceIds();
			if (this._sourceAssemblyId != -1)
			{
				this.txtSourcePart.Requete = NormeLin.Plm.Part.Part_Factory.sRequeteIdNamForAssembly(this._sourceAssemblyId, true, false);
				return;
			}
			if (this._sourceDrawingId != -1)
			{
				this.txtSourcePart.Requete = NormeLin.Plm.Part.Part_Factory.sRequeteIdNamForDrawing(this._sourceDrawingId, false, false);
				return;
			}
			if (this._sourceProjectId != -1)
			{
				this.txtSourcePart.Requete = NormeLin.Plm.Part.Part_Factory.sRequeteIdNamForProjectWithoutSubAssembly(this._sourceProjectId, true, false);
				return;
			}
			this.txtSourcePart.Requete = NormeLin.Plm.Part.Part_Factory.sRequeteIdNamForProjectWithoutSubAssembly(-1, true, false);
		}
		private void TxtTargetProject_Enter(object sender, System.EventArgs e)
		{
			// The target project list comes from the company query that SelectElement also uses
			// for both project boxes.
			this.txtTargetProject.Requete = NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectForCompany(ValvoNia.Base.CurrentCompany.ID, true);
		}
		private void TxtTargetDrawing_Enter(object sender, System.EventArgs e)
		{
			// The ids are read again from the controls so that the query reflects the latest
			// parent selection, not a cached one.
			this.ReadTargetIds();
			if (this._targetProjectId != -1)
			{
				this.txtTargetDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(this._targetProjectId, true);
				return;
			}
			this.txtTargetDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(-1, true);
		}
		private void TxtTargetAssembly_Enter(object sender, System.EventArgs e)
		{
			// The target assembly list narrows like the source one, except that with no parent
			// chosen the -1 goes to the project query instead of the drawing query.
			this.ReadTargetIds();
			if (this._targetDrawingId != -1)
			{
				this.txtTargetAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(this._targetDrawingId, true);
				return;
			}
			if (this._targetProjectId != -1)
			{
				this.txtTargetAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForProject(this._targetProjectId, true);
				return;
			}
			this.txtTargetAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForProject(-1, true);
		}
		/// <summary>
		/// Wired to the form (KeyPreview is on) and to several controls, so a key pressed in one of
		/// those controls can reach this handler twice; the Enabled and IsBusy guards in
		/// BtnOk_Click keep the second Return from starting another copy.
		/// </summary>
		private void Control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				// RaiseClick goes through BtnOk_Click, so Return is subject to the same checks as
				// a mouse click.
				this.btnOk.RaiseClick();
				return;
			}
			if (e.KeyData == Keys.Escape)
			{
				this.btnCancel.RaiseClick();
			}
		}
		private void BgwCopy_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Set only in the branch where no element collection was given; the master-part step
			// below tests it.
			ContractElement sourcePart = null;
			// This is the array built on the UI thread in BtnOk_Click; no control is touched from
			// this worker thread.
			object[] values = (object[])e.Argument;
			// Cancellation is checked once, before any copy; after this point the worker runs to
			// the end.
			if (this.bgwCopy.CancellationPending)
			{
				e.Cancel = true;
				return;
			}
			// Built from the control values read on the UI thread when the copy was started, so
			// later edits to the search boxes do not change the target assembly.
			ContractElement targetAssembly = new ContractElement(ValvoNia.Base.Enums.Level.Assembly, System.Convert.ToInt32(values[0]), ValvoNia.Base.ProjectGuid.Null, (string)values[1]);
			if (this._elements == null)
			{
				sourcePart = new ContractElement(ValvoNia.Base.Enums.Level.Part, System.Convert.ToInt32(values[2]), ValvoNia.Base.ProjectGuid.Null, (string)values[3]);
				// The last three arguments are the same constants in every call in this method.
				NormeLin.Base.Contract.Contract_Factory.CopieContractElements(sourcePart, targetAssembly, (string)values[4], System.Convert.ToInt32(values[5]), false, null, -1);
			}
			else
			{
				// A one-item collection is copied from the dialog fields rather than from the
				// element, so any edits to name, quantity or source part made in the dialog apply.
				if (this._elements.Count == 1)
				{
					ContractElement singlePart = new ContractElement(ValvoNia.Base.Enums.Level.Part, System.Convert.ToInt32(values[2]), ValvoNia.Base.ProjectGuid.Null, (string)values[3]);
					// As in the null-collection path, the name is passed trimmed.
					NormeLin.Base.Contract.Contract_Factory.CopieContractElements(singlePart, targetAssembly, (string)values[4], System.Convert.ToInt32(values[5]), false, null, -1);
				}
				else
				{
					// In multi-part mode the dialog's name and quantity are ignored, and every
					// element goes to the same target assembly.
					for (int i = 0; i < this._elements.Count; i++)
					{
						// Each element keeps its own source name and takes its quantity from Tag,
						// which must convert to an integer or the worker fails and the error is
						// shown.
						NormeLin.Base.Contract.Contract_Factory.CopieContractElements(this._elements[i].Level5, targetAssembly, this._elements[i].Level5.Name, System.Convert.ToInt32(this._elements[i].Tag), false, null, -1);
					}
				}
			}
			// The recalculation runs only when the production module is absent or the target
			// assembly is not in production; otherwise the copied parts are saved but the master
			// part is left as it was.
			if (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager) || !NormeLin.Plm.Assembly.Assembly_Factory.IsAssemblyInProduction(targetAssembly.ID))
			{
				// The assembly, its parts, and all profiles and materials are loaded after the
				// copy, so the part table already contains the new parts.
				NormeLin.Plm.Assembly.Assembly_Table assembly_Table = NormeLin.Plm.Assembly.Assembly_Factory.GetById(targetAssembly.ID, false);
				NormeLin.Plm.Part.Part_Table part_Table = NormeLin.Plm.Part.Part_Factory.GetByAssId(targetAssembly.ID, true, false, false, false, null, false, false, ValvoNia.Base.Enums.CheckPartFilter.None);
				NormeLin.Base.Profile.Profile_Table profile = NormeLin.Base.Profile.Profile_Factory.GetAll(null);
				NormeLin.Base.Material.Material_Table mat = NormeLin.Base.Material.Material_Factory.GetAll(null);
				// Recalculation needs exactly one assembly row and at least one part; if either is
				// missing nothing is saved here, although the copy itself has already been done.
				if (assembly_Table != null && assembly_Table.Count == 1)
				{
					if (part_Table != null && part_Table.Count > 0)
					{
						// This is the single assembly row checked above; its master part fields
						// are the ones that Save writes back.
						NormeLin.Plm.Assembly.Assembly_Row first = assembly_Table.GetFirst();
						if (ValvoNia.Base.Param.MasterAuto == ValvoNia.Base.Enums.PartMasterAuto.No)
						{
							// When the master part is not set automatically, the part rows are
							// first filled with quantities for this assembly, ahead of the master
							// part calculation.
							NormeLin.Plm.Part.Part_Factory.FillPartTableWithKeyrQty(part_Table, targetAssembly.ID);
						}
						NormeLin.Plm.Part.Part_Row part_Row;
						// sourcePart is set only in the path where no element collection was
						// given, so both the one-element and the multi-element paths always take
						// the else branch and hand every part of the target assembly to
						// SetMasterPartAuto.
						if (first.ASS_PRI != System.DBNull.Value && first.ASS_PRI != null && sourcePart != null && (part_Row = part_Table.FindPrimaryKey(new object[]
						{
							sourcePart.ID
						})) != null)
						{
							// The row whose key equals the assembly's ASS_PRI is passed along with
							// the row found for the source part's id among the target assembly's
							// parts.
							NormeLin.Plm.Part.Part_Row part_Row2 = part_Table.FindPrimaryKey(new object[]
							{
								first.ASS_PRI
							});
							first.SetMasterPartAuto(part_Row2, part_Row, profile, mat);
						}
						else
						{
							System.Collections.Generic.List<NormeLin.Plm.SOLVEVAN_MasterPartRow> list = new System.Collections.Generic.List<NormeLin.Plm.SOLVEVAN_MasterPartRow>();
							// The part table is read through its SortableBindingList view, and
							// every row is copied into a plain list for SetMasterPartAuto.
							using (System.Collections.Generic.IEnumerator<NormeLin.Plm.Part.Part_Row> enumerator = ((ValvoNia.Base.Collections.SortableBindingList<NormeLin.Plm.Part.Part_Row>)part_Table).GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									NormeLin.Plm.Part.Part_Row item = enumerator.Current;
									list.Add(item);
								}
							}
							// With no current master row given, every part of the target assembly
							// is offered as a candidate.
							first.SetMasterPartAuto(null, list, profile, mat);
						}
						// Only the assembly table is saved here; the copied parts were already
						// written by CopieContractElements.
						NormeLin.Plm.Assembly.Assembly_Factory.Save(assembly_Table);
					}
				}
			}
		}
		private void BgwCopy_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			this.Cursor = Cursors.Arrow;
			// Errors thrown in DoWork, including from the copy, arrive here; the dialog stays open
			// so the user can retry.
			if (e.Error != null)
			{
				// The worker exception is wrapped in SP_SQLDatabaseException for display, and OK
				// is enabled again so the user can retry.
				MessageBox.Show(new NormeLin.SP_SQLDatabaseException(e.Error));
				this.btnOk.Enabled = true;
				return;
			}
			// The form is already closing after a cancel, so nothing is changed here.
			if (e.Cancelled || this.DialogResult == DialogResult.Cancel)
			{
				return;
			}
			// Success is the only path that sets OK and closes the form from here.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		/// <summary>
		/// Raises the cancel button click on Escape, so the Enabled check in BtnCancel_Click still
		/// applies.
		/// </summary>
		private void EscapeKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				this.btnCancel.RaiseClick();
			}
		}
		/// <summary>
		/// Calls the cancel handler directly instead of through RaiseClick; the handler still
		/// checks btnCancel.Enabled.
		/// </summary>
		private void CancelOnEscape_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				this.BtnCancel_Click(this, new System.EventArgs());
			}
		}
		/// <summary>
		/// Choosing a new project clears drawing, assembly and part below it so no stale child id
		/// from another project survives; the same cascade applies on each level below.
		/// </summary>
		private void TxtSourceProject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only a change of the key value triggers the reset; other property notifications from
			// the search box are ignored.
			if (e.PropertyName == "ValeurCleInt")
			{
				this.txtSourceDrawing.ValeurCleInt = -1;
				this.txtSourceAssembly.ValeurCleInt = -1;
				this.txtSourcePart.ValeurCleInt = -1;
				this.UpdateOkButton();
			}
		}
		private void TxtSourceDrawing_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ValeurCleInt")
			{
				this.txtSourceAssembly.ValeurCleInt = -1;
				this.txtSourcePart.ValeurCleInt = -1;
				this.UpdateOkButton();
			}
		}
		private void TxtSourceAssembly_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ValeurCleInt")
			{
				// An assembly change clears only the part, its one child level.
				this.txtSourcePart.ValeurCleInt = -1;
				this.UpdateOkButton();
				return;
			}
		}
		private void TxtTargetProject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ValeurCleInt")
			{
				// A target project change clears the drawing and assembly below it, the same
				// cascade as on the source side.
				this.txtTargetDrawing.ValeurCleInt = -1;
				this.txtTargetAssembly.ValeurCleInt = -1;
				this.UpdateOkButton();
			}
		}
		private void TxtTargetDrawing_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ValeurCleInt")
			{
				this.txtTargetAssembly.ValeurCleInt = -1;
				this.UpdateOkButton();
				return;
			}
		}
		/// <summary>
		/// The target assembly has no child level, so it only re-evaluates the OK button.
		/// </summary>
		private void TxtTargetAssembly_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ValeurCleInt")
			{
				this.UpdateOkButton();
				return;
			}
		}
		private void TxtSourcePart_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ValeurCleInt")
			{
				this.UpdateOkButton();
				return;
			}
		}
		/// <summary>
		/// Picking a key from the list also re-evaluates OK, in addition to the PropertyChanged
		/// handler.
		/// </summary>
		private void TxtSourcePart_KeySelected(object sender, ElnoRa.Data.KeySelectedEventArgs e)
		{
			this.UpdateOkButton();
		}
		/// <summary>
		/// Each keystroke in the name re-evaluates OK, because an empty name blocks single-part
		/// mode.
		/// </summary>
		private void TxtNewName_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateOkButton();
		}
		/// <summary>
		/// Every id is reset to -1 first, so a cleared or DBNull control reads as no selection
		/// instead of keeping an older value.
		/// </summary>
		private void ReadTargetIds()
		{
			this._targetProjectId = -1;
			this._targetDrawingId = -1;
			this._targetAssemblyId = -1;
			// Each level is read on its own, and a DBNull or null key leaves the -1 set above in
			// place.
			if (this.txtTargetAssembly.ValeurCleInt != System.DBNull.Value && this.txtTargetAssembly.ValeurCleInt != null)
			{
				this._targetAssemblyId = System.Convert.ToInt32(this.txtTargetAssembly.ValeurCleInt);
			}
			if (this.txtTargetDrawing.ValeurCleInt != System.DBNull.Value)
			{
				if (this.txtTargetDrawing.ValeurCleInt != null)
				{
					this._targetDrawingId = System.Convert.ToInt32(this.txtTargetDrawing.ValeurCleInt);
				}
			}
			if (this.txtTargetProject.ValeurCleInt != System.DBNull.Value)
			{
				if (this.txtTargetProject.ValeurCleInt != null)
				{
					this._targetProjectId = System.Convert.ToInt32(this.txtTargetProject.ValeurCleInt);
				}
			}
		}
		private void ReadSourceIds()
		{
			this._sourceProjectId = -1;
			this._sourceDrawingId = -1;
			this._sourceAssemblyId = -1;
			this._sourcePartId = -1;
			if (this.txtSourceAssembly.ValeurCleInt != System.DBNull.Value && this.txtSourceAssembly.ValeurCleInt != null)
			{
				this._sourceAssemblyId = System.Convert.ToInt32(this.txtSourceAssembly.ValeurCleInt);
			}
			if (this.txtSourceDrawing.ValeurCleInt != System.DBNull.Value)
			{
				if (this.txtSourceDrawing.ValeurCleInt != null)
				{
					this._sourceDrawingId = System.Convert.ToInt32(this.txtSourceDrawing.ValeurCleInt);
				}
			}
			if (this.txtSourceProject.ValeurCleInt != System.DBNull.Value)
			{
				if (this.txtSourceProject.ValeurCleInt != null)
				{
					this._sourceProjectId = System.Convert.ToInt32(this.txtSourceProject.ValeurCleInt);
				}
			}
			if (this.txtSourcePart.ValeurCleInt != System.DBNull.Value && this.txtSourcePart.ValeurCleInt != null)
			{
				this._sourcePartId = System.Convert.ToInt32(this.txtSourcePart.ValeurCleInt);
			}
		}
		/// <summary>
		/// Sets btnOk.Enabled and returns the same value. For example, with a collection of three
		/// and target assembly 42, singleElement is false, the first test is skipped and OK is
		/// enabled even with an empty name; with a null collection, part 7, assembly 42 and an
		/// empty name, the first test disables it.
		/// </summary>
		private bool UpdateOkButton()
		{
			// A null collection counts as a single element, so a dialog opened through the
			// four-Element overload follows the same rules as a one-item collection.
			bool singleElement = ((this._elements != null && this._elements.Count == 1) || this._elements == null);
			bool hasSourcePart = this.txtSourcePart.ValeurCleInt != System.DBNull.Value && this.txtSourcePart.ValeurCleInt != null && Convert.ToInt32(this.txtSourcePart.ValeurCleInt) != -1;
			bool hasTargetAssembly = this.txtTargetAssembly.ValeurCleInt != System.DBNull.Value && this.txtTargetAssembly.ValeurCleInt != null && Convert.ToInt32(this.txtTargetAssembly.ValeurCleInt) != -1;
			bool hasNewName = !string.IsNullOrEmpty(this.txtNewName.Text);
			// In single-element mode a source part, a target assembly and a new name are all
			// required; a value of -1, null or DBNull counts as no selection.
			if (singleElement && (!hasSourcePart || !hasTargetAssembly || !hasNewName))
			{
				this.btnOk.Enabled = false;
				return false;
			}
			// With several elements only the target assembly is needed, because each element
			// supplies its own name and quantity.
			if ((!singleElement & hasTargetAssembly) || (this._elements != null & hasTargetAssembly & hasNewName) || (this._elements == null & hasTargetAssembly & hasSourcePart & hasNewName))
			{
				this.btnOk.Enabled = true;
				return true;
			}
			this.btnOk.Enabled = false;
			return false;
		}
		/// <summary>
		/// Opens the dialog for one part; all four elements are required and project and part must
		/// have real ids, otherwise it throws. Target defaults to the source assembly.
		/// </summary>
		public void SelectElement(Element ProjectSource, Element DrawingSource, Element AssemblySource, Element PartSource)
		{
			// Clearing the collection puts UpdateOkButton and DoWork in single-part mode.
			this._elements = null;
			if (ProjectSource != null && DrawingSource != null && AssemblySource != null && PartSource != null)
			{
				// The drawing and assembly ids are not checked for -1; only project and part are.
				if (ProjectSource.ID == -1 || PartSource.ID == -1)
				{
					throw new System.Exception("Invalid source element.");
				}
				// Queries are set before the values so each search box can resolve the id it is
				// given.
				this.txtSourceProject.Requete = NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectForCompany(ValvoNia.Base.CurrentCompany.ID, true);
				this.txtSourceDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(ProjectSource.ID, true);
				this.txtSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(DrawingSource.ID, true);
				this.txtSourcePart.Requete = NormeLin.Plm.Part.Part_Factory.sRequeteIdNamForAssembly(AssemblySource.ID, true, false);
				this.txtTargetProject.Requete = NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectForCompany(ValvoNia.Base.CurrentCompany.ID, true);
				this.txtTargetDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(ProjectSource.ID, true);
				this.txtTargetAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(DrawingSource.ID, true);
				// The target fields start equal to the source fields, so the copy lands in the
				// same assembly unless the user changes it.
				this.txtSourceProject.ValeurCleInt = ProjectSource.ID;
				this.txtSourceDrawing.ValeurCleInt = DrawingSource.ID;
				this.txtSourceAssembly.ValeurCleInt = AssemblySource.ID;
				this.txtSourcePart.ValeurCleInt = PartSource.ID;
				this.txtTargetProject.ValeurCleInt = ProjectSource.ID;
				this.txtTargetDrawing.ValeurCleInt = DrawingSource.ID;
				this.txtTargetAssembly.ValeurCleInt = AssemblySource.ID;
				// The new name starts as the source part's name.
				this.txtNewName.Text = PartSource.Name;
				// Focus fails while the form is not yet shown, so ActiveControl is set instead to
				// take effect on display.
				if (!this.txtNewName.Focus())
				{
					this.ActiveControl = this.txtNewName;
				}
				return;
			}
			throw new System.Exception("Missing source element.");
		}
		/// <summary>
		/// Accepts only a non-empty set of part-level elements sharing one origin and with no top
		/// level; the first element supplies project, drawing and assembly for both source and
		/// target.
		/// </summary>
		public void SelectElement(ContractElementDefCollection Elements)
		{
			// A null collection and an invalid one throw the same message.
			if (Elements == null)
			{
				throw new System.Exception("Invalid element selection.");
			}
			// Count is tested first, so Elements[0] is never read on an empty collection.
			if (Elements.Count <= 0 || !Elements.HaveSameOrigin() || !Elements.HaveSameLevel() || Elements[0].SelectedLevel != ValvoNia.Base.Enums.Level.Part || Elements[0].SelectedTopLevel != ValvoNia.Base.Enums.TopLevel.None)
			{
				throw new System.Exception("Invalid element selection.");
			}
			// Level2, Level3 and Level4 of the first element supply project, drawing and assembly;
			// Level5 is the part itself.
			this.txtSourceProject.ValeurCleInt = Elements[0].Level2.ID;
			this.txtSourceDrawing.ValeurCleInt = Elements[0].Level3.ID;
			this.txtSourceAssembly.ValeurCleInt = Elements[0].Level4.ID;
			this.txtTargetProject.ValeurCleInt = Elements[0].Level2.ID;
			this.txtTargetDrawing.ValeurCleInt = Elements[0].Level3.ID;
			this.txtTargetAssembly.ValeurCleInt = Elements[0].Level4.ID;
			if (Elements.Count == 1)
			{
				this.txtSourcePart.ValeurCleInt = Elements[0].Level5.ID;
				this.txtNewName.Text = Elements[0].Level5.Name;
				// Tag must convert to an integer, or this line throws.
				this.txtQuantity.Value = System.Convert.ToInt32(Elements[0].Tag);
				// All boxes are enabled explicitly, so a single-part selection is fully editable
				// even if an earlier call had locked some of them.
				this.txtSourceProject.Enabled = true;
				this.txtSourceDrawing.Enabled = true;
				this.txtSourceAssembly.Enabled = true;
				this.txtSourcePart.Enabled = true;
				this.txtTargetProject.Enabled = true;
				this.txtTargetDrawing.Enabled = true;
				this.txtTargetAssembly.Enabled = true;
				this.txtNewName.Enabled = true;
				if (!this.txtNewName.Focus())
				{
					this.ActiveControl = this.txtNewName;
				}
			}
			else
			{
				// With several parts the source and name are locked and the quantity is hidden,
				// because each element carries its own name and quantity.
				this.txtSourcePart.ValeurCleInt = -1;
				this.txtNewName.Text = "";
				// The quantity and its label are hidden; DoWork takes each element's quantity from
				// its Tag in this mode.
				this.txtQuantity.Visible = false;
				this.lblQuantity.Visible = false;
				this.txtSourceProject.Enabled = false;
				this.txtSourceDrawing.Enabled = false;
				this.txtSourceAssembly.Enabled = false;
				this.txtSourcePart.Enabled = false;
				// Only the target boxes stay editable in multi-part mode.
				this.txtTargetProject.Enabled = true;
				this.txtTargetDrawing.Enabled = true;
				this.txtTargetAssembly.Enabled = true;
				this.txtNewName.Enabled = false;
				if (!this.txtTargetAssembly.Focus())
				{
					this.ActiveControl = this.txtTargetAssembly;
				}
			}
			// Stored after the controls are filled, so the property-change handlers that ran above
			// still saw the previous collection.
			this._elements = Elements;
			// Queries are built from the first element, after the collection is stored.
			this.txtSourceProject.Requete = NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectForCompany(ValvoNia.Base.CurrentCompany.ID, true);
			this.txtSourceDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(this._elements[0].Level2.ID, true);
			this.txtSourceAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(this._elements[0].Level3.ID, true);
			this.txtSourcePart.Requete = NormeLin.Plm.Part.Part_Factory.sRequeteIdNamForAssembly(this._elements[0].Level4.ID, true, false);
			this.txtTargetProject.Requete = NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectForCompany(ValvoNia.Base.CurrentCompany.ID, true);
			this.txtTargetDrawing.Requete = NormeLin.Plm.Drawing.Drawing_Factory.sRequeteIdNamForProject(this._elements[0].Level2.ID, true);
			this.txtTargetAssembly.Requete = NormeLin.Plm.Assembly.Assembly_Factory.sRequeteIdNamForDrawing(this._elements[0].Level3.ID, true);
			// Called last, once both the control values and _elements are in place, so the OK
			// state matches the final mode.
			this.UpdateOkButton();
		}
		/// <summary>
		/// Disposes the designer container first, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout, with source boxes above target boxes and the action bar docked at the
		/// bottom. It wires the PropertyChanged, Enter and KeyDown handlers, turns on KeyPreview so
		/// the form sees keys first, sets the quantity minimum and start value to 1, and enables
		/// cancellation on bgwCopy.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmPartCopie));
			this.pnlTotal = new DevComponents.DotNetBar.PanelEx();
			this.gpTarget = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.pnlTargetAssembly = new DevComponents.DotNetBar.PanelEx();
			this.txtTargetAssembly = new ElnoRa.Data.DBSearchTextBox();
			this.lblTargetAssembly = new DevComponents.DotNetBar.LabelX();
			this.pnlNewName = new DevComponents.DotNetBar.PanelEx();
			this.txtNewName = new ElnoRa.SPTextBox();
			this.lblNewName = new DevComponents.DotNetBar.LabelX();
			this.pnlQuantity = new DevComponents.DotNetBar.PanelEx();
			this.txtQuantity = new ElnoRa.SpIntegerInput();
			this.lblQuantity = new DevComponents.DotNetBar.LabelX();
			this.pnlTargetProject = new DevComponents.DotNetBar.PanelEx();
			this.txtTargetProject = new ElnoRa.Data.DBSearchTextBox();
			this.lblTargetProject = new DevComponents.DotNetBar.LabelX();
			this.pnlTargetDrawing = new DevComponents.DotNetBar.PanelEx();
			this.txtTargetDrawing = new ElnoRa.Data.DBSearchTextBox();
			this.lblTargetDrawing = new DevComponents.DotNetBar.LabelX();
			this.gpSource = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.pnlSourcePart = new DevComponents.DotNetBar.PanelEx();
			this.txtSourcePart = new ElnoRa.Data.DBSearchTextBox();
			this.lblSourcePart = new DevComponents.DotNetBar.LabelX();
			this.pnlSourceProject = new DevComponents.DotNetBar.PanelEx();
			this.txtSourceProject = new ElnoRa.Data.DBSearchTextBox();
			this.lblSourceProject = new DevComponents.DotNetBar.LabelX();
			this.pnlSourceAssembly = new DevComponents.DotNetBar.PanelEx();
			this.txtSourceAssembly = new ElnoRa.Data.DBSearchTextBox();
			this.lblSourceAssembly = new DevComponents.DotNetBar.LabelX();
			this.pnlSourceDrawing = new DevComponents.DotNetBar.PanelEx();
			this.txtSourceDrawing = new ElnoRa.Data.DBSearchTextBox();
			this.lblSourceDrawing = new DevComponents.DotNetBar.LabelX();
			this.bgwCopy = new System.ComponentModel.BackgroundWorker();
			this.barAction = new DevComponents.DotNetBar.Bar();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.pnlTotal.SuspendLayout();
			this.gpTarget.SuspendLayout();
			this.pnlTargetAssembly.SuspendLayout();
			this.pnlNewName.SuspendLayout();
			this.pnlQuantity.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.txtQuantity).BeginInit();
			this.pnlTargetProject.SuspendLayout();
			this.pnlTargetDrawing.SuspendLayout();
			this.gpSource.SuspendLayout();
			this.pnlSourcePart.SuspendLayout();
			this.pnlSourceProject.SuspendLayout();
			this.pnlSourceAssembly.SuspendLayout();
			this.pnlSourceDrawing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.barAction).BeginInit();
			this.SuspendLayout();
			this.pnlTotal.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTotal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlTotal.Controls.Add(this.gpTarget);
			this.pnlTotal.Controls.Add(this.gpSource);
			this.pnlTotal.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTotal.Location = new System.Drawing.Point(0, 0);
			this.pnlTotal.Margin = new System.Windows.Forms.Padding(10);
			this.pnlTotal.Name = "PanelEx_Total";
			this.pnlTotal.Padding = new System.Windows.Forms.Padding(10);
			this.pnlTotal.Size = new System.Drawing.Size(352, 382);
			this.pnlTotal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTotal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTotal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTotal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTotal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTotal.Style.GradientAngle = 90;
			this.pnlTotal.TabIndex = 6;
			this.gpTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.gpTarget.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.gpTarget.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpTarget.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpTarget.Controls.Add(this.pnlTargetAssembly);
			this.gpTarget.Controls.Add(this.pnlNewName);
			this.gpTarget.Controls.Add(this.pnlQuantity);
			this.gpTarget.Controls.Add(this.pnlTargetProject);
			this.gpTarget.Controls.Add(this.pnlTargetDrawing);
			this.gpTarget.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpTarget.Location = new System.Drawing.Point(10, 181);
			this.gpTarget.Margin = new System.Windows.Forms.Padding(5);
			this.gpTarget.Name = "gpWithAssembly";
			this.gpTarget.Padding = new System.Windows.Forms.Padding(5);
			this.gpTarget.Size = new System.Drawing.Size(334, 195);
			this.gpTarget.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpTarget.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpTarget.Style.BackColorGradientAngle = 90;
			this.gpTarget.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTarget.Style.BorderBottomWidth = 1;
			this.gpTarget.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpTarget.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTarget.Style.BorderLeftWidth = 1;
			this.gpTarget.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTarget.Style.BorderRightWidth = 1;
			this.gpTarget.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpTarget.Style.BorderTopWidth = 1;
			this.gpTarget.Style.CornerDiameter = 4;
			this.gpTarget.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpTarget.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpTarget.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpTarget.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpTarget.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpTarget.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpTarget.TabIndex = 2;
			this.gpTarget.Text = "Cible";
			this.pnlTargetAssembly.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTargetAssembly.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlTargetAssembly.Controls.Add(this.txtTargetAssembly);
			this.pnlTargetAssembly.Controls.Add(this.lblTargetAssembly);
			this.pnlTargetAssembly.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlTargetAssembly.Location = new System.Drawing.Point(5, 71);
			this.pnlTargetAssembly.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlTargetAssembly.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlTargetAssembly.Name = "PoextTemp_Assembly";
			this.pnlTargetAssembly.Padding = new System.Windows.Forms.Padding(3);
			this.pnlTargetAssembly.Size = new System.Drawing.Size(315, 26);
			this.pnlTargetAssembly.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTargetAssembly.Style.BackColor1.Alpha = 0;
			this.pnlTargetAssembly.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlTargetAssembly.Style.BackColor2.Alpha = 0;
			this.pnlTargetAssembly.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlTargetAssembly.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTargetAssembly.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTargetAssembly.Style.GradientAngle = 90;
			this.pnlTargetAssembly.TabIndex = 3;
			this.txtTargetAssembly.AffichageIcone = true;
			this.txtTargetAssembly.AllowDBNull = true;
			this.txtTargetAssembly.AllowManualBackColor = false;
			this.txtTargetAssembly.AutoCreation = false;
			this.txtTargetAssembly.bConfirmeCreation = true;
			this.txtTargetAssembly.Champ = "NamAssembly";
			this.txtTargetAssembly.ChampCle = "IdAssembly";
			this.txtTargetAssembly.ChampDefaultSort = null;
			this.txtTargetAssembly.Cle = 0;
			this.txtTargetAssembly.ColonneMaximum = "";
			this.txtTargetAssembly.ColonneMinimum = "";
			this.txtTargetAssembly.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTargetAssembly.ForbiddenChar = new char[]
			{
				','
			};
			this.txtTargetAssembly.GetValRequete = false;
			this.txtTargetAssembly.HasEmptyRow = false;
			this.txtTargetAssembly.Location = new System.Drawing.Point(93, 3);
			this.txtTargetAssembly.MandatoryField = false;
			this.txtTargetAssembly.Margin = new System.Windows.Forms.Padding(0);
			this.txtTargetAssembly.MaxLength = 32767;
			this.txtTargetAssembly.ModeRequete = true;
			this.txtTargetAssembly.Name = "spTextBox1";
			this.txtTargetAssembly.ReadOnly = false;
			this.txtTargetAssembly.Requete = null;
			this.txtTargetAssembly.SelectionLength = 0;
			this.txtTargetAssembly.SelectionStart = 0;
			this.txtTargetAssembly.SelectProfileAuto = false;
			this.txtTargetAssembly.Size = new System.Drawing.Size(219, 20);
			this.txtTargetAssembly.TabIndex = 1;
			this.txtTargetAssembly.Table = "qPLM_CheckAssembly";
			this.txtTargetAssembly.Titre = "Assembly";
			this.txtTargetAssembly.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.TxtTargetAssembly_PropertyChanged);
			this.txtTargetAssembly.Enter += new System.EventHandler(this.TxtTargetAssembly_Enter);
			this.lblTargetAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTargetAssembly.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTargetAssembly.Location = new System.Drawing.Point(3, 3);
			this.lblTargetAssembly.Name = "lbleTemplate_ID";
			this.lblTargetAssembly.Size = new System.Drawing.Size(90, 20);
			this.lblTargetAssembly.TabIndex = 1;
			this.lblTargetAssembly.Text = "NamAssembly";
			this.pnlNewName.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlNewName.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlNewName.Controls.Add(this.txtNewName);
			this.pnlNewName.Controls.Add(this.lblNewName);
			this.pnlNewName.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlNewName.Location = new System.Drawing.Point(5, 103);
			this.pnlNewName.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlNewName.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlNewName.Name = "PoextTemp_PartCode";
			this.pnlNewName.Padding = new System.Windows.Forms.Padding(3);
			this.pnlNewName.Size = new System.Drawing.Size(315, 26);
			this.pnlNewName.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlNewName.Style.BackColor1.Alpha = 0;
			this.pnlNewName.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlNewName.Style.BackColor2.Alpha = 0;
			this.pnlNewName.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlNewName.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlNewName.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlNewName.Style.GradientAngle = 90;
			this.pnlNewName.TabIndex = 4;
			this.txtNewName.Border.Class = "";
			this.txtNewName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtNewName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNewName.DisabledBackColor = System.Drawing.Color.White;
			this.txtNewName.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtNewName.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.txtNewName.FocusHighlightEnabled = true;
			this.txtNewName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtNewName.ForbiddenChar = new char[]
			{
				','
			};
			this.txtNewName.Location = new System.Drawing.Point(93, 3);
			this.txtNewName.Name = "TxtQuantity";
			this.txtNewName.Size = new System.Drawing.Size(219, 20);
			this.txtNewName.TabIndex = 2;
			this.txtNewName.TextChanged += new System.EventHandler(this.TxtNewName_TextChanged);
			this.txtNewName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.lblNewName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNewName.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNewName.Location = new System.Drawing.Point(3, 3);
			this.lblNewName.Name = "labelItem22";
			this.lblNewName.Size = new System.Drawing.Size(90, 20);
			this.lblNewName.TabIndex = 1;
			this.lblNewName.Text = "Part";
			this.pnlQuantity.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlQuantity.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlQuantity.Controls.Add(this.txtQuantity);
			this.pnlQuantity.Controls.Add(this.lblQuantity);
			this.pnlQuantity.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlQuantity.Location = new System.Drawing.Point(5, 136);
			this.pnlQuantity.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlQuantity.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlQuantity.Name = "pnlTemplate_RefDes";
			this.pnlQuantity.Padding = new System.Windows.Forms.Padding(3);
			this.pnlQuantity.Size = new System.Drawing.Size(315, 26);
			this.pnlQuantity.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlQuantity.Style.BackColor1.Alpha = 0;
			this.pnlQuantity.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlQuantity.Style.BackColor2.Alpha = 0;
			this.pnlQuantity.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlQuantity.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlQuantity.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlQuantity.Style.GradientAngle = 90;
			this.pnlQuantity.TabIndex = 5;
			this.txtQuantity.BackColor = System.Drawing.Color.Gray;
			this.txtQuantity.BackgroundStyle.Class = "";
			this.txtQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.txtQuantity.DisabledBackColor = System.Drawing.Color.White;
			this.txtQuantity.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtQuantity.Location = new System.Drawing.Point(93, 3);
			this.txtQuantity.LockUpdateCheckedObject = true;
			this.txtQuantity.MinValue = 1;
			this.txtQuantity.Name = "TxtQty";
			this.txtQuantity.ShowUpDown = true;
			this.txtQuantity.Size = new System.Drawing.Size(81, 20);
			this.txtQuantity.TabIndex = 5;
			this.txtQuantity.Value = 1;
			this.txtQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblQuantity.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblQuantity.Location = new System.Drawing.Point(3, 3);
			this.lblQuantity.Name = "lbleRefDes";
			this.lblQuantity.Size = new System.Drawing.Size(90, 20);
			this.lblQuantity.TabIndex = 1;
			this.lblQuantity.Text = "Qty";
			this.pnlTargetProject.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTargetProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlTargetProject.Controls.Add(this.txtTargetProject);
			this.pnlTargetProject.Controls.Add(this.lblTargetProject);
			this.pnlTargetProject.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlTargetProject.Location = new System.Drawing.Point(5, 8);
			this.pnlTargetProject.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlTargetProject.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlTargetProject.Name = "PoextTemp_Project";
			this.pnlTargetProject.Padding = new System.Windows.Forms.Padding(3);
			this.pnlTargetProject.Size = new System.Drawing.Size(315, 26);
			this.pnlTargetProject.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTargetProject.Style.BackColor1.Alpha = 0;
			this.pnlTargetProject.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlTargetProject.Style.BackColor2.Alpha = 0;
			this.pnlTargetProject.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlTargetProject.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTargetProject.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTargetProject.Style.GradientAngle = 90;
			this.pnlTargetProject.TabIndex = 1;
			this.txtTargetProject.AffichageIcone = true;
			this.txtTargetProject.AllowDBNull = true;
			this.txtTargetProject.AllowManualBackColor = false;
			this.txtTargetProject.AutoCreation = false;
			this.txtTargetProject.bConfirmeCreation = true;
			this.txtTargetProject.Champ = "NamECAE";
			this.txtTargetProject.ChampCle = "IdECAE";
			this.txtTargetProject.ChampDefaultSort = null;
			this.txtTargetProject.Cle = 0;
			this.txtTargetProject.ColonneMaximum = "";
			this.txtTargetProject.ColonneMinimum = "";
			this.txtTargetProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTargetProject.ForbiddenChar = new char[]
			{
				','
			};
			this.txtTargetProject.GetValRequete = false;
			this.txtTargetProject.HasEmptyRow = false;
			this.txtTargetProject.Location = new System.Drawing.Point(93, 3);
			this.txtTargetProject.MandatoryField = false;
			this.txtTargetProject.Margin = new System.Windows.Forms.Padding(0);
			this.txtTargetProject.MaxLength = 32767;
			this.txtTargetProject.ModeRequete = true;
			this.txtTargetProject.Name = "TxtProject";
			this.txtTargetProject.ReadOnly = false;
			this.txtTargetProject.Requete = null;
			this.txtTargetProject.SelectionLength = 0;
			this.txtTargetProject.SelectionStart = 0;
			this.txtTargetProject.SelectProfileAuto = false;
			this.txtTargetProject.Size = new System.Drawing.Size(219, 20);
			this.txtTargetProject.TabIndex = 2;
			this.txtTargetProject.Table = "qCHA_CheckNamProject";
			this.txtTargetProject.Titre = "Project";
			this.txtTargetProject.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.TxtTargetProject_PropertyChanged);
			this.txtTargetProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.lblTargetProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTargetProject.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTargetProject.Location = new System.Drawing.Point(3, 3);
			this.lblTargetProject.Name = "lbleProject";
			this.lblTargetProject.Size = new System.Drawing.Size(90, 20);
			this.lblTargetProject.TabIndex = 1;
			this.lblTargetProject.Text = "NamProject";
			this.pnlTargetDrawing.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTargetDrawing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlTargetDrawing.Controls.Add(this.txtTargetDrawing);
			this.pnlTargetDrawing.Controls.Add(this.lblTargetDrawing);
			this.pnlTargetDrawing.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlTargetDrawing.Location = new System.Drawing.Point(5, 39);
			this.pnlTargetDrawing.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlTargetDrawing.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlTargetDrawing.Name = "PoextTemp_Drawing";
			this.pnlTargetDrawing.Padding = new System.Windows.Forms.Padding(3);
			this.pnlTargetDrawing.Size = new System.Drawing.Size(315, 26);
			this.pnlTargetDrawing.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTargetDrawing.Style.BackColor1.Alpha = 0;
			this.pnlTargetDrawing.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlTargetDrawing.Style.BackColor2.Alpha = 0;
			this.pnlTargetDrawing.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlTargetDrawing.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTargetDrawing.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTargetDrawing.Style.GradientAngle = 90;
			this.pnlTargetDrawing.TabIndex = 2;
			this.txtTargetDrawing.AffichageIcone = true;
			this.txtTargetDrawing.AllowDBNull = true;
			this.txtTargetDrawing.AllowManualBackColor = false;
			this.txtTargetDrawing.AutoCreation = false;
			this.txtTargetDrawing.bConfirmeCreation = true;
			this.txtTargetDrawing.Champ = "CortDrw";
			this.txtTargetDrawing.ChampCle = "IdCDrw";
			this.txtTargetDrawing.ChampDefaultSort = null;
			this.txtTargetDrawing.Cle = 0;
			this.txtTargetDrawing.ColonneMaximum = "";
			this.txtTargetDrawing.ColonneMinimum = "";
			this.txtTargetDrawing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTargetDrawing.ForbiddenChar = new char[]
			{
				','
			};
			this.txtTargetDrawing.GetValRequete = false;
			this.txtTargetDrawing.HasEmptyRow = false;
			this.txtTargetDrawing.Location = new System.Drawing.Point(93, 3);
			this.txtTargetDrawing.MandatoryField = false;
			this.txtTargetDrawing.Margin = new System.Windows.Forms.Padding(0);
			this.txtTargetDrawing.MaxLength = 32767;
			this.txtTargetDrawing.ModeRequete = true;
			this.txtTargetDrawing.Name = "TxtDrawing";
			this.txtTargetDrawing.ReadOnly = false;
			this.txtTargetDrawing.Requete = null;
			this.txtTargetDrawing.SelectionLength = 0;
			this.txtTargetDrawing.SelectionStart = 0;
			this.txtTargetDrawing.SelectProfileAuto = false;
			this.txtTargetDrawing.Size = new System.Drawing.Size(219, 20);
			this.txtTargetDrawing.TabIndex = 1;
			this.txtTargetDrawing.Table = "qPLM_CheckCortDrawing";
			this.txtTargetDrawing.Titre = "Drawing";
			this.txtTargetDrawing.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.TxtTargetDrawing_PropertyChanged);
			this.txtTargetDrawing.Enter += new System.EventHandler(this.TxtTargetDrawing_Enter);
			this.txtTargetDrawing.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.lblTargetDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTargetDrawing.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTargetDrawing.Location = new System.Drawing.Point(3, 3);
			this.lblTargetDrawing.Name = "lblDrawingTitle";
			this.lblTargetDrawing.Size = new System.Drawing.Size(90, 20);
			this.lblTargetDrawing.TabIndex = 1;
			this.lblTargetDrawing.Text = "Drawing";
			this.gpSource.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.gpSource.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpSource.Controls.Add(this.pnlSourcePart);
			this.gpSource.Controls.Add(this.pnlSourceProject);
			this.gpSource.Controls.Add(this.pnlSourceAssembly);
			this.gpSource.Controls.Add(this.pnlSourceDrawing);
			this.gpSource.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpSource.Dock = System.Windows.Forms.DockStyle.Top;
			this.gpSource.Location = new System.Drawing.Point(10, 10);
			this.gpSource.Margin = new System.Windows.Forms.Padding(5);
			this.gpSource.Name = "gpSource";
			this.gpSource.Padding = new System.Windows.Forms.Padding(5);
			this.gpSource.Size = new System.Drawing.Size(332, 161);
			this.gpSource.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpSource.Style.BackColorGradientAngle = 90;
			this.gpSource.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpSource.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSource.Style.BorderBottomWidth = 1;
			this.gpSource.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpSource.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSource.Style.BorderLeftWidth = 1;
			this.gpSource.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSource.Style.BorderRightWidth = 1;
			this.gpSource.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSource.Style.BorderTopWidth = 1;
			this.gpSource.Style.CornerDiameter = 4;
			this.gpSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpSource.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpSource.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpSource.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpSource.TabIndex = 1;
			this.gpSource.Text = "Origin";
			this.pnlSourcePart.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSourcePart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlSourcePart.Controls.Add(this.txtSourcePart);
			this.pnlSourcePart.Controls.Add(this.lblSourcePart);
			this.pnlSourcePart.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSourcePart.Location = new System.Drawing.Point(5, 102);
			this.pnlSourcePart.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlSourcePart.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlSourcePart.Name = "PoextTemp_Part";
			this.pnlSourcePart.Padding = new System.Windows.Forms.Padding(3);
			this.pnlSourcePart.Size = new System.Drawing.Size(315, 26);
			this.pnlSourcePart.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSourcePart.Style.BackColor1.Alpha = 0;
			this.pnlSourcePart.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlSourcePart.Style.BackColor2.Alpha = 0;
			this.pnlSourcePart.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlSourcePart.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSourcePart.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSourcePart.Style.GradientAngle = 90;
			this.pnlSourcePart.TabIndex = 4;
			this.txtSourcePart.AffichageIcone = true;
			this.txtSourcePart.AllowDBNull = true;
			this.txtSourcePart.AllowManualBackColor = false;
			this.txtSourcePart.AutoCreation = false;
			this.txtSourcePart.bConfirmeCreation = true;
			this.txtSourcePart.Champ = "CORT";
			this.txtSourcePart.ChampCle = "PRI";
			this.txtSourcePart.ChampDefaultSort = null;
			this.txtSourcePart.Cle = 0;
			this.txtSourcePart.ColonneMaximum = "";
			this.txtSourcePart.ColonneMinimum = "";
			this.txtSourcePart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSourcePart.ForbiddenChar = new char[]
			{
				','
			};
			this.txtSourcePart.GetValRequete = false;
			this.txtSourcePart.HasEmptyRow = false;
			this.txtSourcePart.Location = new System.Drawing.Point(93, 3);
			this.txtSourcePart.MandatoryField = false;
			this.txtSourcePart.Margin = new System.Windows.Forms.Padding(0);
			this.txtSourcePart.MaxLength = 32767;
			this.txtSourcePart.ModeRequete = true;
			this.txtSourcePart.Name = "TxtPart";
			this.txtSourcePart.ReadOnly = false;
			this.txtSourcePart.Requete = null;
			this.txtSourcePart.SelectionLength = 0;
			this.txtSourcePart.SelectionStart = 0;
			this.txtSourcePart.SelectProfileAuto = false;
			this.txtSourcePart.Size = new System.Drawing.Size(219, 20);
			this.txtSourcePart.TabIndex = 2;
			this.txtSourcePart.Table = "qPLM_CheckPart";
			this.txtSourcePart.Titre = "Part";
			this.txtSourcePart.KeySelected += new ElnoRa.Data.DBSearchTextBox.KeySelectedEventHandler(this.TxtSourcePart_KeySelected);
			this.txtSourcePart.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.TxtSourcePart_PropertyChanged);
			this.txtSourcePart.Enter += new System.EventHandler(this.TxtSourcePart_Enter);
			this.lblSourcePart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSourcePart.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSourcePart.Location = new System.Drawing.Point(3, 3);
			this.lblSourcePart.Name = "lblePart";
			this.lblSourcePart.Size = new System.Drawing.Size(90, 20);
			this.lblSourcePart.TabIndex = 1;
			this.lblSourcePart.Text = "Part";
			this.pnlSourceProject.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSourceProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlSourceProject.Controls.Add(this.txtSourceProject);
			this.pnlSourceProject.Controls.Add(this.lblSourceProject);
			this.pnlSourceProject.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSourceProject.Location = new System.Drawing.Point(5, 6);
			this.pnlSourceProject.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlSourceProject.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlSourceProject.Name = "PoextTemp_Project";
			this.pnlSourceProject.Padding = new System.Windows.Forms.Padding(3);
			this.pnlSourceProject.Size = new System.Drawing.Size(315, 26);
			this.pnlSourceProject.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSourceProject.Style.BackColor1.Alpha = 0;
			this.pnlSourceProject.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlSourceProject.Style.BackColor2.Alpha = 0;
			this.pnlSourceProject.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlSourceProject.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSourceProject.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSourceProject.Style.GradientAngle = 90;
			this.pnlSourceProject.TabIndex = 1;
			this.txtSourceProject.AffichageIcone = true;
			this.txtSourceProject.AllowDBNull = true;
			this.txtSourceProject.AllowManualBackColor = false;
			this.txtSourceProject.AutoCreation = false;
			this.txtSourceProject.bConfirmeCreation = true;
			this.txtSourceProject.Champ = "NamECAE";
			this.txtSourceProject.ChampCle = "IdECAE";
			this.txtSourceProject.ChampDefaultSort = null;
			this.txtSourceProject.Cle = 0;
			this.txtSourceProject.ColonneMaximum = "";
			this.txtSourceProject.ColonneMinimum = "";
			this.txtSourceProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSourceProject.ForbiddenChar = new char[]
			{
				','
			};
			this.txtSourceProject.GetValRequete = false;
			this.txtSourceProject.HasEmptyRow = false;
			this.txtSourceProject.Location = new System.Drawing.Point(93, 3);
			this.txtSourceProject.MandatoryField = false;
			this.txtSourceProject.Margin = new System.Windows.Forms.Padding(0);
			this.txtSourceProject.MaxLength = 32767;
			this.txtSourceProject.ModeRequete = true;
			this.txtSourceProject.Name = "TxtProject";
			this.txtSourceProject.ReadOnly = false;
			this.txtSourceProject.Requete = null;
			this.txtSourceProject.SelectionLength = 0;
			this.txtSourceProject.SelectionStart = 0;
			this.txtSourceProject.SelectProfileAuto = false;
			this.txtSourceProject.Size = new System.Drawing.Size(219, 20);
			this.txtSourceProject.TabIndex = 2;
			this.txtSourceProject.Table = "qCHA_CheckNamProject";
			this.txtSourceProject.Titre = "Project";
			this.txtSourceProject.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.TxtSourceProject_PropertyChanged);
			this.txtSourceProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.lblSourceProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSourceProject.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSourceProject.Location = new System.Drawing.Point(3, 3);
			this.lblSourceProject.Name = "lbleProject";
			this.lblSourceProject.Size = new System.Drawing.Size(90, 20);
			this.lblSourceProject.TabIndex = 1;
			this.lblSourceProject.Text = "NamProject";
			this.pnlSourceAssembly.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSourceAssembly.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlSourceAssembly.Controls.Add(this.txtSourceAssembly);
			this.pnlSourceAssembly.Controls.Add(this.lblSourceAssembly);
			this.pnlSourceAssembly.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSourceAssembly.Location = new System.Drawing.Point(5, 70);
			this.pnlSourceAssembly.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlSourceAssembly.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlSourceAssembly.Name = "PoextTemp_Assembly";
			this.pnlSourceAssembly.Padding = new System.Windows.Forms.Padding(3);
			this.pnlSourceAssembly.Size = new System.Drawing.Size(315, 26);
			this.pnlSourceAssembly.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSourceAssembly.Style.BackColor1.Alpha = 0;
			this.pnlSourceAssembly.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlSourceAssembly.Style.BackColor2.Alpha = 0;
			this.pnlSourceAssembly.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlSourceAssembly.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSourceAssembly.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSourceAssembly.Style.GradientAngle = 90;
			this.pnlSourceAssembly.TabIndex = 3;
			this.txtSourceAssembly.AffichageIcone = true;
			this.txtSourceAssembly.AllowDBNull = true;
			this.txtSourceAssembly.AllowManualBackColor = false;
			this.txtSourceAssembly.AutoCreation = false;
			this.txtSourceAssembly.bConfirmeCreation = true;
			this.txtSourceAssembly.Champ = "NamAssembly";
			this.txtSourceAssembly.ChampCle = "IdAssembly";
			this.txtSourceAssembly.ChampDefaultSort = null;
			this.txtSourceAssembly.Cle = 0;
			this.txtSourceAssembly.ColonneMaximum = "";
			this.txtSourceAssembly.ColonneMinimum = "";
			this.txtSourceAssembly.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSourceAssembly.ForbiddenChar = new char[]
			{
				','
			};
			this.txtSourceAssembly.GetValRequete = false;
			this.txtSourceAssembly.HasEmptyRow = false;
			this.txtSourceAssembly.Location = new System.Drawing.Point(93, 3);
			this.txtSourceAssembly.MandatoryField = false;
			this.txtSourceAssembly.Margin = new System.Windows.Forms.Padding(0);
			this.txtSourceAssembly.MaxLength = 32767;
			this.txtSourceAssembly.ModeRequete = true;
			this.txtSourceAssembly.Name = "TxtAssembly";
			this.txtSourceAssembly.ReadOnly = false;
			this.txtSourceAssembly.Requete = null;
			this.txtSourceAssembly.SelectionLength = 0;
			this.txtSourceAssembly.SelectionStart = 0;
			this.txtSourceAssembly.SelectProfileAuto = false;
			this.txtSourceAssembly.Size = new System.Drawing.Size(219, 20);
			this.txtSourceAssembly.TabIndex = 2;
			this.txtSourceAssembly.Table = "qPLM_CheckAssembly";
			this.txtSourceAssembly.Titre = "Assembly";
			this.txtSourceAssembly.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.TxtSourceAssembly_PropertyChanged);
			this.txtSourceAssembly.Enter += new System.EventHandler(this.TxtSourceAssembly_Enter);
			this.txtSourceAssembly.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.lblSourceAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSourceAssembly.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSourceAssembly.Location = new System.Drawing.Point(3, 3);
			this.lblSourceAssembly.Name = "lbleAssembly";
			this.lblSourceAssembly.Size = new System.Drawing.Size(90, 20);
			this.lblSourceAssembly.TabIndex = 1;
			this.lblSourceAssembly.Text = "NamAssembly";
			this.pnlSourceDrawing.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSourceDrawing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlSourceDrawing.Controls.Add(this.txtSourceDrawing);
			this.pnlSourceDrawing.Controls.Add(this.lblSourceDrawing);
			this.pnlSourceDrawing.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSourceDrawing.Location = new System.Drawing.Point(5, 38);
			this.pnlSourceDrawing.MaximumSize = new System.Drawing.Size(1000, 26);
			this.pnlSourceDrawing.MinimumSize = new System.Drawing.Size(150, 26);
			this.pnlSourceDrawing.Name = "PoextTemp_Drawing";
			this.pnlSourceDrawing.Padding = new System.Windows.Forms.Padding(3);
			this.pnlSourceDrawing.Size = new System.Drawing.Size(315, 26);
			this.pnlSourceDrawing.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSourceDrawing.Style.BackColor1.Alpha = 0;
			this.pnlSourceDrawing.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlSourceDrawing.Style.BackColor2.Alpha = 0;
			this.pnlSourceDrawing.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlSourceDrawing.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSourceDrawing.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSourceDrawing.Style.GradientAngle = 90;
			this.pnlSourceDrawing.TabIndex = 2;
			this.txtSourceDrawing.AffichageIcone = true;
			this.txtSourceDrawing.AllowDBNull = true;
			this.txtSourceDrawing.AllowManualBackColor = false;
			this.txtSourceDrawing.AutoCreation = false;
			this.txtSourceDrawing.bConfirmeCreation = true;
			this.txtSourceDrawing.Champ = "CortDrw";
			this.txtSourceDrawing.ChampCle = "IdCDrw";
			this.txtSourceDrawing.ChampDefaultSort = null;
			this.txtSourceDrawing.Cle = 0;
			this.txtSourceDrawing.ColonneMaximum = "";
			this.txtSourceDrawing.ColonneMinimum = "";
			this.txtSourceDrawing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSourceDrawing.ForbiddenChar = new char[]
			{
				','
			};
			this.txtSourceDrawing.GetValRequete = false;
			this.txtSourceDrawing.HasEmptyRow = false;
			this.txtSourceDrawing.Location = new System.Drawing.Point(93, 3);
			this.txtSourceDrawing.MandatoryField = false;
			this.txtSourceDrawing.Margin = new System.Windows.Forms.Padding(0);
			this.txtSourceDrawing.MaxLength = 32767;
			this.txtSourceDrawing.ModeRequete = true;
			this.txtSourceDrawing.Name = "TxtDrawing";
			this.txtSourceDrawing.ReadOnly = false;
			this.txtSourceDrawing.Requete = null;
			this.txtSourceDrawing.SelectionLength = 0;
			this.txtSourceDrawing.SelectionStart = 0;
			this.txtSourceDrawing.SelectProfileAuto = false;
			this.txtSourceDrawing.Size = new System.Drawing.Size(219, 20);
			this.txtSourceDrawing.TabIndex = 2;
			this.txtSourceDrawing.Table = "qPLM_CheckCortDrawing";
			this.txtSourceDrawing.Titre = "Drawing";
			this.txtSourceDrawing.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.TxtSourceDrawing_PropertyChanged);
			this.txtSourceDrawing.Enter += new System.EventHandler(this.TxtSourceDrawing_Enter);
			this.txtSourceDrawing.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.lblSourceDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSourceDrawing.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSourceDrawing.Location = new System.Drawing.Point(3, 3);
			this.lblSourceDrawing.Name = "lblDrawingOrigin";
			this.lblSourceDrawing.Size = new System.Drawing.Size(90, 20);
			this.lblSourceDrawing.TabIndex = 1;
			this.lblSourceDrawing.Text = "Drawing";
			this.bgwCopy.WorkerSupportsCancellation = true;
			this.bgwCopy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwCopy_DoWork);
			this.bgwCopy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwCopy_RunWorkerCompleted);
			this.barAction.AntiAlias = true;
			this.barAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barAction.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			this.barAction.IsMaximized = false;
			this.barAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.btnOk,
				this.btnCancel
			});
			this.barAction.Location = new System.Drawing.Point(0, 382);
			this.barAction.Name = "BarAction";
			this.barAction.RoundCorners = false;
			this.barAction.Size = new System.Drawing.Size(352, 44);
			this.barAction.Stretch = true;
			this.barAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.barAction.TabIndex = 7;
			this.barAction.TabStop = false;
			this.barAction.Text = "barAction";
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("BtnOK.Icon");
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "BtnOK";
			this.btnOk.Text = "Part Copy";
			this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("btnCancel.Icon");
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			base.ClientSize = new System.Drawing.Size(352, 426);
			base.Controls.Add(this.pnlTotal);
			base.Controls.Add(this.barAction);
			this.DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmTemplateAdd";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			base.Text = "Part Copy";
			base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.pnlTotal.ResumeLayout(false);
			this.gpTarget.ResumeLayout(false);
			this.pnlTargetAssembly.ResumeLayout(false);
			this.pnlNewName.ResumeLayout(false);
			this.pnlQuantity.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.txtQuantity).EndInit();
			this.pnlTargetProject.ResumeLayout(false);
			this.pnlTargetDrawing.ResumeLayout(false);
			this.gpSource.ResumeLayout(false);
			this.pnlSourcePart.ResumeLayout(false);
			this.pnlSourceProject.ResumeLayout(false);
			this.pnlSourceAssembly.ResumeLayout(false);
			this.pnlSourceDrawing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.barAction).EndInit();
			this.ResumeLayout(false);
		}
	}
}
