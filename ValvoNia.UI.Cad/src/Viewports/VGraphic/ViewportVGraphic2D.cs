/*
 * Shows a 2D picture of the current cam in a viewport control. UpdateViewport runs the modeler,
 * copies the cam type, profile and string from Data, and picks a representation mode from the
 * profile. Painting fills the clip area with the style's background and, for a CAM_PIECE cam,
 * passes the window handle, cam string, mode and size to the native DessinePiece call.
 * UpdateControlStyle sets six colors from the graphic style. The three BGR overrides read
 * Section_Color entries from an ini file, overwrite those that differ from the current colors
 * while reporting whether any changed, and write them back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Enums;
using ValvoNia.Base.Ini;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using ValvoNia.Base.DllImport;

namespace ValvoNia.UI.Cad.Viewports.VGraphic
{
	public sealed class ViewportVGraphic2D : ViewportVGraphic
	{


		#region Private

		/// <summary>
		/// Style colors set by UpdateControlStyle; each stays Color.Empty when there are no
		/// graphics options or the chosen style case does not assign it.
		/// </summary>
		Color textColor;
		Color nothingColor;
		Color selectionColor;
		Color highlightColor;
		Color limitColor;
		/// <summary>
		/// Cam state copied from Data after a successful update and reset by ClearViewport; an
		/// empty camString makes OnPaint skip drawing.
		/// </summary>
		string camString;
		CamEntitee camType;
		Profile_Category camProfile;
		RepresentationMode representationMode;
		/// <summary>
		/// While true, DrawViewport skips the native draw call, but OnPaint still fills the
		/// background.
		/// </summary>
		bool suspendRefresh;

		/// <summary>
		/// Builds a new CCam from camString on every read, so each caller gets its own object; null
		/// when no string is held.
		/// </summary>
		internal CCam Cam
		{
			get
			{
				if (String.IsNullOrEmpty(camString))
					return null;
				CCam cam = new CCam();
				cam.Lire(camString);
				return cam;
			}
		}

		internal string CamString { get { return camString; } set { camString = value; } }
		internal CamEntitee CamType { get { return camType; } }
		internal Profile_Category CamProfile { get { return camProfile; } }

		#endregion


		#region Public

		public bool SuspendRefresh { get { return suspendRefresh; } set { suspendRefresh = value; } }

		#endregion


		#region Ctor Dtor

		/// <summary>
		/// The viewport starts with no cam: unknown type, null string and undefined profile.
		/// </summary>
		public ViewportVGraphic2D(GraphicManager manager, string name = "") : base(manager, name)
		{
			displayType = DisplayType.ShadedWireframe;
			SuspendRefresh = false;
			camType = CamEntitee.CAM_UNKNOW;
			CamString = null;
			camProfile = Profile_Category.Undefined;
		}

		#endregion


		#region Methods

		protected override void UpdateControlStyle()
		{
			// Reset first so that missing options, or an Office scheme outside the dark range,
			// leave every color at Color.Empty instead of keeping the previous style's colors.
			backgroundColor = Color.Empty;
			textColor = Color.Empty;
			nothingColor = Color.Empty;
			selectionColor = Color.Empty;
			highlightColor = Color.Empty;
			limitColor = Color.Empty;
			if (manager.GraphicsOptions != null)
			{
				switch (manager.GraphicsOptions.GraphicStyle)
				{
					case GraphicStyle.Dark:
						backgroundColor = Color.FromArgb(192, 192, 192);
						textColor = Color.FromArgb(255, 255, 255);
						nothingColor = Color.FromArgb(0, 0, 191);
						selectionColor = Color.FromArgb(255, 0, 0);
						highlightColor = Color.FromArgb(0, 255, 255);
						limitColor = Color.FromArgb(255, 255, 0);
						break;
					case GraphicStyle.Color:
						backgroundColor = Color.FromArgb(0, 0, 0);
						textColor = Color.FromArgb(255, 255, 255);
						nothingColor = Color.FromArgb(0, 255, 0);
						selectionColor = Color.FromArgb(255, 0, 0);
						highlightColor = Color.FromArgb(0, 255, 255);
						limitColor = Color.FromArgb(255, 255, 0);
			break;
					case GraphicStyle.Office:
			ColorSchemePlm colorScheme = Variables.SoftStyle;
						// Only schemes whose enum values lie between ModernDark and
						// VisualStudio2012Dark inclusive take colors from the shared color table,
						// so this test depends on the enum's numeric order.
						if ((int)colorScheme >= (int)ColorSchemePlm.ModernDark && (int)colorScheme <= (int)ColorSchemePlm.VisualStudio2012Dark)
						{
							backgroundColor = Variables.ColorTable.DataGridView.BackgroundColor;
							textColor = Variables.ColorTable.TabControl.Default.Text;
							nothingColor = Variables.ColorTable.WarningBox.WarningBorderColor;
							selectionColor = Variables.ColorTable.WarningBox.RedWarningBorderColor;
							highlightColor = Variables.ColorTable.WarningBox.GreenWarningBorderColor;
							limitColor = Color.FromArgb(255, 255, 0);
						}
						break;
					case GraphicStyle.Light:
						backgroundColor = Color.FromArgb(255, 255, 255);
						textColor = Color.FromArgb(0, 0, 0);
						nothingColor = Color.FromArgb(0, 255, 0);
						selectionColor = Color.FromArgb(255, 0, 0);
						highlightColor = Color.FromArgb(0, 255, 255);
						limitColor = Color.FromArgb(255, 255, 0);
						break;
				}
			}
			// Colors are pushed to the config file before any refresh, and a refresh happens only
			// once the control is initialized.
			UpdateConfigFile();
			if (isInitialized)
				RefreshViewport();
		}

		public override void ClearViewport(bool clearModel = false)
		{
			camType = CamEntitee.CAM_UNKNOW;
			CamString = null;
			camProfile = Profile_Category.Undefined;
			base.ClearViewport(clearModel);
		}

		public override void UpdateViewport(bool force = false, bool fullUpdate = true)
		{
			try
			{
		// A running modeler is aborted before a new run starts; if the start reports aborting, the
		// modeler is reset and the method returns, and the finally block still refreshes and ends
		// the modeler.
		if (IsModeling)
					AbortModeler();
				StartModeler();
				if (isAborting)
				{
					ResetModeler();
					return;
				}
				// Cam state is copied only after RunModeler returns, so an exception thrown by it
				// leaves the catch to clear the old state.
				if (data != null && data.Cam != null)
				{
					RunModeler();
					camType = Data.Cam.type;
					camProfile = Data.CamProfile;
					CamString = Data.CamString;
					ChoixRepresentation(camProfile);
				}
				else
				{
					// Without a cam the model is cleared as well; the catch below clears only the
					// cam state because it uses the default argument.
					ClearViewport(true);
				}
			}
			catch
			{
				ClearViewport();
			}
			finally
			{
				// Runs on every path, including the early return, so the screen always matches the
				// new state.
				RefreshViewport();
				EndModeler();
			}
		}

		private void ChoixRepresentation(Profile_Category rep)
		{
			// An undefined profile gives Trace; any other profile gives Deploye.
			representationMode = RepresentationMode.Trace;
			if (rep != Profile_Category.Undefined)
				representationMode = RepresentationMode.Deploye;
		}

		void DrawViewport()
		{
			try
			{
				// Only CAM_PIECE cams are drawn natively; any other type leaves just the
				// background fill.
				if (CamType == CamEntitee.CAM_PIECE)
				{
					// The mode goes to the native call as its integer value, and Width and Height
					// give the control's current size.
					if (!SuspendRefresh)
						ValvoNia.Base.DllImport.VGraphic.DessinePiece(Handle, CamString, -1, -1, Convert.ToInt32(Enum.ToObject(typeof(RepresentationMode), representationMode)), ValvoNia.Base.Variables.AppName, Width, Height);
				}
			}
			catch (Exception e)
			{
				// Failures are stored in the exception field instead of being rethrown, so they do
				// not reach the catch in OnPaint.
				exception = new GraphicException(ModelingErrorType.InvalidGraphics, e);
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);			
			// The background is filled on every paint because OnPaintBackground is overridden to
			// do nothing.
			using (SolidBrush brush = new SolidBrush(backgroundColor)) pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
			if (!String.IsNullOrEmpty(CamString))
			{
				try
				{
					DrawViewport();
				}
				catch
				{
					using (SolidBrush brush = new SolidBrush(backgroundColor)) pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
				}
			}
			else
			{
				using (SolidBrush brush = new SolidBrush(backgroundColor)) pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
			}

		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Do nothing
		}

		protected override Dictionary<string, string> GetBGRColors(IniFile iniFile)
		{
			// For a null ini file an empty dictionary is returned, which ReadBGRColors and
			// SaveBGRColors both treat as nothing to do.
			Dictionary<string, string> colors = new Dictionary<string, string>();
			if (iniFile != null)
			{
				colors.Add("BackgroundColor", iniFile.GetString("Section_Color", "BackgroundColor", string.Empty));
				colors.Add("TextColor", iniFile.GetString("Section_Color", "TextColor", string.Empty));
				colors.Add("NothingColor", iniFile.GetString("Section_Color", "NothingColor", string.Empty));
				colors.Add("SelectionColor", iniFile.GetString("Section_Color", "SelectionColor", string.Empty));
				colors.Add("NoSelectionColor", iniFile.GetString("Section_Color", "NoSelectionColor", string.Empty));
				colors.Add("HighlightColor", iniFile.GetString("Section_Color", "HighlightColor", string.Empty));
				colors.Add("LimitColor", iniFile.GetString("Section_Color", "LimitColor", string.Empty));
			}
			return colors;
		}

		protected override bool ReadBGRColors(Dictionary<string, string> colors)
		{
			bool saveChanges = false;

			if (colors != null)
			{
				if (colors.Count > 0)
				{
					if (colors.ContainsKey("BackgroundColor"))
					{
						// Entries are compared as strings from GetBGRColor. For example, after a
						// switch from Light to Dark, a stored white background differs from the
						// new one, so the entry is replaced and saveChanges becomes true.
						if (colors["BackgroundColor"] != GetBGRColor(this.backgroundColor))
						{
							saveChanges = true;
							colors["BackgroundColor"] = GetBGRColor(this.backgroundColor);
						}
					}
					if (colors.ContainsKey("NothingColor"))
					{
						if (colors["NothingColor"] != GetBGRColor(this.nothingColor))
						{
							saveChanges = true;
							colors["NothingColor"] = GetBGRColor(this.nothingColor);
						}
					}
					if (colors.ContainsKey("TextColor"))
					{
						if (colors["TextColor"] != GetBGRColor(this.textColor))
						{
							saveChanges = true;
							colors["TextColor"] = GetBGRColor(this.textColor);
						}
					}
					if (colors.ContainsKey("SelectionColor"))
					{
						if (colors["SelectionColor"] != GetBGRColor(this.selectionColor))
						{
							saveChanges = true;
							colors["SelectionColor"] = GetBGRColor(this.selectionColor);
						}
					}
					if (colors.ContainsKey("LimitColor"))
					{
						if (colors["LimitColor"] != GetBGRColor(this.limitColor))
						{
							saveChanges = true;
							colors["LimitColor"] = GetBGRColor(this.limitColor);
						}
					}
					if (colors.ContainsKey("HighlightColor"))
					{
						if (colors["HighlightColor"] != GetBGRColor(this.highlightColor))
						{
							saveChanges = true;
							colors["HighlightColor"] = GetBGRColor(this.highlightColor);
						}
					}
				}
			}
			return saveChanges;
		}

		protected override void SaveBGRColors(IniFile iniFile, Dictionary<string, string> colors)
		{
			if (iniFile != null)
			{
				if (colors != null)
				{
					if (colors.Count > 0)
					{
						if (colors.ContainsKey("BackgroundColor"))
							iniFile.SetString("Section_Color", "BackgroundColor", colors["BackgroundColor"]);
						if (colors.ContainsKey("TextColor"))
							iniFile.SetString("Section_Color", "TextColor", colors["TextColor"]);
						if (colors.ContainsKey("NothingColor"))
							iniFile.SetString("Section_Color", "NothingColor", colors["NothingColor"]);
						if (colors.ContainsKey("SelectionColor"))
							iniFile.SetString("Section_Color", "SelectionColor", colors["SelectionColor"]);
						if (colors.ContainsKey("NoSelectionColor"))
							iniFile.SetString("Section_Color", "NoSelectionColor", colors["NoSelectionColor"]);
						if (colors.ContainsKey("HighlightColor"))
							iniFile.SetString("Section_Color", "HighlightColor", colors["HighlightColor"]);
						if (colors.ContainsKey("LimitColor"))
							iniFile.SetString("Section_Color", "LimitColor", colors["LimitColor"]);
						// The file is saved only when the dictionary has entries; keys missing
						// from it are left unchanged in the file.
						iniFile.Save();
					}
				}
			}
		}

		#endregion

	}

}
