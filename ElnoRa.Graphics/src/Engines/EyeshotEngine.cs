using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Cad.Graphics;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;

namespace ElnoRa.Graphics.Engines
{
	/// <summary>
	/// Control engine separated from UI control for better code structure
	/// </summary>
	public abstract class EyeshotEngine : devDept.Eyeshot.Control.Design, IGraphicEngine
	{
        #region 1. FIELDS

		/// <summary> Gets value where engine exists /// </summary>
		private EngineType engine;

		/// <summary> Gets value where engine display exist /// </summary>
		private DisplayType display;

		/// <summary> Components container /// </summary>
		private IContainer components;

		/// <summary>
		/// Try to unlock license
		/// </summary>
		internal EyeshotEngine()
        {
            //UNLCOK
            EyeshotHelper.UnlockLicense();

			//INITIALIZE COMPONENTS
			this.InitializeComponent();

			//SET VIEWPORT FONT
			EyeshotHelper.SetViewportFont(this);

			//INITIALIZE TYPE
			this.engine = EngineType.EyeshotUltimate;

			//TYPE
			this.display = DisplayType.DisplayAll;
        }

        #endregion

        #region 2. PUBLIC PROPERTIES
		/// <summary> Gets value whether engine exist /// </summary>
		public EngineType Engine => engine;

		/// <summary> Gets value whether display exists /// </summary>
		public DisplayType Display => display;

        #endregion

		#region 4. DISPOSE
		/// <summary> DISPOSES EYESHOT CONTROL /// </summary>
		protected override void Dispose(bool disposing)
		{
			//TRY TO
			try
			{
				// The base control is disposed before the container here, the reverse of the GDI
				// and 2D engines.
				base.Dispose(disposing);
				// components is null only if InitializeComponent never ran.
				if (disposing && (components != null))
				{
					// Any exception during disposal is swallowed by the empty catch, so a failure
					// here never reaches the caller.
					components.Dispose();
				}

			}
			catch { }
		}

		/// <summary> Initializes components /// </summary>
		private void InitializeComponent()
		{
			components = new Container();
		}
		#endregion
	}
}
