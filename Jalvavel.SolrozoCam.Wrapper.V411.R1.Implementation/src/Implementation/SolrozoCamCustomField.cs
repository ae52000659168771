/*
 * Describes a custom field as a key, a display name and three SolrozoCam settings for type,
 * editability and visibility, all held as plain read-write properties. The parameterised
 * constructor chains to the parameterless one, which writes a debug log entry, and then calls
 * SetValues. SetValues stores the key and settings as given but translates the name and can append
 * a unit label. Setting CustomFieldName directly skips both translation and unit handling.
 */
#region Usings

using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

#endregion

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Describes one custom field: its key, its translated display name, and the type, editable and
    /// visibility settings passed on to SolrozoCam.
    /// </summary>
    public class SolrozoCamCustomField : ISolrozoCamCustomField
    {
        #region Private attributes

        private string _customFieldKey;
        private string _customFieldName;
        private FieldDescriptionType _fieldType;
        private FieldDescriptionEditableType _fieldEditable;
        private FieldDescriptionVisibilityType _fieldVisible;

        #endregion

        #region Properties

        /// <summary>
        /// Always the class name, the same for every instance, and not the field's display name
        /// held in CustomFieldName.
        /// </summary>
        public string Name => typeof(SolrozoCamCustomField).Name;

        /// <summary>
        /// The key of the custom field
        /// </summary>
        public string CustomFieldKey
        {
            get => _customFieldKey;
            set => _customFieldKey = value;
        }

        /// <summary>
        /// The name of the custom field
        /// </summary>
        public string CustomFieldName
        {
            get => _customFieldName;
            set => _customFieldName = value;
        }

        public FieldDescriptionType SolrozoFieldType
        {
            get => _fieldType;
            set => _fieldType = value;
        }

        public FieldDescriptionEditableType SolrozoFieldEditable
        {
            get => _fieldEditable;
            set => _fieldEditable = value;
        }

        public FieldDescriptionVisibilityType SolrozoFieldVisible
        {
            get => _fieldVisible;
            set => _fieldVisible = value;
        }

        #endregion

        #region Constructor

        public SolrozoCamCustomField()
        {
            // Runs for every instance, including those built through the parameterised constructor
            // via this().
            Log.WriteLog(LogEventType.Debug, "SolrozoCamCustomField.CreateNewInstance()");
        }

        /// <summary>
        /// Editability and visibility default to AllSection when the caller omits them.
        /// </summary>
        public SolrozoCamCustomField(string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable = FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType fieldVisible = FieldDescriptionVisibilityType.AllSection, string libUnit = null)
            : this()
        {
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        public void SetValues(string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            CustomFieldKey = key;
            // With name "Width" and libUnit "mm" the stored name is the translation of "Width"
            // followed by " (mm)"; with libUnit null only the translation is stored.
            CustomFieldName = libUnit != null ? Traduction.TradWord(name) + " (" + libUnit + ")" : Traduction.TradWord(name);
            SolrozoFieldType = fieldType;
            SolrozoFieldEditable = fieldEditable;
            SolrozoFieldVisible = fieldVisible;
        }

        #endregion
    }
}
