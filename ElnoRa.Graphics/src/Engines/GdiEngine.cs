using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

using ValvoNia.Cad.Graphics;

namespace ElnoRa.Graphics.Engines
{
	/// <summary>
	/// Control engine separated from UI control for better code structure
	/// </summary>
	public abstract class GdiEngine : PictureBox, IGraphicEngine
	{
		#region 1. FIELDS / PROPERTIES

		/// <summary> Gets value where engine exists /// </summary>
		private EngineType engine;

		/// <summary> Gets value where engine display exist /// </summary>
		private DisplayType display;

		/// <summary> Components container /// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> Gets value whether engine exist /// </summary>
		public EngineType Engine => engine;

		/// <summary> Gets value whether display exists /// </summary>
		public DisplayType Display => display;
		#endregion

		#region 2. CONSTRUCTOR
		// Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		internal GdiEngine()
		{
			// The container must exist before Dispose can release it.
			this.InitializeComponent();

			//INITIALIZE TYPE
			this.engine = EngineType.GDI;

			//TYPE
			this.display = DisplayType.DisplayImage;

		}
		#endregion

        #region 4. DISPOSE
        /// <summary> Disposes control /// </summary>
        protected override void Dispose(bool disposing)
		{
			//TRY TO
			try
			{

				// Owned components are released first, and only on explicit disposal, not from the
				// finalizer.
				if (disposing && (components != null))
				{
					// Exceptions from disposal are swallowed, so a failed release leaves no trace.
					components.Dispose();
				}
				// The PictureBox is disposed last, after the components it owns.
				base.Dispose(disposing);
			}
			catch { }
		}

		/// <summary> Initializes components /// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
        #endregion
    }

    /// <summary>
    /// Base for 2D vector drawing engines, built on a plain Control with no image handling.
    /// </summary>
    public abstract class VGraphicEngine : Control, IGraphicEngine
	{
        #region 1. FIELDS / PROPERTIES

		/// <summary> Gets value where engine exists /// </summary>
		private EngineType engine;

		/// <summary> Gets value where engine display exist /// </summary>
		private DisplayType display;

		/// <summary> Components container /// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> Gets value whether engine exist /// </summary>
		public EngineType Engine => engine;

		/// <summary> Gets value whether display exists /// </summary>
		public DisplayType Display => display;
		#endregion

		#region 2. CONSTRUCTOR
		// Constructor 
		internal VGraphicEngine()
		{
			// Creates the container that Dispose releases; it is empty until components are added.
			this.InitializeComponent();

			//INITIALIZE TYPE
			this.engine = EngineType.VGraphic;

			//TYPE
			this.display = DisplayType.Display2D;

		}
        #endregion

        #region 4. DISPOSE
        /// <summary>
        /// Owned components go first, then the Control; any exception in either step is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			//TRY TO
			try
			{
				// Skipped during finalization, when managed objects may already be gone.
				if (disposing && (components != null))
				{
					this.components.Dispose();
				}

				// Runs even when components is null, so the Control is always disposed on this
				// path unless an earlier call throws.
				base.Dispose(disposing);
			}
			catch { }
		}

		/// <summary> Initializes components /// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
        #endregion
    }
}
