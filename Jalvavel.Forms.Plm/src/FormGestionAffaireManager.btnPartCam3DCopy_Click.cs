/*
 * Event handlers for the project-management form manager, covering parts, assemblies, projects,
 * drawings, phase grids and project copy. Most handlers log the click and go on only if
 * ForceUserToSave returns true. The export handlers then take the first selected row of a grid,
 * get its Cam3D from the row's Cam3DRowManager at Cam3DUpdateLevel.All, and write it under
 * Variables.TempDirectory in one of several formats. The part copy handler works on
 * currentPartView and partViewTable instead of the grid selection. The status handlers rebuild the
 * selectedProjects or selectedDrawings fields on every confirmed click.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.DDX;
using ValvoNia.Cad.GXF;
using ValvoNia.Services.Cad.Converters;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		#region event

		/// <summary>
		/// Saves the selected part's Cam3D under one temp name, then writes its text form under a
		/// second temp name and parses that text back into a new Cam3DFile; any exception is caught
		/// and shown in a message box.
		/// </summary>
		private void btnPartExportCam3D_Click(object sender, EventArgs e)
		{
			Cam3D cam3D;

			Log.WriteLogClickButton(((FormGestionAffaire)base.Form).btnPartExportCam3D);
			try
			{
				// Only the first selected row is used, even when several are selected; the handler
				// does nothing if the save check fails or no row is selected.
				if (base.ForceUserToSave() && ((FormGestionAffaire)base.Form).dgvPart.SelectedRow.Count > 0)
				{
					PartView_Row dataBoundItem = (PartView_Row)((FormGestionAffaire)base.Form).dgvPart.SelectedRow[0].DataBoundItem;
					// A null Cam3D ends the handler without any message.
					cam3D = ((Cam3DRowManager)((Part_Base_Row)dataBoundItem.GetPartRow()).GetManager(false)).GetCam3D(Cam3DUpdateLevel.All);
					if (cam3D != null)
					{
						Cam3DFile cam3DFile = new Cam3DFile(cam3D);
						cam3DFile.SaveTo(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName), Cam3DObjectType.All);
						// The old file is deleted first because AppendAllText adds to an existing
						// file; without this, repeated clicks would stack several exports in one
						// file and the reload would read all of them.
						if (File.Exists(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName2)))
						{
							File.Delete(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName2));
						}
						File.AppendAllText(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName2), cam3DFile.ToString(Cam3DObjectType.All));
						if (File.Exists(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName2)))
						{
							string content = File.ReadAllText(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName2));
							if (!string.IsNullOrEmpty(content))
							{
								Cam3DFile cam3DFile2 = new Cam3DFile();
								cam3DFile2.LoadFromString(content, Cam3DObjectType.All);
								_ = (cam3DFile2.Cam3D != null);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		/// <summary>
		/// Duplicates the current part: its Cam3D is converted to a CCam, a new row is created, the
		/// source data row is copied into it except for two named columns, and then the cam is
		/// applied and the tooling is updated. There is no try/catch here, so exceptions reach the
		/// caller.
		/// </summary>
		private void btnPartCam3DCopy_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(((FormGestionAffaire)base.Form).btnPartCam3DCopy);
			if (base.ForceUserToSave())
			{
				// The conversion reads currentPartView, not the grid selection, so the copied part
				// is whichever part view the manager currently holds.
				ValvoNia.Cad.Cam.CCam cAM = CamConverter.ToCam(currentPartView.Cam3D);
				// The new name is the source PCE_NAM followed by a suffix; when PCE_NAM is null,
				// concatenation treats the null as empty, so the name is the suffix alone.
				PartView_Row pRow = partViewTable.NewRow((currentPartView.PCE_NAM == null ? null : currentPartView.PCE_NAM.ToString()) + aps.aicm(106353), false);
				((NormeLin.Row)pRow.GetPartRow()).UpdateWithDataRow(((NormeLin.Row)currentPartView.GetPartRow()).DataRow, false, new string[] { aps.aicm(106360), aps.aicm(106304) });
				pRow.GetPartRow().UpdateCam3DWithCam(cAM, false);
				pRow.UpdateParttool(true);
			}
		}

		private void btnPartExportDDX_Click(object sender, EventArgs e)
		{
			Cam3D cam3D;

			Log.WriteLogClickButton(((FormGestionAffaire)base.Form).btnPartExportDDX);
			if (base.ForceUserToSave() && ((FormGestionAffaire)base.Form).dgvPart.SelectedRow.Count > 0)
			{
				PartView_Row dataBoundItem = (PartView_Row)((FormGestionAffaire)base.Form).dgvPart.SelectedRow[0].DataBoundItem;
				cam3D = ((Cam3DRowManager)((Part_Base_Row)dataBoundItem.GetPartRow()).GetManager(false)).GetCam3D(Cam3DUpdateLevel.All);
				if (cam3D != null)
				{
					// The converter is given a Clone of the Cam3D with an edge gap of 5.0, a tool
					// holder diameter of 45.0 and back-web toolings removed, and it writes into
					// the temp directory. Unlike the Cam3D export, exceptions here are not caught.
					EwxConverter.WriteParts(((Cam3DList<ICam3DItem>)cam3D).Clone() as Cam3D, Variables.TempDirectory, new EwxConverterOptions
					{
						EdgeGap = 5.0,
						ToolHolderDiameter = 45.0,
						RemoveBackWebToolings = true
					});
				}
			}
		}

		private void btnPartExportGxf_Click(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(((FormGestionAffaire)base.Form).btnPartExportGxf);
			if (base.ForceUserToSave() && ((FormGestionAffaire)base.Form).dgvPart.SelectedRow.Count > 0)
			{
				PartView_Row dataBoundItem = (PartView_Row)((FormGestionAffaire)base.Form).dgvPart.SelectedRow[0].DataBoundItem;
				Cam3D cam3D = ((Cam3DRowManager)((Part_Base_Row)dataBoundItem.GetPartRow()).GetManager(false)).GetCam3D(Cam3DUpdateLevel.All);
				if (cam3D != null)
				{
					// GXF export needs the preview's Eyeshot 3D viewport; if the cast yields null,
					// no file is written.
					ViewportEyeshot viewportEyeshot = ((GraphicControl)preview).GetViewport(ViewportType.ViewportEyeshot3D) as ViewportEyeshot;
					if (viewportEyeshot != null)
					{
						// The file name is the part's Name plus a fixed suffix, so exporting the
						// same part again targets the same path.
						string filename = Path.Combine(Variables.TempDirectory, dataBoundItem.Name + aps.aicm(106312));
						new GxfConverter(viewportEyeshot, cam3D).ToFile(filename, ModelerType.Default);
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the part export but for the selected assembly; it calls GetManager with no
		/// argument and uses SaveToDebug with Cam3DObjectType.Default instead of All.
		/// </summary>
		private void btnAssemblyExportCam3D_Click(object sender, EventArgs e)
		{
			Cam3D cam3D;

			Log.WriteLogClickButton(((FormGestionAffaire)base.Form).btnAssemblyExportCam3D);
			try
			{
				if (base.ForceUserToSave() && ((FormGestionAffaire)base.Form).dgvAssembly.SelectedRow.Count > 0)
				{
					AssemblyView_Row dataBoundItem = (AssemblyView_Row)((FormGestionAffaire)base.Form).dgvAssembly.SelectedRow[0].DataBoundItem;
					cam3D = ((Cam3DRowManager)((Assembly_Base_Row)dataBoundItem.GetAssemblyRow()).GetManager()).GetCam3D(Cam3DUpdateLevel.All);
					if (cam3D != null)
					{
						new Cam3DFile(cam3D).SaveToDebug(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName), Cam3DObjectType.Default, true);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		private void OpenSelectedElement(object sender, EventArgs e)
		{
			// The element's name comes from column sortText and its numeric id from column filterText of the
			// first selected row; a non-numeric value there makes Convert.ToInt32 throw.
			if (IsItemEnabled(sender) && activeGrid.SelectedRow.Count > 0)
			{
				EditLevel(currentLevel, new Element(activeGrid.SelectedRow[0].Cells[sortText].Value.ToString(), ProjectGuid.Null, Convert.ToInt32(activeGrid.SelectedRow[0].Cells[filterText].Value.ToString())), false);
			}
		}

		private void ChangeProjectsStatus_Click(object sender, EventArgs e)
		{
			if (base.ForceUserToSave() && MessageBox.Show(Traduction.TradWord(aps.aicm(106426)) + Environment.NewLine + Traduction.TradWord(aps.aicm(106372)), Traduction.TradWord(aps.aicm(106426)), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				// The field is replaced, not cleared, so it holds only the rows chosen in this
				// click.
				selectedProjects = new List<Project_Row>();
				foreach (DataGridViewRow item in ((FormGestionAffaire)base.Form).dgvProject.SelectedRow)
				{
					Project_Row project_Row = item.DataBoundItem as Project_Row;
					// Only locked Project_Row items are kept; unlocked rows and rows bound to
					// other types are skipped. If none remain, no status change is made.
					if (project_Row != null && project_Row.Locked)
					{
						selectedProjects.Add(project_Row);
					}
				}
				if (selectedProjects.Count > 0)
				{
					ChangeStatusProject(selectedProjects, DrawingStatus.AProduire.GetTrad(), 40);
				}
			}
		}

		private void ChangeDrawingsStatus_Click(object sender, EventArgs e)
		{
			if (base.ForceUserToSave() && MessageBox.Show(Traduction.TradWord(aps.aicm(106491)) + Environment.NewLine + Traduction.TradWord(aps.aicm(106022)), Traduction.TradWord(aps.aicm(106491)), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				// Mirrors the project handler: the field gets a new list of the locked Drawing_Row
				// items in the selection, and DrawingStatusClick runs only when at least one was
				// found.
				selectedDrawings = new List<Drawing_Row>();
				foreach (DataGridViewRow item in ((FormGestionAffaire)base.Form).dgvDrawing.SelectedRow)
				{
					Drawing_Row drawing_Row = item.DataBoundItem as Drawing_Row;
					if (drawing_Row != null && drawing_Row.Locked)
					{
						selectedDrawings.Add(drawing_Row);
					}
				}
				if (selectedDrawings.Count > 0)
				{
					DrawingStatusClick(selectedDrawings, DrawingStatus.AProduire.GetTrad(), 40);
				}
			}
		}

		/// <summary>
		/// Each phase edit button forwards to its grid's edit handler with the original sender and
		/// a new EventArgs, but only when IsItemEnabled accepts that button.
		/// </summary>
		private void btnEditerPhaseJobDet_Click(object sender, EventArgs e)
		{
			if (IsItemEnabled(((FormGestionAffaire)base.Form).btnEditerPhaseJobDet))
			{
				dgvPhaseJobDet_EditClick(sender, new EventArgs());
			}
		}

		private void btnEditerPhaseJob_Click(object sender, EventArgs e)
		{
			if (IsItemEnabled(((FormGestionAffaire)base.Form).btnEditerPhaseJob))
			{
				dgvPhaseJob_EditClick(sender, new EventArgs());
			}
		}

		private void btnEditerPhasePhase_Click(object sender, EventArgs e)
		{
			if (IsItemEnabled(((FormGestionAffaire)base.Form).btnEditerPhasePhase))
			{
				dgvPhasePhase_EditClick(sender, new EventArgs());
			}
		}

		private void btnEditerPhaseProject_Click(object sender, EventArgs e)
		{
			if (IsItemEnabled(((FormGestionAffaire)base.Form).btnEditerPhaseProject))
			{
				dgvPhaseProject_EditClick(sender, new EventArgs());
			}
		}

		private void btnEditerPhaseContract_Click(object sender, EventArgs e)
		{
			if (IsItemEnabled(((FormGestionAffaire)base.Form).btnEditerPhaseContract))
			{
				dgvPhaseContract_EditClick(sender, new EventArgs());
			}
		}

		private void btnCopierProject_Click(object sender, EventArgs e)
		{
			// Copying goes on only if the copy button is enabled and the save button is disabled.
			if (IsItemEnabled(((FormGestionAffaire)base.Form).btnCopierProject) && !((BaseItem)((FormGestionAffaire)base.Form).tsBtnSave).Enabled)
			{
				// All three conditions must hold: assembly level, the contract tab selected, and
				// the project grid not in edit mode; otherwise the click does nothing.
				if (currentLevel == Level.Assembly
					&& ((FormGestionAffaire)base.Form).tabStripGeneral.SelectedTab == ((FormGestionAffaire)base.Form).ContratTabItem
					&& !((FormGestionAffaire)base.Form).dgvProject.EditGrid)
				{
					FrmProjectCopie frmProjectCopie = new FrmProjectCopie();
					// ShowContract follows previewLoaded, and the dialog is preselected with the
					// current contract and project elements.
					frmProjectCopie.ShowContract = previewLoaded;
					frmProjectCopie.SelectElement(contractElement, projectElement);
					if (frmProjectCopie.ShowDialog() == DialogResult.OK)
					{
						// The level and the trees are reloaded only when the dialog returns OK;
						// focus goes back to the active grid whatever the result.
						ReloadCurrentLevel();
						RefreshTrees();
					}
					((Control)activeGrid).Focus();
				}
			}
		}
		#endregion
	}
}
