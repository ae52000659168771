using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    ///     Definition des objets "toolkit ou custom field"
    /// </summary>
    public class SolrozoCamCustomField : ISolrozoCamCustomField
    {
        private string _customFieldKey;

        private string _customFieldName;

        private FieldDescriptionType _solrozoFieldType;

        private FieldDescriptionEditableType _solrozoFieldEditable;

        private FieldDescriptionVisibilityType _solrozoFieldVisible;

        /// <summary>
        ///     Name de la custom field associée
        /// </summary>
        public string Name => "";

        /// <summary>
        ///     Clé de la custom field associée
        /// </summary>
        public string CustomFieldKey
        {
            get => _customFieldKey;
            set => _customFieldKey = value;
        }

        /// <summary>
        ///     Nom d'affichage de la  custom field associée
        /// </summary>
        public string CustomFieldName
        {
            get => _customFieldName;
            set => _customFieldName = value;
        }

        /// <summary>
        ///     Type de custom field associée
        /// </summary>
        public FieldDescriptionType SolrozoFieldType
        {
            get => _solrozoFieldType;
            set => _solrozoFieldType = value;
        }

        /// <summary>
        ///     Champ editable pour l'utilisateur?
        /// </summary>
        public FieldDescriptionEditableType SolrozoFieldEditable
        {
            get => _solrozoFieldEditable;
            set => _solrozoFieldEditable = value;
        }

        /// <summary>
        ///     Champ visible pour l'utilisateur?
        /// </summary>
        public FieldDescriptionVisibilityType SolrozoFieldVisible
        {
            get => _solrozoFieldVisible;
            set => _solrozoFieldVisible = value;
        }

        /// <summary>
        ///     Constructeur par defaut
        /// </summary>
        public SolrozoCamCustomField()
        {
            // The parameterless constructor only writes a log entry, so the parameterised
            // constructor chains to it to log every instance the same way.
            Log.WriteLog(LogEventType.TToData, "ALMACAMCUSTOMFIELD", "", "");
        }


        /// <summary>
        ///     Constructeur parametré
        /// </summary>
        /// <param name="key"></param>
        /// <param name="name"></param>
        /// <param name="fieldType"></param>
        /// <param name="fieldEditable"></param>
        /// <param name="fieldVisible"></param>
        /// <param name="libUnit"></param>
        public SolrozoCamCustomField(string key, string name, FieldDescriptionType fieldType,
            FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible,
            string libUnit = null) : this()
        {
            // All five values are assigned together so an instance is never left half-filled after
            // construction.
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        /// <summary>
        ///     Setter
        /// </summary>
        /// <param name="key"></param>
        /// <param name="name"></param>
        /// <param name="fieldType"></param>
        /// <param name="fieldEditable"></param>
        /// <param name="fieldVisible"></param>
        /// <param name="libUnit"></param>
        public void SetValues(string key, string name, FieldDescriptionType fieldType,
            FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            // The key is stored as given, untranslated, so lookups by key keep working whatever
            // the display language.
            CustomFieldKey = key;
            // The display name is the translated name, with the unit in parentheses when one is
            // given: name "Length" with unit "mm" shows as the translated word followed by "
            // (mm)". A null unit leaves the bare translated name.
            CustomFieldName = libUnit != null ? $"{Traduction.TradWord(name)} ({libUnit})" : $"{Traduction.TradWord(name)}";
            SolrozoFieldType = fieldType;
            SolrozoFieldEditable = fieldEditable;
            SolrozoFieldVisible = fieldVisible;
        }

    }
}
