/*
 * Describes one custom field: its key, a translated display label, and its type, editability and
 * visibility settings. The full constructor runs the logging default constructor first and then
 * delegates to SetValues, which can also reassign an existing instance.
 */
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public class SolrozoCamCustomField : ISolrozoCamCustomField, ISolrozoCamBaseCommon
    {
        public string Name
        {
            get
            {
                // Always an empty string, whatever the field's key or label.
                return "";
            }
        }

        public string CustomFieldKey { get; set; }
        public string CustomFieldName { get; set; }
        public FieldDescriptionType SolrozoFieldType { get; set; }
        public FieldDescriptionEditableType SolrozoFieldEditable { get; set; }
        public FieldDescriptionVisibilityType SolrozoFieldVisible { get; set; }

        public SolrozoCamCustomField()
        {
            // Writes an information log entry every time an instance is created, including through
            // the full constructor.
            Log.WriteLog(LogEventType.Information, "Creates a wrapper object for a custom field from SolrozoCam", "", "");
        }

        public SolrozoCamCustomField(string key, string name, FieldDescriptionType fieldType,
            FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
            : this()
        {
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        public void SetValues(string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            CustomFieldKey = key;
            // A unit is appended after translation and is not translated itself. For example, name
            // "Length" with libUnit "mm" gives TradWord("Length") + "[mm]", while a null libUnit
            // gives the translated name alone.
            if (libUnit != null)
            {
                CustomFieldName = Traduction.TradWord(name) + "[" + libUnit + "]";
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
