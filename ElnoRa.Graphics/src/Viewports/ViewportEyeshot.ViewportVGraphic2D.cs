using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;
using Core = ValvoNia;

namespace ElnoRa.Graphics.Viewports
{
	/// <summary>
	/// Base for 2D viewports; always starts with the XY layout so a fresh 2D view looks straight
	/// down the Z axis.
	/// </summary>
	public abstract class ViewportVGraphic2D : ViewportVGraphic
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ViewportVGraphic2D(GraphicManager manager, string name = "") : base(manager, name)
		{
			//INITIALIZE ATTRIBUTES
			this.displayType = DisplayType.Display2D;
			// Set after the base constructor, so any layout the base assigns is overwritten here.
			layoutType = ValvoNia.Cad.Graphics.ViewportLayoutType.XY;
		}
	}

	/// <summary>
	/// Base for 3D viewports; background and overlay colours follow the 3D style option, and the
	/// default camera is isometric.
	/// </summary>
	public abstract class ViewportEyeshot3D : ViewportEyeshot
	{
		#region 1. CONSTRUCTOR

		/// <summary>
		/// Constructor
		/// </summary>
		public ViewportEyeshot3D(GraphicManager manager, string name = "") : base(manager, name)
		{
			//INITIALIZE ATTRIBUTES
			this.displayType = DisplayType.Display3D;
		}
		#endregion

		// The item keys the 3D work units add their macro and chamfer solids under (PartPreviewWorkUnitSolid3D.createFixedSolids);
		// nothing shows their values, so each is chosen after its name.
		public string ITEM_MACROS => "ITEM_MACROS"; // chosen

		public string ITEM_CHAMFERS => "ITEM_CHAMFERS"; // chosen

		#region 2. INITIALIZE

		/// <summary> DESCRIPTION: Updates control style /// </summary>
		protected override void UpdateControlStyle()
		{
			//INITIALIZE BACKGROUND COLOR
			backgroundColor = Core.UI.Variables.ColorTable.TabControl.Default.BottomBackground.End;

			//IF OPTIONS EXIST
			if (manager.Options != null)
            {
				//SWITCH OPTIONS STYLE
				switch (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style)
				{
					// Styles not listed here keep the colour-table default assigned above, as does
					// Soft unless its scheme is Blue.
					case GraphicStyle.Light:

						//INITIALIZE BACKGROUND COLOR
						this.backgroundColor = Color.FromArgb(192, 192, 192);

						//BREAK
						break;
					// Dark background makes overlay text and lines switch to white in the
					// overrides below.
					case GraphicStyle.Dark:

						//INITIALIZE BACKGROUND COLOR
						this.backgroundColor = Color.FromArgb(0, 0, 0);

						//BREAK
						break;
					// Only the Blue soft scheme replaces the default; other schemes fall through
					// with the colour-table value.
					case GraphicStyle.Soft:

						//IF SOFT STYLE IS BLUE
						if (Core.UI.Variables.SoftStyle == Core.UI.Enums.ColorSchemePlm.Blue)
							//INITIALIZE BACKGROUND COLOR
							backgroundColor = Core.UI.Variables.ColorTable.DataGridView.BackgroundColor;

						//BREAK
						break;
					// Backgrounds are opaque RGB values; 255 in each channel gives pure white.
					case GraphicStyle.White:

						//INITIALIZE BACKGROUND COLOR
						this.backgroundColor = Color.FromArgb(255, 255, 255);

						//BREAK
						break;
				}
			}

			//IF CONTROL IS INITIALIZED
			if (this.isInitialized)
			{
			
				//IF VIEWPORTS EXIST
				if(this.Viewports.Count > 0)
                {
					//FOR EACH INDEX
					for(int i = 0; i < this.Viewports.Count; i++)
                    {
						//SET BACKGROUND SETTINGS
						SetBackgroundSettings(i);

					}
                }

				//REFRESH VIEWPORT
				RefreshViewport(false);
			}
		}

		/// <summary>
		/// Sets scene
		/// </summary>
		protected override void SetSceneSettings()
		{
			//BASE
			base.SetSceneSettings();

			//INITIALIZE OPTIONS
			this.AskForHardwareAcceleration = manager.Options.ViewportOptions.OptionsEyeshot.UseHardwareAcceleration;
			// The same option drives both the current and the requested antialiasing, so the two
			// never disagree.
			this.AntiAliasing = manager.Options.ViewportOptions.OptionsEyeshot.Antialiasing;
			this.AskForAntiAliasing = manager.Options.ViewportOptions.OptionsEyeshot.Antialiasing;
			// Forcing acceleration is read separately from asking for it, so each can be set
			// independently.
			this.ForceHardwareAcceleration = manager.Options.ViewportOptions.OptionsEyeshot.ForceHardwareAcceleration;
		}

		#endregion

		#region 3. OVERRIDES

		/// <summary>
		/// Override GetOverlay Text Color
		/// </summary>
		protected override Color GetOverlayTextColor()
        {
			// IF GRAPHIC STYLE IS DARK
			if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style == GraphicStyle.Dark)
				return System.Drawing.Color.White;

			//BASE
			return base.GetOverlayTextColor();
		}

		/// <summary>
		/// Override GetOverlay Line Color
		/// </summary>
		protected override Color GetOverlayLineColor()
        {
			// IF GRAPHIC STYLE IS DARK
			if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style == GraphicStyle.Dark)
				return System.Drawing.Color.White;

			//BASE
			return base.GetOverlayLineColor();
		}

		/// <summary> Set's default view /// </summary>
		public override void SetDefaultView(int vptIndex)
		{
			// vptIndex must be a valid index into Viewports, otherwise the indexer throws.
			devDept.Eyeshot.Control.Viewport vpt = this.Viewports[vptIndex];
			vpt.SetView(viewType.Isometric);
			// Camera sits 2000 units from its target before zoom is applied.
			vpt.Camera.Distance					= 2000;							// Distance length from target unit.    I.e: If distance is 100, then the camera is positioned 100 units away from the target.
			// A factor of 0.3 scales the set distance of 2000; 1 would leave the camera exactly at
			// Distance.
			vpt.Camera.ZoomFactor				= 0.3;                          // Camera zoom factor from what distance is set to. If Zoom Factor is 1, camera is positioned at Distance value from it's Target (default)
			// Target lies 3000 units along X, so the default view centres on that point rather
			// than the origin.
			vpt.Camera.Target					= new devDept.Geometry.Point3D(3000, 0, 0);     //Camera target

			//3. ROTATION
			vpt.Camera.Rotation = new devDept.Geometry.Quaternion(0.236, 0.0969, 0.895, 0.367);
			// Location must be recomputed after changing rotation, distance and target, or the
			// camera keeps its old position.
			vpt.Camera.UpdateLocation();
		}
		#endregion

		#region 4. OPTIONS

		/// <summary> --------------------------------------------------------
		/// Gets value whether activate selection / -------------------------
		/// </summary>
		public override bool ActivateSelection
		{
			//call options
			get => manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSelection;
		}

		/// <summary> Gets value whether activate draft / </summary>
		public override bool ActivateDraft
        {
			//call options
			get => manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateDraft;
        }
		#endregion
	}
}
