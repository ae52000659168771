/*
 * Holds the viewport context of a UI event: the active viewport, control, manager and modeller
 * kinds, display type, modeller status, and viewport and tab names. Specialised key, key-press,
 * mouse and toolbar arguments derive from it and use its copy constructor to take over another
 * instance's context before adding their own payload. Setters are internal, so handlers outside
 * the assembly can read the context but not change it.
 */
namespace ValvoNia.UI.Cad.Events 
{
	using System;
	using System.Windows.Forms;
	using ValvoNia.UI.Cad.Viewports;
	
	public class ViewportEventArgs : System.EventArgs 
	{
		#region Fields

		/// <summary>
		/// Protected so derived argument classes can read the context fields directly.
		/// </summary>
		protected ValvoNia.UI.Cad.Viewports.IGraphicViewport activeViewport;
		protected ValvoNia.UI.Cad.ControlType controlType;
		protected ValvoNia.UI.Cad.ManagerType managerType;
		protected ValvoNia.UI.Cad.ModellerType modeller;
		protected ValvoNia.Cad.Graphics.DisplayType displayType;
		protected ValvoNia.UI.Cad.ModelerStatus modelerStatus;
		protected string viewportName;
		protected string tabName;

		#endregion

		#region Properties

		public ValvoNia.UI.Cad.Viewports.IGraphicViewport ActiveViewport
		{
			get => this.activeViewport;
			internal set => this.activeViewport = value;
		}

		public ValvoNia.UI.Cad.ControlType ControlType
		{ 
			get => this.controlType;
			internal set => this.controlType = value;
		}

		public ValvoNia.UI.Cad.ManagerType ManagerType 
		{
			get => this.managerType; 
			internal set => this.managerType = value;
		}

		public ValvoNia.UI.Cad.ModellerType Modeller 
		{
			get => this.modeller; 
			internal set => this.modeller = value;
		}

		public ValvoNia.Cad.Graphics.DisplayType DisplayType 
		{
			get => this.displayType; 
			internal set => this.displayType = value;
		}

		public ValvoNia.UI.Cad.ModelerStatus ModelerStatus 
		{
			get => this.modelerStatus; 
			internal set => this.modelerStatus = value;
		}

		public string ViewportName 
		{
			get => this.viewportName; 
			internal set => this.viewportName = value;
		}

		public string TabName 
		{
			get => this.tabName;
			internal set => this.tabName = value;
		}

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Gives every field a defined starting value: Unknown control and manager, Default
		/// modeller, Idle status, the zero DisplayType value and empty names rather than null.
		/// </summary>
		public ViewportEventArgs() 	
		{
			this.activeViewport = null;
			this.controlType = ValvoNia.UI.Cad.ControlType.Unknown;
			this.managerType = ValvoNia.UI.Cad.ManagerType.Unknown;
			this.modeller = ValvoNia.UI.Cad.ModellerType.Default;
			this.displayType = default(ValvoNia.Cad.Graphics.DisplayType);
			this.modelerStatus = ValvoNia.UI.Cad.ModelerStatus.Idle;
			this.viewportName = string.Empty;
			this.tabName = string.Empty;
		}

		/// <summary>
		/// Copies every context field from eventArgs. When eventArgs is null nothing is assigned,
		/// so the fields keep their language defaults (null viewport, null names, zero enum values)
		/// rather than the values the parameterless constructor sets.
		/// </summary>
		public ViewportEventArgs(ViewportEventArgs eventArgs) 
		{
			if(eventArgs != null) 
			{
				this.activeViewport = eventArgs.ActiveViewport;
				this.controlType = eventArgs.ControlType;
				this.managerType = eventArgs.ManagerType;
				this.modeller = eventArgs.Modeller;
				this.displayType = eventArgs.displayType;
				this.modelerStatus = eventArgs.ModelerStatus;
				
				// A null or empty source name becomes string.Empty, so a copy made from a non-null
				// source never holds a null name.
				this.viewportName = string.IsNullOrEmpty(eventArgs.ViewportName) ? 
					string.Empty : (string)eventArgs.ViewportName.Clone();

				this.tabName = string.IsNullOrEmpty(eventArgs.TabName) ? 
					string.Empty : (string)eventArgs.TabName.Clone();
			}
		}

		#endregion
	}
}
