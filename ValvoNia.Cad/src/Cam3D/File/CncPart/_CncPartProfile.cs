/*
 * Describes the cross-section of a profiled part for XML: a name, a DSTVProgarlaVel code, a
 * description and ten Measurement dimensions. The constructor creates every Measurement so that
 * SerializeUOM and SetUOM can reach them without null checks. Those two members copy one setting
 * or unit onto all ten at once. The ShouldSerialize methods, which XmlSerializer finds by matching
 * their names to the properties, keep blank strings and unset dimensions out of the written XML.
 */
namespace ValvoNia.Cad.Cam3D.File.CncPart
{

	#region Usings

	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using System;
	using System.Diagnostics;
	using System.Xml.Serialization;

	#endregion

	[Serializable]
	[DebuggerDisplay("{Name}, Code={DSTVProgarlaVel}")]
	public class _CncPartProfile
	{

		#region Xml Properties

		#region Section 1

		[XmlElement("Name")]
		public string Name { get; set; }
		/// <summary>
		/// No ShouldSerialize method exists for this value, so it is written every time, the
		/// default included.
		/// </summary>
		[XmlElement("DSTVProgarlaVel")]
		public DstvProgarlaVel DSTVProgarlaVel { get; set; }

		#endregion
		#region Section 2

		[XmlElement("FlangeThickness")]
		public Measurement FlangeThickness { get; set; }
		[XmlElement("BottomFlangeThickness")]
		public Measurement BottomFlangeThickness { get; set; }
		[XmlElement("FlangeWidth")]
		public Measurement FlangeWidth { get; set; }
		[XmlElement("BottomFlangeWidth")]
		public Measurement BottomFlangeWidth { get; set; }
		[XmlElement("Height")]
		public Measurement Height { get; set; }
		[XmlElement("Radius")]
		public Measurement Radius { get; set; }
		[XmlElement("WebThickness")]
		public Measurement WebThickness { get; set; }
		[XmlElement("FlangeBorderHeight")]
		public Measurement FlangeBorderHeight { get; set; }
		[XmlElement("Description")]
		public string Description { get; set; }
		[XmlElement("FlangeWidthGap")]
		public Measurement FlangeWidthGap { get; set; }
		[XmlElement("BottomFlangeWidthGap")]
		public Measurement BottomFlangeWidthGap { get; set; }

		#endregion

		#endregion

		#region Xml Serialization

		private bool serializeUOM = true;

		/// <summary>
		/// Serialize the UOM attribute of this
		/// </summary>
		[XmlIgnore]
		public bool SerializeUOM
		{
			get
			{
				return this.serializeUOM;
			}
			set
			{
				// Returning on an unchanged value means that setting true on a new profile pushes
				// nothing, so the measurements keep whatever SerializeUOM they already hold.
				if (this.serializeUOM == value)
					return;

				this.serializeUOM = value;

				// The value is copied into the ten Measurement objects held right now; a
				// Measurement assigned to a property later does not get it, and a null property
				// throws here.
				this.WebThickness.SerializeUOM = this.serializeUOM;
				this.FlangeBorderHeight.SerializeUOM = this.serializeUOM;
				this.FlangeWidth.SerializeUOM = this.serializeUOM;
				this.FlangeThickness.SerializeUOM = this.serializeUOM;
				this.FlangeWidthGap.SerializeUOM = this.serializeUOM;
				this.Radius.SerializeUOM = this.serializeUOM;
				this.BottomFlangeThickness.SerializeUOM = this.serializeUOM;
				this.Height.SerializeUOM = this.serializeUOM;
				this.BottomFlangeWidth.SerializeUOM = this.serializeUOM;
				this.BottomFlangeWidthGap.SerializeUOM = this.serializeUOM;
			}
		}

		#endregion

		#region Constructor

		public _CncPartProfile()
		{
			this.FlangeThickness = new Measurement();
			this.FlangeBorderHeight = new Measurement();
			this.Height = new Measurement();
			this.BottomFlangeThickness = new Measurement();
			this.BottomFlangeWidth = new Measurement();
			this.FlangeWidth = new Measurement();
			this.WebThickness = new Measurement();
			this.FlangeWidthGap = new Measurement();
			this.BottomFlangeWidthGap = new Measurement();
			this.Radius = new Measurement();
		}
		#endregion

		#region Functions

		/// <summary>
		/// Set the unit of Measurement of all the properties of this profile
		/// </summary>
		public void SetUOM(UOM unit)
		{
			// A chained assignment hands each property the assigned value itself, so all ten end
			// up with unit without any getter being read back; SerializeUOM is left as it was.
			this.WebThickness.UOM =
				this.FlangeBorderHeight.UOM =
				this.FlangeWidth.UOM =
				this.FlangeThickness.UOM =
				this.FlangeWidthGap.UOM =
				this.Radius.UOM =
				this.BottomFlangeThickness.UOM =
				this.Height.UOM =
				this.BottomFlangeWidth.UOM =
				this.BottomFlangeWidthGap.UOM = unit;
		}
		#endregion

		#region Serialization

		public bool ShouldSerializeName()
		{
			// Null, empty and whitespace-only names are left out.
			return !String.IsNullOrWhiteSpace(this.Name);
		}

		public bool ShouldSerializeDescription()
		{
			return !String.IsNullOrWhiteSpace(this.Description);
		}

		public bool ShouldSerializeHeight()
		{
			// Only a positive Value is written: 0 and negatives such as -2 are both omitted. The
			// thickness, width, radius and border-height methods below use the same test.
			return this.Height != null && this.Height.Value > 0;
		}

		public bool ShouldSerializeFlangeThickness()
		{
			return this.FlangeThickness != null && this.FlangeThickness.Value > 0;

		}

		public bool ShouldSerializeBottomFlangeThickness()
		{
			return this.BottomFlangeThickness != null && this.BottomFlangeThickness.Value > 0;

		}

		public bool ShouldSerializeFlangeWidth()
		{
			return this.FlangeWidth != null && this.FlangeWidth.Value > 0;

		}

		public bool ShouldSerializeBottomFlangeWidth()
		{
			return this.BottomFlangeWidth != null && this.BottomFlangeWidth.Value > 0;

		}

		public bool ShouldSerializeRadius()
		{
			return this.Radius != null && this.Radius.Value > 0;
		}


		public bool ShouldSerializeFlangeBorderHeight()
		{
			return this.FlangeBorderHeight != null && this.FlangeBorderHeight.Value > 0;
		}

		public bool ShouldSerializeWebThickness()
		{
			return this.WebThickness != null && this.WebThickness.Value > 0;
		}


		public bool ShouldSerializeFlangeWidthGap()
		{
			// Unlike the dimension checks above, only an exact 0 is dropped here, so a gap of -2
			// is still written; the bottom gap below follows the same rule.
			if (this.FlangeWidthGap == null)
				return false;

			if (this.FlangeWidthGap.Value == 0)
				return false;

			return true;
		}


		public bool ShouldSerializeBottomFlangeWidthGap()
		{
			if (this.BottomFlangeWidthGap == null)
				return false;

			if (this.BottomFlangeWidthGap.Value == 0)
				return false;

			return true;
		}


		#endregion
	}
}
