using Jalvavel.SolrozoCam.Wrapper.Interface;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    public class SolrozoCamCustomField : ISolrozoCamCustomField
    {
        #region Fields
        /// <summary>
        /// Held per instance: each constructor call fetches the implementation this field
        /// forwards to.
        /// </summary>
        ISolrozoCamCustomField _implementation;

        /// <summary>
        /// These backing fields are set through the properties or by SetValues, which also
        /// forwards its arguments.
        /// </summary>
        string _key;
        string _name;
        FieldDescriptionType _fieldType;
        FieldDescriptionEditableType _fieldEditable;
        FieldDescriptionVisibilityType _fieldVisible;
        #endregion

        #region Constructors

        public SolrozoCamCustomField()
        {
            // The manager may return null; every forwarding call below checks for that and then
            // does nothing.
            _implementation = SolrozoCamManager.GetSolrozoCamCustomFieldInstance();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the implementation is fetched before
        /// SetValues forwards to it.
        /// </summary>
        public SolrozoCamCustomField(string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null) : this()
        {
            // SetValues copies the values into the properties of this object as well.
            SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        #endregion

        #region Properties

        /// <summary>
        /// <para> - Constant</para>
        /// <para> - Rename description</para>
        /// <para> - Rename column header</para>
        /// <para> - Rename "Properties By Com"</para>
        /// </summary>
        public string Name => "SP_Unit";

        /// <summary>
        /// <para>Field specific name(Internal Solrozo)</para>
        /// </summary>
        public string CustomFieldKey
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        /// <summary>
        /// <para>Field specific name</para>
        /// </summary>
        public string CustomFieldName
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public FieldDescriptionType SolrozoFieldType
        {
            get
            {
                return _fieldType;
            }
            set
            {
                _fieldType = value;
            }
        }

        public FieldDescriptionEditableType SolrozoFieldEditable
        {
            get
            {
                return _fieldEditable;
            }
            set
            {
                _fieldEditable = value;
            }
        }

        public FieldDescriptionVisibilityType SolrozoFieldVisible
        {
            get
            {
                return _fieldVisible;
            }
            set
            {
                _fieldVisible = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// <para> - Set added field specifications</para>
        /// </summary>
        public void SetValues(string key, string name, FieldDescriptionType fieldType, FieldDescriptionEditableType fieldEditable, FieldDescriptionVisibilityType fieldVisible, string libUnit = null)
        {
            _key = key;
            _name = name;
            _fieldType = fieldType;
            _fieldEditable = fieldEditable;
            _fieldVisible = fieldVisible;
            // Forwarding is skipped when no implementation was loaded; libUnit is passed through
            // unchanged, null included.
            _implementation?.SetValues(key, name, fieldType, fieldEditable, fieldVisible, libUnit);
        }

        #endregion
    }
}
