/*
 * Represents a text label placed at a point, with free-form attributes, held in a GXF document. A
 * label can be built from an Eyeshot label or copied from another label. Its owning document
 * reference is left out of JSON and restored by Gxf.FromJson.
 */
using System.Collections.Generic;
using SX = System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using devDept.Eyeshot.Entities;

using ValvoNia.Cad.GXF.Section.Data;

namespace ValvoNia.Cad.GXF.Section
{
	internal class Label
	{
        private Gxf gxf;

		private GxfPoint insertionPoint;

		private string textString;


		private Dictionary<string, object> attributes;

		/// <summary>
		/// Order writes the point and the text first in each serialized label, ahead of the
		/// attributes.
		/// </summary>
		[JsonProperty(Order = 1)]
		public GxfPoint InsertionPoint
		{
			get { return insertionPoint; }
			set { insertionPoint = value; }
		}

		[JsonProperty(Order = 2)]
		public string TextString
		{
			get { return textString; }
			set { textString = value; }
		}

		public Dictionary<string, object> Attributes
		{ 
			get { return attributes; } 
			set { attributes = value; } 
		}

        [JsonIgnore]
        public Gxf GXF
        { 
            get { return gxf; } 
            set { gxf = value; } 
        }

		public Label()
		{
			insertionPoint = null;
			textString = string.Empty;
			attributes = new Dictionary<string, object>();
		}

		/// <summary>
		/// Label from an eyeshot label: its anchor point and its text, copied by value. A null
		/// input gives a null result.
		/// </summary>
		public static Label CreateFromEyeshotLabel(devDept.Eyeshot.Control.Labels.Label label)
		{
			if (label == null)
				return null;
			Label gxfLabel = new Label();
			if (label.AnchorPoint != null)
				gxfLabel.InsertionPoint = new GxfPoint(label.AnchorPoint);
			gxfLabel.TextString = label.Text ?? string.Empty;
			return gxfLabel;
		}

		/// <summary>
		/// The copy shares the insertion point object and the attribute values with the source.
		/// Only the dictionary itself is new, so adding or removing keys on the copy leaves the
		/// source unchanged.
		/// </summary>
		public Label(Label clone)
		{
			gxf = clone.gxf;

			insertionPoint = clone.InsertionPoint;
			textString = clone.textString;
			attributes = new Dictionary<string, object>();
			foreach (var item in clone.Attributes)
			{
				attributes.Add(item.Key, item.Value);
			}

		}
	}
} // namespace ValvoNia.Cad.GXF.Section {
