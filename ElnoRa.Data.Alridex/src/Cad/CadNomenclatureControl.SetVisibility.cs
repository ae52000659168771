using System;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Cad.Import;
using ValvoNia.UI;
using NormeLin.Base.Contract;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Base;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NormeLin.Base.Project;

namespace ElnoRa.Data.Alridex.Cad
{
	/// <summary>
	/// Controle de définition d'une NomenclatureCAD
	/// </summary>
	public partial class CadNomenclatureControl : SpUserControl, ICustomTradItem
	{

		#region Méthodes privées

		/// <summary>
		/// Ferme les contrôles si on ne doit pas les afficher
		/// </summary>
		/// <param name="vis"></param>
		private void SetVisibility(bool vis)
		{
			if (!_showProfile)
			{
				this.node5.Visible = false;
			}
			if (!_showScale)
			{
				this.node15.Visible = false;
			}
			if (!_showDimensions)
			{
				this.node16.Visible = false;
				this.node17.Visible = false;
			}
			// node7 and the quantity input are enabled or disabled together, following !_lockQty alone.
			if (!_lockQty)
			{
				node7.Enabled = true;
				spIntegerInputQuantity.Enabled = true;
			}
			else
			{
				node7.Enabled = false;
				spIntegerInputQuantity.Enabled = false;
			}

			// This runs after the per-flag hiding above, so with vis true every child of pnlPrinc
			// is shown again, including any control just hidden that sits in that panel.
			foreach (Control ctrl in pnlPrinc.Controls)
				ctrl.Visible = vis;
		}

		/// <summary>
		/// Vérifie si le contrat saisie est un contrat gérable par la nomenclature
		/// </summary>
		/// <returns></returns>
		private bool VerifyIsManagedContract()
		{
			DataRow drows = null;
			if (_contractTable != null)
				if (acdtbContract.Text.Length > 0)
				{
					// A contract without a project is never treated as managed. The project text
					// is the key searched in _contractTable.Rows, so the table needs a primary key set for
					// Find to work.
					if (acdtbProject.Text.Length <= 0)
						return false;
					drows = _contractTable.Rows.Find(acdtbProject.Text);
				}
			if (drows != null)
			{
				// Returns true only when the project's contract-type column differs from the
				// entered contract text, after trimming both. A missing row, no contract text or
				// no _contractTable table gives false.
				if (drows[Jalvavel.UI.CadStringRef.strContractType].ToString().Trim() != acdtbContract.Text.Trim())
					return true;
				return false;
			}
			return false;
		}

		/// <summary>
		/// Mettra a jour les dimension de la pièce actuelle
		/// </summary>
		public void UpdatePartDimensions()
		{
			tbmCalculatedLength.SP_Val = 0;
			tbmCalculatedWidth.SP_Val = 0;
			// Both dimensions are zeroed first, so a part without Cam3D data, without parts or
			// without a profile shows 0 rather than the previous part's values.
			if (_currentCadImportNomenclature.CadPart.Cam3D != null)
				if (_currentCadImportNomenclature.CadPart.Cam3D.ProjectStructure.Parts.Count > 0)
					if (_currentCadImportNomenclature.CadPart.Cam3D.ProjectStructure.Parts[0] != null)
					{
						// Only the first part of the Cam3D project structure is used for the
						// displayed length and width.
						ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem profile = _currentCadImportNomenclature.CadPart.Cam3D.ProjectStructure.Parts[0].GetPartProfileItem();
						if (profile != null)
						{
							tbmCalculatedLength.SP_Val = profile.Length;
							tbmCalculatedWidth.SP_Val = profile.Width;
							this.Refresh();
						}
					}
		}

		#endregion

		#region Gestion souris

		void AccDRAWING_BeforeQuery(object sender, QueryRequiredEventArgs e)
		{
			e.Query = Drawing_Factory.sRequeteDwgForProject(acdtbProject.Text, e.Prefix, e.ResultColumnName);
		}

		#region Affaire

		private void AccContract_BeforeQuery(object sender, QueryRequiredEventArgs e)
		{
			e.Query = Contract_Factory.sRequestGetAllContractNameWithoutType1(e.Prefix, e.ResultColumnName);
		}

		private void AccContract_SelectedItemChanged(object sender, EventArgs e)
		{
			// The comparison stops reselecting the same contract from clearing the choices below
			// it.
			if (_currentCadImportNomenclature.Contract != ((AutoCompleteDataTextBox)sender).Text)
			{
				_currentCadImportNomenclature.Contract = ((AutoCompleteDataTextBox)sender).Text;

				ValidationControl((Control)sender, true);

				//On réinitialise l'affaire
				acdtbProject.Reset();

			}

		}
		#endregion

		#region Affaire
		void AccProject_BeforeQuery(object sender, QueryRequiredEventArgs e)
		{
			if (Param.Contract)
				if (!string.IsNullOrEmpty(_currentCadImportNomenclature.Contract))
				{
					e.Query = Project_Factory.RequestGetByCpyIdAndContractNameWithoutSubbars(CurrentCompany.ID, acdtbContract.Text, e.Prefix, e.ResultColumnName);
					return;
				}
			e.Query = Project_Factory.RequestGetByCpyIdWithoutSubbars(CurrentCompany.ID, e.Prefix, e.ResultColumnName);
		}

		/// <summary>
		/// Lorsque l'on selectionne un element dans le control d'affaire, 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void AccProject_SelectedItemChanged(object sender, EventArgs e)
		{
			
			if (_currentCadImportNomenclature.Project != ((AutoCompleteDataTextBox)sender).Text)
			{
				_currentCadImportNomenclature.Project = ((AutoCompleteDataTextBox)sender).Text;

				// Default values are loaded before the part info is refreshed, so the refresh
				// works on the defaults for the new project.
				if(!string.IsNullOrEmpty(acdtbProject.Text))
					if (_currentCadImportNomenclature != null)
						GetNomenclatureDefaultValues(_currentCadImportNomenclature, _lastInputAttribute, true);

				if (!string.IsNullOrEmpty(_currentCadImportNomenclature.Project))
					if (!string.IsNullOrEmpty(_currentCadImportNomenclature.Part))
					{
						UpdatePartInfos(new List<CadImportNomenclature>() { _currentCadImportNomenclature });
						UpdateUserControl();
					}


				// ValidationControl runs before the lower lookups are reset, so the reset cascade happens after
				// the change is recorded.
				ValidationControl((Control)sender, true);
				//On reset les autres checkeditem

				acdtbDrawing.Reset();
				acdtbAssembly.Reset();
				acdtbPart.Reset();

			}

		}
		#endregion

		#region gamme
		/// <summary>
		/// Clearing the drawing also clears the assembly and part that were chosen under it.
		/// </summary>
		void AccDRAWING_Cleared(object sender, EventArgs e)
		{
			acdtbAssembly.Reset();
			acdtbPart.Reset();
		}

		void AccDRAWING_SelectedItemChanged(object sender, EventArgs e)
		{
			if (_currentCadImportNomenclature.Drawing != ((AutoCompleteDataTextBox)sender).Text)
			{
				_currentCadImportNomenclature.Drawing = ((AutoCompleteDataTextBox)sender).Text;
				ValidationControl((Control)sender, true);
				//On réinitialise les autres checkeditem
				acdtbAssembly.Reset();
				acdtbPart.Reset();
			}
		}
		#endregion

		#region Ensemble
		void AccASS_BeforeQuery(object sender, QueryRequiredEventArgs e)
		{
			int returnId = 0;

			// When the show-all toggle is checked, the drawing filter is skipped and every
			// assembly of the project is listed.
			if (btnAllAssVisible.Checked)
			{
				e.Query = Assembly_Factory.sRequeteIdNamForProject(acdtbProject.Text, e.Prefix, e.ResultColumnName);
				return;
			}

			if (!string.IsNullOrEmpty(acdtbDrawing.Text))
			{
				// The drawing id is resolved from the project and drawing names each time a query
				// is built.
				returnId = Drawing_Factory.GetDrawingIdFromName(Project_Factory.GetProjectId(CurrentCompany.ID, acdtbProject.Text), acdtbDrawing.Text);
				e.Query = Assembly_Factory.sRequeteIdNamForDrawing(returnId, e.Prefix, e.ResultColumnName);
				return;
			}

			e.Query = Assembly_Factory.sRequeteIdNamForProject(acdtbProject.Text, e.Prefix, e.ResultColumnName);
		}

		void AccASS_SelectedItemChanged(object sender, EventArgs e)
		{

			if (_currentCadImportNomenclature.Assembly != ((AutoCompleteDataTextBox)sender).Text)
			{
				_currentCadImportNomenclature.Assembly = ((AutoCompleteDataTextBox)sender).Text;
				ValidationControl((Control)sender, true);
				//On réinitialise les autres checkeditem
				acdtbPart.Reset();
			}

		}
		#endregion

		#region pièce

		void AccPiece_SelectedItemChanged(object sender, EventArgs e)
		{
			if (_currentCadImportNomenclature.Part != ((AutoCompleteDataTextBox)sender).Text)
			{
				_currentCadImportNomenclature.Part = ((AutoCompleteDataTextBox)sender).Text;
				// Part info is refreshed only when both a project and a part are set. Clearing the
				// part records the empty value without a refresh.
				if(!string.IsNullOrEmpty(_currentCadImportNomenclature.Project))
					if (!string.IsNullOrEmpty(_currentCadImportNomenclature.Part))
					{
						UpdatePartInfos(new List<CadImportNomenclature>() { _currentCadImportNomenclature });
						UpdateUserControl();
					}
				ValidationControl((Control)sender, true);
			}
		}

		void AccPiece_BeforeQuery(object sender, QueryRequiredEventArgs e)
		{
			int returnId=0;

			if (btnAllPartVisible.Checked)
			{
				e.Query = Part_Factory.sRequeteNamForProject(acdtbProject.Text, e.Prefix, e.ResultColumnName);
				return;
			}

			// Filters are applied in priority order: assembly first, then drawing, then the whole
			// project.
			if (!string.IsNullOrEmpty(acdtbAssembly.Text))
			{
				returnId = Assembly_Factory.GetAssemblyIdFromName(Project_Factory.GetProjectId(CurrentCompany.ID, acdtbProject.Text), acdtbAssembly.Text);
				e.Query = Part_Factory.sRequeteIdNamForAssembly(returnId, e.Prefix, e.ResultColumnName);
				return;
			}

			if (!string.IsNullOrEmpty(acdtbDrawing.Text))
			{
				returnId = Drawing_Factory.GetDrawingIdFromName(Project_Factory.GetProjectId(CurrentCompany.ID, acdtbProject.Text), acdtbDrawing.Text);
				e.Query = Part_Factory.sRequeteIdNamForDrawing(returnId, e.Prefix, e.ResultColumnName);
				return;
			}

			e.Query = Part_Factory.sRequeteNamForProject(acdtbProject.Text, e.Prefix, e.ResultColumnName);
		}

		#endregion

		#region Profil

		void DBTBProfile_SpButtonClick(object sender, System.EventArgs e)
		{
			// The profile returned by GetProfile is stored even if it is empty.
			_currentCadImportNomenclature.Profile = GetProfile();
			ValidationControl(dbtbProfile, true);
		}

		void DBTBProfile_SpBeforeSearch(object sender, System.EventArgs e)
		{
			dbtbProfile.UserControlCreationType = typeof(FormProfileManager);
		}

		#endregion

		#endregion
	}
}
