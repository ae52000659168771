/*
 * Holds the description of one custom field: its key, a display name translated through
 * Traduction.TradWord, and its type, editability and visibility. Either construct it empty and set
 * the properties, or pass everything to the full constructor, which routes through SetValues; each
 * construction writes a trace log entry.
 */
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public class SolrozoCamCustomField : ISolrozoCamCustomField
    {
        private const string SolrozoCamCustomFieldName = "SolrozoCamCustomField";

        /// <summary>
        /// The same constant for every instance, independent of the field's key or name.
        /// </summary>
        public string Name => SolrozoCamCustomFieldName;

        private string _customFieldKey;
        public string CustomFieldKey
        {
            get => _customFieldKey;
            set => _customFieldKey = value;
        }

        private string _customFieldName;
        public string CustomFieldName
        {
            get => _customFieldName;
            set => _customFieldName = value;
        }

        private FieldDescriptionType _fieldType;
        public FieldDescriptionType SolrozoFieldType
        {
            get => _fieldType;
            set => _fieldType = value;
        }

        private FieldDescriptionEditableType _fieldEdit;
        public FieldDescriptionEditableType SolrozoFieldEditable
        {
            get => _fieldEdit;
            set => _fieldEdit = value;
        }

        private FieldDescriptionVisibilityType _fieldVisible;
        public FieldDescriptionVisibilityType SolrozoFieldVisible
        {
            get => _fieldVisible;
            set => _fieldVisible = value;
        }

        public SolrozoCamCustomField()
        {
            // Runs for the parameterised constructor too, since that one chains to this one.
            Log.WriteLog(LogEventType.Trace, "SolrozoCamCustomField loaded", "", "");
        }

        public SolrozoCamCustomField(string key, string name, FieldDescriptionType fieldType,
            FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null) : this()
        {
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        public void SetValues(string key, string name, FieldDescriptionType fieldType,
            FieldDescriptionEditableType fieldEditable,
            FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            CustomFieldKey = key;
            // Only a null unit is left out; an empty string still adds the brackets. For name
            // "Length" and libUnit "mm", the result is the translation of "Length" followed by "
            // (mm )", with a space before the closing bracket.
            if (libUnit != null)
            {
                CustomFieldName = Traduction.TradWord(name) + " (" + libUnit + " )";
            }
            else
            {
                CustomFieldName = Traduction.TradWord(name);
            }
            SolrozoFieldType = fieldType;
            SolrozoFieldVisible = fieldVisible;
            SolrozoFieldEditable = fieldEditable;
        }
    }
}
