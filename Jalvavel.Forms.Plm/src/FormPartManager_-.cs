/*
 * Connects the part form's four radio-button panels to the reference settings of the current part
 * row, and sets up and refreshes two 2D previews, one for the part and one for the selected
 * revision. The shared representation2DOptions field is filled by whichever Initialize method
 * runs, and both refresh methods read it to pick options for the row's profile. The part preview
 * is refreshed when a watched property of the current part view row changes. The revision preview
 * is refreshed whenever the revision binding gets a new current row. OnOpenDrawing stores a
 * request flag and part id before quitting, and OpenDrawing reports that flag. ShowFicheDebit
 * writes the revision's cam text to a temporary file and shows it.
 */
using System;
using System.ComponentModel;
using System.IO;

using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ValvoNia.Cad.Graphics.Options;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using NormeLin;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part_Rev;
using NormeLin.Plm.PartView;
using Jalvavel.Graphics;


namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormPartManager : FormPartViewBaseManager<FormPart>
	{
		/// <summary>
		/// Reads all four panels every time and writes them together to the part row. A change in
		/// any one panel therefore resends the whole set. Nothing happens when no part view row is
		/// held.
		/// </summary>
		private void UpdatePercageReference(Niveau level)
		{
			if (partviewRow != null)
			{
				PercageRef percageRef = GetPercageRef(base.Form.rbpAme);
				PercageRef aileSup = GetPercageRef(base.Form.rbpAileSup);
				PercageRef ameArrier = GetPercageRef(base.Form.rbpAmeArriere);
				PercageRef aileInf = GetPercageRef(base.Form.rbpAileInf);
				partviewRow.GetPartRow().SetPercageReference(percageRef, aileSup, aileInf, ameArrier);
			}
		}

		/// <summary>
		/// Each of the four reference handlers checks for its own property name and ignores every
		/// other change raised by the same source.
		/// </summary>
		private void OnFrontReferenceChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == global::aps.aicm(79404))
			{
				UpdatePercageReference(Niveau.AME);
			}
		}

		private void OnTopReferenceChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == global::aps.aicm(79389))
			{
				UpdatePercageReference(Niveau.AILE_SUP);
			}
		}

		private void OnBottomReferenceChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == global::aps.aicm(79459))
			{
				UpdatePercageReference(Niveau.AILE_INF);
			}
		}

		private void OnLeftReferenceChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == global::aps.aicm(79473))
			{
				UpdatePercageReference(Niveau.AME_ARRIERE);
			}
		}

		/// <summary>
		/// Maps the selected panel index to a reference: 0 None, 1 Haut, 2 Milieu, 3 Bas. Any other
		/// value, for example 5 or -1, falls through to None.
		/// </summary>
		private PercageRef GetPercageRef(RadioButtonPanel panel)
		{
			switch (panel.Value)
			{
				case 0:
				{
					return PercageRef.None;
				}
				case 1:
				{
					return PercageRef.Haut;
				}
				case 2:
				{
					return PercageRef.Milieu;
				}
				case 3:
				{
					return PercageRef.Bas;
				}
			}
			return PercageRef.None;
		}

		/// <summary>
		/// Reverses GetPercageRef. A reference outside the four listed cases leaves the panel's
		/// value unchanged.
		/// </summary>
		private void SetPercageRef(RadioButtonPanel panel, PercageRef percageRef)
		{
			switch (percageRef)
			{
				case PercageRef.None:
					panel.Value = 0;
					break;
				case PercageRef.Haut:
					panel.Value = 1;
					break;
				case PercageRef.Milieu:
					panel.Value = 2;
					break;
				case PercageRef.Bas:
					panel.Value = 3;
					break;
			}
		}

		/// <summary>
		/// The company-wide representation options take precedence over any value already held in
		/// representation2DOptions. A wireframe default is used only when neither gives one.
		/// </summary>
		private void InitializePartPreview()
		{
			Preview2DOptions preview2DOptions = null;
			// Local settings are loaded into the control first, and the menu and tab options are
			// then turned off.
			base.Form.partPreview.Options.LoadFromLocalSettings(global::aps.aicm(79520), true, true, false);
			preview2DOptions = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
			base.Form.partPreview.Options.ControlOptions.MenuOptions.Enabled = false;
			base.Form.partPreview.Options.ControlOptions.TabOptions.Enabled = false;
			if (preview2DOptions != null)
			{
				representation2DOptions = preview2DOptions.RepresentationOptions;
			}
			if (representation2DOptions == null)
			{
				representation2DOptions = new Representation2DOptions(RepresentationMode.Wireframe);
			}
			base.Form.partPreview.Initialize();
			base.Form.partPreview.AddManager(ManagerType.PartPreview);
			// Param.PreviewEyeshot2D only selects the viewport type; both branches pass the same
			// remaining arguments.
			if (!Param.PreviewEyeshot2D)
			{
				base.Form.partPreview.CreateViewports(ViewportType.CAM2D, ManagerType.PartPreview, "", DataType.Unknown, "", "");
			}
			else
			{
				base.Form.partPreview.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.PartPreview, "", DataType.Unknown, "", "");
			}
			base.Form.partPreview.Activate(ManagerType.PartPreview, true);
			// representation2DOptions is non-null at this point, so the refresh can call
			// GetByProfil. The handler below is attached only to the row that is current now.
			RefreshPartPreview();
			if (base.Form.bsPartView.Current != null)
			{
				((PartView_Row)base.Form.bsPartView.Current).PropertyChanged += PartView_PropertyChanged;
			}
		}

		/// <summary>
		/// Same setup as the part preview, except the viewports are created for all managers. Both
		/// methods write the shared representation2DOptions field.
		/// </summary>
		private void InitializeRevisionPreview()
		{
			Preview2DOptions preview2DOptions = null;
			// Unlike the part preview, this passes false for the third flag to
			// LoadFromLocalSettings and creates viewports for ManagerType.All.
			base.Form.revisionPreview.Options.LoadFromLocalSettings(global::aps.aicm(79590), true, false, false);
			preview2DOptions = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
			base.Form.revisionPreview.Options.ControlOptions.MenuOptions.Enabled = false;
			base.Form.revisionPreview.Options.ControlOptions.TabOptions.Enabled = false;
			if (preview2DOptions != null)
			{
				representation2DOptions = preview2DOptions.RepresentationOptions;
			}
			if (representation2DOptions == null)
			{
				representation2DOptions = new Representation2DOptions(RepresentationMode.Wireframe);
			}
			base.Form.revisionPreview.Initialize();
			base.Form.revisionPreview.AddManager(ManagerType.PartPreview);
			if (!Param.PreviewEyeshot2D)
			{
				base.Form.revisionPreview.CreateViewports(ViewportType.CAM2D, ManagerType.All, "", DataType.Unknown, "", "");
			}
			else
			{
				base.Form.revisionPreview.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.All, "", DataType.Unknown, "", "");
			}
			base.Form.revisionPreview.Activate(ManagerType.PartPreview, true);
			RefreshRevisionPreview();
		}

		/// <summary>
		/// Redraws the part preview only when one specific property of the part view row changes.
		/// </summary>
		private void PartView_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == global::aps.aicm(78983))
			{
				RefreshPartPreview();
			}
		}

		private void RefreshPartPreview()
		{
			if (form != null && base.Form.partPreview != null)
			{
				PartView_Row partView_Row = (PartView_Row)base.Form.bsPartView.Current;
				if (partView_Row != null)
				{
					base.Form.partPreview.Graphics = (GraphicsObject)((Part_Base_Row)partView_Row.GetPartRow()).Graphics;
					base.Form.partPreview.Options.RepresentationOptions = representation2DOptions.GetByProfil(CamConverter.ToProfileSection(partView_Row.PRF_CAT, SectionType.I));
				}
			}
		}

		/// <summary>
		/// Refreshes only when the revision binding exists and has a current row.
		/// </summary>
		private void bsPartRev_CurrentChanged(object sender, EventArgs e)
		{
			if (base.Form.bsPartRev != null)
			{
				if (base.Form.bsPartRev.Current != null)
				{
					RefreshRevisionPreview();
				}
			}
		}

		/// <summary>
		/// Mirrors RefreshPartPreview but reads the graphics and PCE_CAT from the revision row
		/// itself.
		/// </summary>
		private void RefreshRevisionPreview()
		{
			if (form == null || base.Form.revisionPreview == null)
			{
				return;
			}
			Part_Rev_Row part_Rev_Row = (Part_Rev_Row)base.Form.bsPartRev.Current;
			if (part_Rev_Row != null)
			{
				base.Form.revisionPreview.Graphics = (GraphicsObject)((Part_Base_Row)part_Rev_Row).Graphics;
				base.Form.revisionPreview.Options.RepresentationOptions = representation2DOptions.GetByProfil(CamConverter.ToProfileSection(((Part_Base_Row)part_Rev_Row).PCE_CAT, SectionType.I));
			}
		}

		/// <summary>
		/// Records the request and the part id from partviewRow before quitting, so both stay
		/// available to the caller afterwards.
		/// </summary>
		private void OnOpenDrawing(object sender, EventArgs e)
		{
			if (partviewTableEnter != null)
			{
				openDrawingRequested = true;
				selectedPart = Convert.ToInt32(partviewRow.PCE_ID);
				base.Action_Quit();
			}
		}

		/// <summary>
		/// Returns false unless OnOpenDrawing set the flag.
		/// </summary>
		public bool OpenDrawing()
		{
			return openDrawingRequested;
		}

		/// <summary>
		/// Copies the revision bound to the grid's current row. An empty or null cam string skips
		/// the file and the display.
		/// </summary>
		private void ShowFicheDebit(object sender, EventArgs e)
		{
			Part_Rev_Row part_Rev_Row = new Part_Rev_Row(((Row)(base.Form.dgvRevision.CurrentRow.DataBoundItem as Part_Rev_Row)).DataRow);
			if (part_Rev_Row != null)
			{
				string camString = ((Part_Base_Row)part_Rev_Row).GetManager(false).CamString;
				if (!string.IsNullOrEmpty(camString))
				{
					string cheminEDC = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
					// File.CreateText replaces any earlier content of the same temp file. The
					// using block closes the writer before the path is passed to FicheDebit.Show,
					// so the text is fully written first.
					using (StreamWriter streamWriter = File.CreateText(cheminEDC))
					{
						streamWriter.Write(camString);
					}
					FicheDebit.Show(cheminEDC);
				}
			}
		}
	}
}
