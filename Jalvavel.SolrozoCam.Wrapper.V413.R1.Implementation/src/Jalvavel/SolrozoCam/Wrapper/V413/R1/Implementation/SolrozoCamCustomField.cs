namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Description d'un champ custumisé de la libraire
    /// </summary>
    public class SolrozoCamCustomField : Interface.ISolrozoCamCustomField
    {
        private string customFieldKey;
        private string customFieldName;
        private Enums.SolrozoCam.FieldDescriptionType fieldType;
        private Enums.SolrozoCam.FieldDescriptionEditableType editable;
        private Enums.SolrozoCam.FieldDescriptionVisibilityType visible;

        /// <summary>
        /// Nom du type de champ
        /// </summary>
        public string Name { get {return FieldDescriptionManager.CustomFieldTypeName; } }
       
        /// <summary>
        /// Clé du champ custumisé dans la base de donnée
        /// </summary>
        public string CustomFieldKey 
        {  
            get { return customFieldKey; } 
            set { customFieldKey = value; }
        }

        /// <summary>
        /// Nom du champ
        /// </summary>
        public string CustomFieldName 
        {  
            get { return customFieldName; } 
            set { customFieldName = value; }
        }

        /// <summary>
        /// Type du champ
        /// </summary>
        public Enums.SolrozoCam.FieldDescriptionType SolrozoFieldType
        { 
             get { return fieldType; } 
             set { fieldType = value; }
        }
        
        /// <summary>
        /// Editable du champ
        /// </summary>
        public Enums.SolrozoCam.FieldDescriptionEditableType SolrozoFieldEditable 
        { 
            get { return editable; } 
            set { editable = value; }
        }

        /// <summary>
        /// Visible du champ
        /// </summary>
        public Enums.SolrozoCam.FieldDescriptionVisibilityType SolrozoFieldVisible 
        { 
            get { return visible; } 
            set { visible = value; }
        }


        /// <summary>
        /// Constructeur
        /// </summary>
        public SolrozoCamCustomField()
        {
            // Every instance logs this trace, including those built through the parameterized
            // constructor, which chains here.
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.TraceFunction, "DEBUT SolrozoCamCustomField");
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="key">Clé du champ</param>
        /// <param name="name">Nom du champ</param>
        /// <param name="fieldType">Type du champ</param>
        /// <param name="fieldEditable">Editable du champ (the part manager gives its fields only key, name and type: editable everywhere)</param>
        /// <param name="fieldVisible">Visible du champ (by default, visible everywhere)</param>
        /// <param name="libUnit">Symble de l'unitée du champ</param>
        public SolrozoCamCustomField(string key, string name, Enums.SolrozoCam.FieldDescriptionType fieldType , Enums.SolrozoCam.FieldDescriptionEditableType fieldEditable = Enums.SolrozoCam.FieldDescriptionEditableType.AllSection, Enums.SolrozoCam.FieldDescriptionVisibilityType fieldVisible = Enums.SolrozoCam.FieldDescriptionVisibilityType.AllSection, string libUnit = null)
            : this()
        {
            // Delegates to SetValues so both paths build the display name the same way; the
            // parameterless constructor runs first and logs the trace line.
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        /// <summary>
        /// Description d'un champ custumisé
        /// </summary>
        /// <param name="key">Clé du champ</param>
        /// <param name="name">Nom du champ</param>
        /// <param name="fieldType">Type du champ</param>
        /// <param name="fieldEditable">Editable du champ</param>
        /// <param name="fieldVisible">Visible du champ</param>
        /// <param name="libUnit">Symble de l'unitée du champ</param>
        public void SetValues(string key, string name, Enums.SolrozoCam.FieldDescriptionType fieldType, Enums.SolrozoCam.FieldDescriptionEditableType fieldEditable, Enums.SolrozoCam.FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            // The key is stored as given, untranslated, since it identifies the field in the
            // database; only the display name goes through translation.
            CustomFieldKey = key;
            // A null unit gives the translated name alone; any other unit, even an empty string,
            // is appended in parentheses, e.g. name "Length" with unit "mm" gives the translation
            // of "Length" followed by "(mm)".
            if (libUnit == null)
                CustomFieldName = ValvoNia.Base.Traduction.TradWord(name);
            else
                CustomFieldName = ValvoNia.Base.Traduction.TradWord(name) + "(" + libUnit + ")";
            SolrozoFieldType = fieldType;
            SolrozoFieldEditable = fieldEditable;
            SolrozoFieldVisible = fieldVisible;
        }
    }
}
