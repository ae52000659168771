/*
 * Holds one tooling option: a layer name, a color, a drawing plane and a tooling type, with each
 * setter raising PropertyChanged. The Color, Plane and Tooling properties are marked XmlIgnore, so
 * XML serialization goes through ArgbColor, ToolingName and PlaneName instead. Those convert to
 * and from an int and enum names.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Drawing;
using MsgBox = System.Windows.Forms.MessageBox;
using System.Windows.Forms;


namespace ValvoNia.Cad.Autocad
{
	public class ToolingOption : INotifyPropertyChanged
	{
		#region Fields

		protected string layerName;
		protected Color color;
		protected DxfPlane plane;
		protected DxfToolingType tooling;
		
		#endregion //Fields

		#region Constructors

		public ToolingOption()
		{
			tooling = DxfToolingType.Undefined;
			plane = DxfPlane.Undefined;
		}
	
		/// <summary>
		/// Copies all four values from the source; Color is set through its setter, so it raises
		/// PropertyChanged on the new object.
		/// </summary>
		public ToolingOption(ToolingOption clone)
		{
			layerName = clone.LayerName;
			tooling = clone.tooling;
			plane = clone.Plane;
			Color = clone.Color;
		}

		public ToolingOption(DxfToolingType type, DxfPlane plane)
		{
			tooling = type;
			this.plane = plane;
		}

		#endregion //Constructors

		#region Properties

		public string LayerName
		{
			get
			{
				return layerName;
			}
			set
			{
				layerName = value;
				OnPropertyChanged("LayerName");
			}
		}

		public int ArgbColor
		{
			get
			{
				return Color.ToArgb();
			}
			set
			{
				// No event is raised when the ARGB value is unchanged; for example, -16777216
				// (0xFF000000) becomes opaque black through Color.FromArgb.
				if (value != color.ToArgb())
				{
					color = Color.FromArgb(value);
					OnPropertyChanged("ArgbColor");
				}
			}
		}

		[XmlIgnore]
		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
				OnPropertyChanged("OptionColor");
			}

		}

		[XmlIgnore]
		public DxfPlane Plane
		{
			get
			{
				return plane;
			}
			set
			{
				plane = value;
				OnPropertyChanged("ToolPlane");
			}
		}

		[XmlIgnore]
		public DxfToolingType Tooling
		{
			get
			{
				return tooling;
			}
			set
			{
				tooling = value;
				OnPropertyChanged("ToolType");
			}
		}

		public string ToolingName
		{
			get
			{
				return (tooling.ToString());
			}
			set
			{
				try
				{
					// A null name gives Undefined; Enum.Parse failures, such as an unknown or
					// empty name, are caught and also give Undefined, and parsing is
					// case-sensitive.
					if (value == null)
						Tooling = DxfToolingType.Undefined;
					else
					{
						DxfToolingType type = (DxfToolingType)Enum.Parse(typeof(DxfToolingType), value);
						Tooling = type;
					}
				}
				catch
				{
					Tooling = DxfToolingType.Undefined;
				}
			}
		}

		public string PlaneName
		{
			get
			{
				return (plane.ToString());
			}
			set
			{
				try
				{
					if (value == null)
						Plane = DxfPlane.Undefined;
					else
					{
						DxfPlane plane = (DxfPlane)Enum.Parse(typeof(DxfPlane), value);
						Plane = plane;
					}
				}
				catch
				{
					// Unlike ToolingName, an unparsable plane name falls back to FrontWeb, while
					// null still gives Undefined.
					Plane = DxfPlane.FrontWeb;
				}
			}
		}
		#endregion //Properties

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notifies the system that the property has changed, so that the UI is kept up to date.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion  //INotifyPropertyChanged Classes
	}
}
