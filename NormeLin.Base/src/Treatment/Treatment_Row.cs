using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using System.Data;

namespace NormeLin.Base.Treatment
{
    /// <summary>
    /// Fournit l'accès à une ligne donnée (soumis à un filtre optionnel)
    /// </summary>
    public class Treatment_Row : Row, SOLVEVAN_Cam3DItem
    {
        // The owner-company column FabjobCreator (082) indexes its cached rows by; other version (chosen: the tree's name for a row's company).
        public const string OWNER_CPY_ID_FIELD_NAME = "CPY_ID";
        /// <summary>
        /// php_col TRT_ID type=bigint pk=1 ai=1 
        /// </summary>
        public object TRT_ID
        {
            get
            {
                return this[Treatment_Table.Description.Fields.TRT_ID];
            }
        }

        /// <summary>
        /// php_col TRT_NOM type=nvarchar 
        /// </summary>
        /// <remarks>Not null</remarks>
        public object TRT_NOM
        {
            get
            {
                return this[Treatment_Table.Description.Fields.TRT_NOM];
            }
            set
            {
                this[Treatment_Table.Description.Fields.TRT_NOM] = value;
            }
        }

        /// <summary>
        /// php_col TRT_DES type=nvarchar 
        /// </summary>
        /// <remarks>Null</remarks>
        public object TRT_DES
        {
            get
            {
                return this[Treatment_Table.Description.Fields.TRT_DES];
            }
            set
            {
                this[Treatment_Table.Description.Fields.TRT_DES] = value;
            }
        }

        /// <summary>
        /// php_col TRT_SCOPE type=nvarchar 
        /// </summary>
        /// <remarks>Not null</remarks>
        public object TRT_SCOPE
        {
            get
            {
                return this[Treatment_Table.Description.Fields.TRT_SCOPE];
            }
            set
            {
                this[Treatment_Table.Description.Fields.TRT_SCOPE] = value;
            }
        }

        /// <summary>
        /// php_col TRT_USI type=nvarchar 
        /// </summary>
        /// <remarks>Null</remarks>
        public object TRT_USI
        {
            get
            {
                return this[Treatment_Table.Description.Fields.TRT_USI];
            }
            set
            {
                this[Treatment_Table.Description.Fields.TRT_USI] = value;
            }
        }

        /// <summary>
        /// php_col TRT_TYP type=int 
        /// </summary>
        /// <remarks>Not null</remarks>
        public object TRT_TYP
        {
            get
            {
                return this[Treatment_Table.Description.Fields.TRT_TYP];
            }
            set
            {
                this[Treatment_Table.Description.Fields.TRT_TYP] = value;
            }
        }

        public Treatment_Row(DataRow dtRow) : base(dtRow) { }

        public Treatment_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Initialise la ligne avec les valeurs par defaut
        /// </summary>
        public override void SetDefaultValue()
        {
            TRT_SCOPE = "project";
            TRT_TYP = "";
            TRT_USI = "";
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            return new ValvoNia.Cad.Cam3D.BaseData.Treatment() { Name = this.TRT_NOM.ToString(), Description = this.TRT_DES.ToString() };
        }
    }
}
