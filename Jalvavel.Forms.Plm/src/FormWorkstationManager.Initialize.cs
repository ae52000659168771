/*
 * Sets up and drives the workstation editing form: unit assignment on the parameter-profile grid,
 * translation of its headers and panel titles, contractor control states, a text search over
 * parameter rows, child-row keys after an insert, tab-driven parameter loading and the workstation
 * picture. The handlers share m_currentWorkstation and the profile, link and storage tables, and
 * read or write controls on Form. Contractor checkbox and company picker states are recomputed
 * whenever WS_CON or WS_CON_CPY_ID raises PropertyChanged.
 */
using Ws_Storage = NormeLin.Plm.Ws_Storage;
using WsLink = NormeLin.Plm.WsLink;
using WsParam_Profile = NormeLin.Plm.WsParam_Profile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

using NormeLin;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm;
using ValvoNia.UI;

using ElnoRa.Data;
using Jalvavel.Hmi;
using NormeLin.Base;
using DevComponents.DotNetBar;


using TeldaRia;
using WS = Jalvavel.Forms.Plm.FormWorkstation;
using Jalvavel.Forms.Base;
namespace Jalvavel.Forms.Plm
{
	public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
	{
		protected override void Initialize()
		{
			base.Initialize();
			SPTextBoxMesureColumn col = null;
			for (int i = 0; i < Form.dgvParamProfile.Columns.Count; i ++)
			{
				// The as cast yields null for other column types, so only SPTextBoxMesureColumn
				// columns receive Param.Unite and the rest keep their settings.
				col = Form.dgvParamProfile.Columns[i] as ElnoRa.SPTextBoxMesureColumn;
                if (col != null)
					col.Unite = Param.Unite;
            }
		}

		protected override void Trad()
		{
			base.Trad ();
			
			for (int i = 0; i < Form.dgvParamProfile.Columns.Count; i++)
			{
				// The header's current text is the lookup key and is replaced by its translation.
				Form.dgvParamProfile.Columns[i].HeaderText = ValvoNia.Base.Traduction.TradWord(Form.dgvParamProfile.Columns[i].HeaderText);
			}
			Form.pnlMinimum.Text = ValvoNia.Base.Traduction.TradWord(Form.pnlMinimum.Text);
			Form.pnlMaximum.Text = ValvoNia.Base.Traduction.TradWord(Form.pnlMaximum.Text);

		}

        private void databindingWork_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "WS_CON")
			{
				// Turning the contractor flag off clears the chosen company and unchecks feedback,
				// so no company stays attached to a non-contractor workstation.
				if(!m_currentWorkstation.WS_CON.ToBoolean())
				{
					Form.dbstbContractorCompany.ValeurCleInt = null;
					Form.chbFbkDet.Checked = false;
				}
				// The company picker is enabled only when the contractor box is checked and more
				// than one company record exists.
				Form.dbstbContractorCompany.Enabled = Form.chbContractor.Checked && NormeLin.Base.Company.Company_Factory.NbEnregistrement() > 1;
				// Feedback is available only once a company with a positive key has been chosen.
				Form.chbFbkDet.Enabled = Form.chbContractor.Checked && Form.dbstbContractorCompany.ValeurCleInt.ToInt32() > 0;
				
			}
            if (e.PropertyName == "WS_CON_CPY_ID")
			{
				// A non-positive company ID, for example after clearing the picker, unchecks and
				// disables feedback, keeping the same rule as above.
				if(m_currentWorkstation.WS_CON_CPY_ID.ToInt32() <= 0) Form.chbFbkDet.Checked = false;
				Form.chbFbkDet.Enabled = m_currentWorkstation.WS_CON_CPY_ID.ToInt32() > 0;
			}
		}

        /// <summary>
        /// Launch the search when Enter is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_KeyDown(object sender, KeyEventArgs e)
        {
	        if (e.KeyCode == Keys.Return)
	        {
	            event_LinkGravi(this, new EventArgs());
	        }
	               
        }

        /// <summary>
        /// Search the typed text in the workstation parameter rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_LinkGravi(object sender, EventArgs e)
        {
	        // At least three characters are required: "ab" does nothing, "abc" searches. The
	        // length is measured before trimming.
	        if (!string.IsNullOrEmpty(Form.tbSearch.Text) && Form.tbSearch.Text.Length > 2)
	        {
	            if (Form.wsParamViewRow != null)
	            {
		            var result = string.Empty;
		            // The query is trimmed and upper-cased, so "  ab " passes the length check but
		            // searches for "AB".
		            var content = Form.tbSearch.Text.Trim().ToUpper();
		            var rowsToSearch = new List<NormeLin.Plm.WsParamView.WsParamView_Row>();
		            foreach (NormeLin.Plm.WsParamView.WsParamView_Row wsParamView in Form.wsParamViewRow)
		            {
			            rowsToSearch.Add(wsParamView);
		            }
		            // The search starts from an empty result with an empty third argument over a
		            // list copy of the parameter rows.
		            result = FormWorkstation.SearchTextInViewTable(result, content, "", rowsToSearch);
		            // Result markers "<br>" become line breaks, and three blank lines are placed
		            // before the text.
		            Form.TxtBox.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + result.Replace("<br>", Environment.NewLine);
	            }
	        }
        }

        /// <summary>
        /// Copies the current workstation's WS_ID into every profile, link and storage row so those
        /// children point at the inserted workstation.
        /// </summary>
        private void wsParamCollection_NewRowInsertInDatabaseEvent(object sender, SPRowInsertInDatabaseEventArgs e)
		{
            // Set foreign key for WsParam_Profile
			foreach(WsParam_Profile.WsParam_Profile_Row pp in m_wsParamProfileTable)
				pp.WS_ID = m_currentWorkstation.WS_ID;
            
            // Set foreign key for Ws_Link
            foreach (WsLink.WsLink_Row wl in m_wsLinkTable)
                wl.WS_ID = m_currentWorkstation.WS_ID;
            
            // The storage table may be null, unlike the profile and link tables, which are
            // iterated without a check.
            if (m_wsStorageTable != null)
                foreach (Ws_Storage.Ws_Storage_Row ws in m_wsStorageTable)
                    ws.WS_ID = m_currentWorkstation.WS_ID;
        }


        /// <summary>
        /// FormWorkstation tab was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkArea_Click(object sender, EventArgs e)
        {
            // When the work-area tab is selected on a workstation that is not a Rensaren or XBlade
            // CNC, only the axes are fetched and the method returns early. Every other case falls
            // through to the parameter loading below.
            if (Form.tsGeneral.SelectedTab?.Name == "tbiWorkArea")
            {
                // On the work-area tab, a workstation that is not a Rensaren or XBlade CNC only
                // gets its axes and stops here.
                if (!m_currentWorkstation.IsRensarenOrXBladeCnc)
                {
                    GetAxeFromRensarensCNC();
                    return;
                }
            }
            if (m_currentWorkstation.IsRensarenOrXBladeCnc)
                GetRensarensCNCParameters();
            else
                GetLocalParamsToWorkstation();
        }

        private void setPlmWorkstationImage()
        {
            // A stored image takes priority; otherwise the selected type's 32-pixel icon is used
            // if the combo index is within m_workstationTypes.
            Image plmImage = m_currentWorkstation.WS_IMG.ToBitmap();
            if (plmImage == null)
            {
                if (Form.cbSelectType.SelectedIndex >= 0 && Form.cbSelectType.SelectedIndex < m_workstationTypes.Count)
                {
                    plmImage = m_workstationTypes[Form.cbSelectType.SelectedIndex].Icon32.ToBitmap();
                }
                else
                    plmImage = null;
            }
            // The picture is squared to 32 pixels scaled for the current DPI; with no image the
            // box is cleared.
            Form.pbImage.Image = plmImage != null ? plmImage.MakeSquare(DpiManager.GetDefault().GetX(32)) : null;

        }
    }

}
