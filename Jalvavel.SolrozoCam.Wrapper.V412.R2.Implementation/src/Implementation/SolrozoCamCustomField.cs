using Jalvavel.SolrozoCam.Wrapper.Interface;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	/// <summary>
	/// Describes one SolrozoCam field overridden in an edit dialog: key, displayed label, type, and
	/// whether it is editable and visible.
	/// </summary>
	public class SolrozoCamCustomField : ISolrozoCamCustomField
	{
		#region Constructors

		/// <summary>
		/// Only logs construction; all properties stay at their defaults until SetValues is called.
		/// </summary>
		public SolrozoCamCustomField()
		{
			ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, "Constructor SolrozoCAMCustomField", "", "");
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">Key of the custom field: this key is the SolrozoCam field key which is overwritten</param>
		/// <param name="name">Name displayed to the user in the dialog</param>
		/// <param name="fieldType">Type of field. Beware of the type of value given to the SetValue calls for example. A string when not given (the part manager gives its required fields by key and name only)</param>
		/// <param name="fieldEditable">Is the user allowed to edit the field (in every section when not given, as the 4.1.3 wrapper's)</param>
		/// <param name="fieldVisible">Is the field visible to the user (in every section when not given, as the 4.1.3 wrapper's)</param>
		/// <param name="libUnit">[Optional] Unit to display to the user. (Should not be an SolrozoCam unit: the conversion is not done and the numbers should directly be what the user sees)</param>
		public SolrozoCamCustomField(string key, string name, FieldDescriptionType fieldType = FieldDescriptionType.String, FieldDescriptionEditableType fieldEditable = FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType fieldVisible = FieldDescriptionVisibilityType.AllSection, string libUnit = null)
			: this()
		{
			// Runs after the parameterless constructor, so construction is logged before the
			// values are set.
			SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
		}

		#endregion Constructors

		#region ISolrozoCamCustomField implementation

		/// <summary>
		/// Fixed identifier shared by every instance; it does not vary with CustomFieldKey.
		/// </summary>
		public string Name { get { return "ALMACAM_CUSTOM_FIELD"; } }

		/// <summary>
		///  Key of the custom field: this key is the SolrozoCam field key which is overwritten
		/// </summary>
		public string CustomFieldKey { get; set; }
			
		/// <summary>
		/// Name displayed to the user in the dialog
		/// </summary>
		public string CustomFieldName { get; set; }

		public FieldDescriptionType SolrozoFieldType { get; set; }

		public FieldDescriptionEditableType SolrozoFieldEditable { get; set; }

		public FieldDescriptionVisibilityType SolrozoFieldVisible { get; set; }

		#endregion ISolrozoCamCustomField implementation

		#region Public methods

		/// <summary>
		/// Sets all parameters of a custom field
		/// </summary>
		/// <param name="key">Key of the custom field: this key is the SolrozoCam field key which is overwritten</param>
		/// <param name="name">Name displayed to the user in the dialog</param>
		/// <param name="fieldType">Type of field. Beware of the type of value given to the SetValue calls for example</param>
		/// <param name="fieldEditable">Is the user allowed to edit the field</param>
		/// <param name="fieldVisible">Is the field visible to the user</param>
		/// <param name="libUnit">[Optional] Unit to display to the user. (Should not be an SolrozoCam unit: the conversion is not done and the numbers should directly be what the user sees)</param>
		public void SetValues(string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
		{
			CustomFieldKey = key;

			if (libUnit != null)
			{
				// The unit is appended after translation and is not itself translated, e.g. name
				// "Length" with unit "mm" gives the translated word followed by " (mm)".
				CustomFieldName = Traduction.TradWord(name) + " (" + libUnit + ")";
			}
			else
			{
				// A null unit adds no suffix, while an empty unit still adds " ()".
				CustomFieldName = Traduction.TradWord(name);
			}

			// The type decides what kind of value later SetValue calls must pass for this field.
			SolrozoFieldType = fieldType;
			SolrozoFieldEditable = fieldEditable;
			SolrozoFieldVisible = fieldVisible;
		}
		#endregion Public methods
	}
}
