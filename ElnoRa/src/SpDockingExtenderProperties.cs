/*
 * Holds one control's docking settings as edited through SpDockingExtender in the property grid.
 * Every property is a plain stored value with no checks, so no range is enforced here. The
 * DefaultValue attributes tell the designer which values to leave out of generated code, and
 * NotifyParentProperty makes an edit refresh the parent SpDockProperties entry in the grid.
 * DockPanel and ConfigSerializationName are hidden from the grid, so only code sets them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace ElnoRa
{
	[Serializable]
	[TypeConverter(typeof(SpDockingExtenderPropertiesConverter))]
	public class SpDockingExtenderProperties
	{
		private string title = string.Empty;
		private int imageIndex = -1;
		/// <summary>
		/// These starting values must match the DefaultValue attributes on DefaultWidth (250) and
		/// DefaultHeigth (280); if they differed, the designer would write or omit the wrong
		/// values.
		/// </summary>
		private int defaultWidth = 250;
		private int defaultHeigth = 280;
		private bool canDockFullScreen;
		/// <summary>
		/// The default DockStyle.None means the control is not docked; SpDockingExtender.Dispose
		/// disposes the control only when this holds another side.
		/// </summary>
		private DockStyle dockSite;
		/// <summary>
		/// shareMode, orientation and order start at their enum or numeric zero value, since the
		/// constructor sets nothing.
		/// </summary>
		private AutoDocShareMode shareMode;
		private eOrientation orientation;
		private int order;
		private ButtonItem stateButton;
		/// <summary>
		/// Disposed by SpDockingExtender.Dispose when not null and not yet disposed.
		/// </summary>
		private DockPanel dockPanel;
		private string configSerializationName = "";

		public SpDockingExtenderProperties() { }

		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Permet d'indiquer si le DockPanel peut être en FullScreen.")]
		public bool CanDockFullScreen
		{
			get
			{
				return canDockFullScreen;
			}
			set
			{
				canDockFullScreen = value;
			}
		}		
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(DockStyle.None)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Côté sur lequel docker (None indique de ne pas docker)")]
		public DockStyle DockSite
		{
			get
			{
				return dockSite;
			}
			set
			{
				dockSite = value;
			}
		}

		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Titre adopté par le panneau une fois docké")]
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		/// <summary>
		/// The DefaultValue here is -1, matching the field's starting value, so the designer
		/// writes it out only when it changes.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(-1)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Icone associée au dock.")]
		public int ImageIndex
		{
			get
			{
				return imageIndex;
			}
			set
			{
				imageIndex = value;
			}
		}

		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(AutoDocShareMode.ShareNone)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Partager la zone de dockage avec d'autre controls")]
		public AutoDocShareMode ShareMode
		{
			get
			{
				return shareMode;
			}
			set
			{
				shareMode = value;
			}
		}

		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(eOrientation.Horizontal)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Partager la zone de dockage avec d'autre controls")]
		public eOrientation Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}

		/// <summary>
		/// Sort key used by SpDockingExtender.ControlsNExtProps, lowest first; equal values keep
		/// the dictionary order.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Ordre de dockage à destination")]
		public int Order
		{
			get
			{
				return order;
			}
			set
			{
				order = value;
			}
		}

		/// <summary>
		/// DefaultValue(null) keeps the designer from writing a button reference unless one is set.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Bouton qui contrôle la visibilité du Panel.")]
		public ButtonItem StateButton
		{
			get
			{
				return stateButton;
			}
			set
			{
				stateButton = value;
			}
		}

		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(280)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Hauteur par défaut du Panel.")]
		public int DefaultHeigth
		{
			get
			{
				return defaultHeigth;
			}
			set
			{
				defaultHeigth = value;
			}
		}

		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(250)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("Largeur par défaut du Panel.")]
		public int DefaultWidth
		{
			get
			{
				return defaultWidth;
			}
			set
			{
				defaultWidth = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid, so only code assigns it; SpDockingExtender.Dispose
		/// disposes it.
		/// </summary>
		[Browsable(false)]
		public DockPanel DockPanel
		{
			get
			{
				return this.dockPanel;
			}
			set
			{
				this.dockPanel = value;
			}
		}

		[Browsable(false)]
		public string ConfigSerializationName
		{
			get
			{
				return this.configSerializationName;
			}
			set
			{
				this.configSerializationName = value;
			}
		}
	}
}
