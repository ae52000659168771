/*
 * Describes one custom field: a key, a display name, and the field's type, editability and
 * visibility settings. Every construction writes a debug log entry. The full constructor then
 * delegates to SetValues, which can also be called later to overwrite all five values at once.
 * Name is a fixed string and does not reflect the stored field.
 */
using Jalvavel.SolrozoCam.Wrapper.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    using SolrozoCam = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;

    /// <summary>
    /// Implementation of the object "SolrozoCamCustomField"
    /// </summary>
    public class SolrozoCamCustomField : ISolrozoCamCustomField
    {
        public string Name
        {
            get { return "SolrozoCamCustomField"; }
        }

        public string CustomFieldKey
        {
            get { return customFieldKey; }
            set { customFieldKey = value; }
        }

        public string CustomFieldName
        {
            get { return customFieldName; }
            set { customFieldName = value; }
        }

        public SolrozoCam.FieldDescriptionType SolrozoFieldType
        {
            get { return solrozoFieldType; }
            set { solrozoFieldType = value; }
        }

        public SolrozoCam.FieldDescriptionEditableType SolrozoFieldEditable
        {
            get { return solrozoFieldEditable; }
            set { solrozoFieldEditable = value; }
        }

        public SolrozoCam.FieldDescriptionVisibilityType SolrozoFieldVisible
        {
            get { return solrozoFieldVisible; }
            set { solrozoFieldVisible = value; }
        }

        private string customFieldKey;
        private string customFieldName;
        private SolrozoCam.FieldDescriptionType solrozoFieldType;
        private SolrozoCam.FieldDescriptionEditableType solrozoFieldEditable;
        private SolrozoCam.FieldDescriptionVisibilityType solrozoFieldVisible;

        public SolrozoCamCustomField()
        {
            // Runs for both constructors, since the parameterized one chains to this().
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SolrozoCamCustomField");
        }

        public SolrozoCamCustomField(string key, string name, SolrozoCam.FieldDescriptionType fieldType, SolrozoCam.FieldDescriptionEditableType fieldEditable,
            SolrozoCam.FieldDescriptionVisibilityType fieldVisible, string libUnit = null) : this()
        {
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        public void SetValues(string key, string name, SolrozoCam.FieldDescriptionType fieldType, SolrozoCam.FieldDescriptionEditableType fieldEditable, 
            SolrozoCam.FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            // The key is stored as given, unlike the name, which is passed through translation.
            CustomFieldKey = key;
            // The display name is the result of Traduction.TradWord on name, with libUnit appended
            // in parentheses when libUnit is not null. For example, if TradWord returns
            // "Thickness" and libUnit is "mm", CustomFieldName becomes "Thickness (mm)".
            if (libUnit == null)
                CustomFieldName = Traduction.TradWord(name);
            else
                CustomFieldName = Traduction.TradWord(name) + " (" + libUnit + ")";
            // The three settings are stored as given, without any checks.
            SolrozoFieldType = fieldType;
            SolrozoFieldVisible = fieldVisible;
            SolrozoFieldEditable = fieldEditable;
        }
    }
}
