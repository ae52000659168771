/*
 * Holds the description of one custom field: a key, a display name, a field type, and its editable
 * and visibility settings. SetValues fills all of them in one call. It builds the display name by
 * translating the given name with Traduction.TradWord, optionally followed by a unit. The
 * parameterless constructor writes an Inform log entry, and the full constructor chains to it, so
 * each construction logs once.
 */
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public class SolrozoCamCustomField : ISolrozoCamCustomField
    {
        private string _customFieldKey;
        private string _customFieldName;
        private FieldDescriptionType _fieldType;
        private FieldDescriptionEditableType _fieldEditable;
        private FieldDescriptionVisibilityType _fieldVisible;

        /// <summary>
        /// Name reads none of the instance's fields, so it does not depend on the values set
        /// through SetValues.
        /// </summary>
        public string Name { get { return global::bu.xn(17551); } }

        public string CustomFieldKey
        {
            get { return _customFieldKey; }
            set { _customFieldKey = value; }
        }

        public string CustomFieldName
        {
            get { return _customFieldName; }
            set { _customFieldName = value; }
        }

        public FieldDescriptionType SolrozoFieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        public FieldDescriptionEditableType SolrozoFieldEditable
        {
            get { return _fieldEditable; }
            set { _fieldEditable = value; }
        }

        public FieldDescriptionVisibilityType SolrozoFieldVisible
        {
            get { return _fieldVisible; }
            set { _fieldVisible = value; }
        }


        public SolrozoCamCustomField
            ()
        {
            Log.WriteLog(LogEventType.Inform, global::bu.xn(17830), "", "");
        }

        /// <summary>
        /// Equivalent to calling the parameterless constructor, which logs, and then SetValues with
        /// the same arguments.
        /// </summary>
        public SolrozoCamCustomField
            (string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
            : this()
        {
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        /// <summary>
        /// All values are assigned through the properties. The key is stored as given, and only the
        /// name is translated.
        /// </summary>
        public void SetValues
            (string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            CustomFieldKey = key;
            // The unit part is added only when libUnit is not null, so an empty libUnit still adds
            // both surrounding pieces with nothing between them. Without a unit, the name is the
            // bare translation.
            if (libUnit != null) CustomFieldName = Traduction.TradWord(name) + global::bu.xn(17787) + libUnit + global::bu.xn(17790);
            else CustomFieldName = Traduction.TradWord(name);
            SolrozoFieldType = fieldType;
            SolrozoFieldEditable = fieldEditable;
            SolrozoFieldVisible = fieldVisible;
        }
    }
}
