/*
 * Describes one custom field by key, display name, type, editability and visibility. SetValues
 * assigns all five at once and takes an optional unit name that defaults to null.
 */
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamCustomField : ISolrozoCamBaseCommon
{
	string CustomFieldKey { get; set; }

	string CustomFieldName { get; set; }

	FieldDescriptionType SolrozoFieldType { get; set; }

	FieldDescriptionEditableType SolrozoFieldEditable { get; set; }

	FieldDescriptionVisibilityType SolrozoFieldVisible { get; set; }

	void SetValues(string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null);
}
