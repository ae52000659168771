/*
 * Changes the status of the shipments selected in the shipments grid and manages the 2D preview
 * control. Both status methods rebuild a shipment status table for the selection and register it
 * with SpDatabase in place of the previous one. They then ask for an employee and date in
 * FormSetEmp, set each shipment's new status and append one status row per shipment. The preview
 * part builds the control from saved and company options, fills it with a part row's graphics
 * through the control's Invoke, and saves its options back when it is cleaned up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Base.Lock;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using TeldaRia;
using ElnoRa;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad;
using NormeLin.Plm.Ship;
using ValvoNia.UI.Cad;
using NormeLin.Plm.Part;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Services.Cad;
using NormeLin.Plm.Ship.ShipmentStatus;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Graphics;
using ValvoNia.Cad.Cam;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Ship;

using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using ManagerType = ElnoRa.Graphics.ManagerType;
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
		/// <summary>
		/// Only Pending and Prepared lead anywhere. Pending asks for Yes/No confirmation and
		/// Prepared goes straight on. Any other status leaves dialogResult at None, so nothing
		/// changes.
		/// </summary>
		private void ChangePreparationStatus(PackageStatus status)
		{
			bool flagConfirm = false;
			DialogResult dialogResult = DialogResult.None;
			SP_Message_Image messageImage = SP_Message_Image.Information;
			// Returns without action while the cancel button is enabled, whereas
			// ChangePackageStatus calls ForceUserToSave first in that case.
			if (this.Form.tsBtnCancel.Enabled)
			{
				return;
			}
			// A grid row whose bound item is not a Shipment_Row becomes a null entry through the
			// as cast.
			List<Shipment_Row> selectShipmentRows = this.Form.dgvShipments.SelectedRow.Cast<DataGridViewRow>().Select((DataGridViewRow row) => row.DataBoundItem as Shipment_Row).ToList<Shipment_Row>();
			if (selectShipmentRows.Count == 0)
			{
				return;
			}
			string comment = null;
			if (status == PackageStatus.Pending)
			{
				comment += Traduction.TradWord("261966") + this.GetPackageStatus(PackageStatus.Created) + Environment.NewLine;
				flagConfirm = true;
			}
			else if (status == PackageStatus.Prepared)
			{
				dialogResult = DialogResult.Yes;
			}
			if (flagConfirm)
			{
				dialogResult = ElnoRa.MessageBox.Show(comment, Traduction.TradWord("261979"), messageImage, MessageBoxButtons.YesNo);
			}
			if (dialogResult == DialogResult.Yes)
			{
				// The previous selection's table is removed from SpDatabase before the field is
				// replaced, so it does not stay registered next to the new one.
				if (this.selectedShipmentStatusTable != null && SpDatabase.Contains(this.selectedShipmentStatusTable))
				{
					SpDatabase.Remove(this.selectedShipmentStatusTable);
				}
				this.selectedShipmentStatusTable = ShipmentStatus_Factory.GetByShpIds((from shpRow in selectShipmentRows
				select shpRow.SHP_ID.ToInt32()).ToList<int>(), null);
				SpDatabase.Add(this.selectedShipmentStatusTable);

				DateTime? beginDate = this.GetLastModify(selectShipmentRows, this.selectedShipmentStatusTable);

				// The default date is the later of the last modification and the current time. For
				// a last modification at 10:00 and a clock at 9:30 it stays 10:00, while a null
				// last modification falls through to DateTime.Now below.
				DateTime? now = !(beginDate.HasValue && DateTime.Now > beginDate.GetValueOrDefault()) ? beginDate : DateTime.Now;

				if (!now.HasValue)
					now = DateTime.Now;

				// Choose employee
				using (var formSetEmp = new FormSetEmp(beginDate, null, now, false, true))
				{
					// Status rows are added only when the dialog returns OK. The employee id and
					// status date come from the dialog and are the same for every selected
					// shipment.
					if (formSetEmp.ShowDialog() == DialogResult.OK)
					{
						selectShipmentRows.ForEach(row =>
						{
							ShipmentStatus_Row shpStaRow = new ShipmentStatus_Row(this.selectedShipmentStatusTable.GetTable());
							shpStaRow.SHP_ID = row.SHP_ID;
							// The shipment's status is set before SHS_STA is read from SHP_STA, so
							// the history row is filled after the change.
							row.SHP_STA_Int = (int)status;
							shpStaRow.SHS_STA = row.SHP_STA;
							shpStaRow.EMP_ID = formSetEmp.EmployeeId;
							shpStaRow.SHS_DAT = formSetEmp.StatusDate;
							this.selectedShipmentStatusTable.NewRow(shpStaRow);
						});
					}
				}
			}
		}
		
        /// <summary>
        /// Chanegement status
        /// </summary>
        /// <param name="status">status</param>
        private void ChangePackageStatus(PackageStatus status)
        {
            DateTime? beginDate = null;

            // If the cancel button is enabled, the user is pushed to save first. The check below
            // then goes on only if that left the button disabled.
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!Form.tsBtnCancel.Enabled)
            {
                // Get selected containers
                List<Shipment_Row> shipments = this.Form.dgvShipments.SelectedRow.Cast<DataGridViewRow>().Select(row => row.DataBoundItem as Shipment_Row).ToList<Shipment_Row>();

                if (shipments.Count > 0)
                {
                    string comment = null;
                    SP_Message_Image image = SP_Message_Image.Information;

                    // Any invalid shipment switches the icon to Exclamation. Only then, and only
                    // with Pending as the target, is confirmation asked; otherwise dialogResult
                    // stays Yes.
                    if (shipments.Any(shpRow => shpRow.IsInvalid()))
                    {
                        comment = Traduction.TradWord("261966") + Environment.NewLine;
                        image = SP_Message_Image.Exclamation;
                    }

                    DialogResult dialogResult = DialogResult.Yes;
                    if (comment != null && status == PackageStatus.Pending)
                    {
                        comment += Traduction.TradWord("261954");
                        dialogResult = ElnoRa.MessageBox.Show(Traduction.TradWord("261972"), Traduction.TradWord("261981"), image, MessageBoxButtons.YesNo);
                    }

                    if (dialogResult == DialogResult.Yes)
                    {
                        if (this.selectedShipmentStatusTable != null && SpDatabase.Contains(this.selectedShipmentStatusTable))
                        {
                            SpDatabase.Remove(this.selectedShipmentStatusTable);
                        }

                        this.selectedShipmentStatusTable = ShipmentStatus_Factory.GetByShpIds(shipments.Select(shpRow => shpRow.SHP_ID.ToInt32()).ToList(), null);
                        SpDatabase.Add(this.selectedShipmentStatusTable);

                        beginDate = this.GetLastModify(shipments, this.selectedShipmentStatusTable);

                        // Same rule as in ChangePreparationStatus: the later of the last
                        // modification and now, or now when there is no last modification.
                        DateTime? now = !(beginDate.HasValue && DateTime.Now > beginDate.GetValueOrDefault()) ? beginDate : DateTime.Now;

                        if (!now.HasValue)
                            now = DateTime.Now;

                        // Choose employee
                        using (var formSetEmp = new FormSetEmp(beginDate, null, now, false, true))
                        {
                            // Every selected shipment gets the same employee and date from the
                            // dialog.
                            if (formSetEmp.ShowDialog() == DialogResult.OK)
                            {
                                shipments.ForEach(row =>
                                {
                                    ShipmentStatus_Row shpStaRow = new ShipmentStatus_Row(this.selectedShipmentStatusTable.GetTable());
                                    shpStaRow.SHP_ID = row.SHP_ID;
                                    row.SHP_STA_Int = (int)status;
                                    shpStaRow.SHS_STA = row.SHP_STA;
                                    shpStaRow.EMP_ID = formSetEmp.EmployeeId;
                                    shpStaRow.SHS_DAT = formSetEmp.StatusDate;
                                    this.selectedShipmentStatusTable.NewRow(shpStaRow);
                                });
                            }
                            else
                                soj.CancelCurrentLock();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Representation options come from the company's serialized Preview2DOptions. A Colored
        /// Representation2DOptions is used when they carry none. When deserialization gives null,
        /// the value already held in the field is kept if it is not null.
        /// </summary>
        private Control InitPreviewShp2D()
        {
            this.previewShp2D = new PreviewControl();
            this.previewShp2D.Options.LoadFromLocalSettings(CurrentCompany.LocalSettingsSendPos, true, true, true);
            Preview2DOptions preview2DOptions = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
            if (preview2DOptions != null)
            {
                this.representationOptions = preview2DOptions.RepresentationOptions;
            }
            if (this.representationOptions == null)
            {
                this.representationOptions = new ValvoNia.Cad.Graphics.Options.Representation2DOptions(RepresentationMode.Colored);
            }
            
            this.previewShp2D.Initialize();
            this.previewShp2D.AddManager(ManagerType.Graphics);
            this.previewShp2D.AddManager(ManagerType.Anotation);
            // A Twos graphics viewport is always created. Param.PreviewEyeshot2D then picks a
            // Center or a OneViewport graphics viewport, and the annotation manager gets a Pdf
            // viewport.
            this.previewShp2D.CreateViewports(ViewportType.Twos, ManagerType.Graphics);
            if (Param.PreviewEyeshot2D)
            {
                this.previewShp2D.CreateViewports(ViewportType.Center, ManagerType.Graphics);
            }
            else
            {
                this.previewShp2D.CreateViewports(ViewportType.OneViewport, ManagerType.Graphics);
            }
            this.previewShp2D.CreateViewports(ViewportType.Pdf, ManagerType.Anotation);
            return this.previewShp2D;
        }
        
        /// <summary>
        /// Writes the options back to the same LocalSettingsSendPos slot read in InitPreviewShp2D.
        /// It then disposes the control and clears the field, so later null checks skip the
        /// preview.
        /// </summary>
        private void CleanControlView2d()
        {
            if (this.previewShp2D != null)
            {
                this.previewShp2D.Options.SaveToLocalSettings(CurrentCompany.LocalSettingsSendPos, true, true, true);
                this.previewShp2D.Dispose();
                this.previewShp2D = null;
            }
        }
        
        /// <summary>
        /// Any exception from assigning the graphics is swallowed, and the method returns normally.
        /// </summary>
        private void OverideDispPid(Jalvavel.Graphics.GraphicsObject gph)
        {
            try
            {
                this.previewShp2D.Graphics = gph;
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Only a Part_Row yields graphics. Null or any other data leads to
        /// checkTitleBestPart(false), and so does any exception caught below.
        /// </summary>
        private void ShowPreviewApply(object data)
        {
            Jalvavel.Graphics.GraphicsObject gph = null;
            try
            {
                // Sets the current thread's culture to Variables.Culture before the work below.
                // The graphics hand-off goes through the preview control's Invoke, which runs it
                // on that control's thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
                if (data != null)
                {
                    if (data is NormeLin.Plm.Part.Part_Row)
                    {
                        gph = ((NormeLin.Plm.Part.Part_Base_Row)((NormeLin.Plm.Part.Part_Row)data)).Graphics;
                        // Representation options are picked from the stored set by the part's
                        // profile category, read with a rectangular section type.
                        this.previewShp2D.Options.RepresentationOptions = this.representationOptions.GetByProfil(((NormeLin.Plm.Part.Part_Row)data).PRF_CAT.ToProfileSection(SectionType.Rectangular));
                    }
                }

                if (this.previewShp2D != null)
                {
                    if (gph != null)
                    {
                        // this.tcc is run through MultiThreading bound to the parts grid. The
                        // graphics are passed to this.sow on the preview only when this.sox is
                        // false.
                        MultiThreading mt = new MultiThreading(this.Form.dgvParts);
                        mt.InvokeMethod(new System.Windows.Forms.MethodInvoker(this.tcc));
                        if (!this.sox)
                        {
                            this.previewShp2D.Invoke(this.sow, new object[] { gph });
                        }
                    }
                    else
                    {
                        this.checkTitleBestPart(false);
                    }
                }
            }
            catch
            {
                if (this.previewShp2D != null)
                {
                    this.checkTitleBestPart(false);
                }
            }
        }
    }
}
