using ValvoNia.Base.Extensions;
using System.Data;

namespace NormeLin.Base.Painting
{
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    /// <summary>
    /// Classe dépendant de la classe SP_DataRow qui dépend de  la classe DataRow
    /// Classe pour une ligne de la table Painting
    /// </summary>         
    public class Painting_Row : Row, SOLVEVAN_Cam3DItem
    {
        // The owner-company column FabjobCreator (082) indexes its cached rows by; other version (chosen: the tree's name for a row's company).
        public const string OWNER_CPY_ID_FIELD_NAME = "CPY_ID";
        #region Accesseur
        /// <summary>
        /// Champ de la Clé Primaire . PNT_ID non nul 
        /// </summary>
        public object PNT_ID => this[_Param.colPNT_ID];
        /// <summary>
        /// Nom de la peinture
        /// </summary>
        public object PNT_NOM
        {
            get => this[_Param.colPNT_NOM];
            set => this[_Param.colPNT_NOM] = value;
        }
        /// <summary>
        /// Epaisseur de la peinture
        /// </summary>
        public object PNT_THK
        {
            get => this[_Param.colPNT_THK];
            set => this[_Param.colPNT_THK] = value;
        }
        /// <summary>
        /// Toléraces sur les bundles
        /// </summary>
        public object PNT_BUN_UNIT
        {
            get => this[_Param.colPNT_BUN_UNIT];
            set => this[_Param.colPNT_BUN_UNIT] = value;
        }
        public object PNT_SYMX
        {
            get => this[_Param.colPNT_SYMX];
            set => this[_Param.colPNT_SYMX] = value;
        }
        public object PNT_SYMY
        {
            get => this[_Param.colPNT_SYMY];
            set => this[_Param.colPNT_SYMY] = value;
        }
        public object PNT_SYMXY
        {
            get => this[_Param.colPNT_SYMXY];
            set => this[_Param.colPNT_SYMXY] = value;
        }
        public object PNT_TYP
        {
            get => this[_Param.colPNT_TYP];
            set => this[_Param.colPNT_TYP] = value;
        }
        public object PNT_USI
        {
            get => this[_Param.colPNT_USI];
            set => this[_Param.colPNT_USI] = value;
        }

        #endregion

        #region Constructeur

        /// <summary>
        ///DataRow une "escape valve" pour les données
        /// </summary>        
        public Painting_Row(DataRow dtRow) : base(dtRow)
        {
        }
        /// <summary>
        /// DataTable c'est le conteneur de DataRow         
        /// </summary>
        public Painting_Row(DataTable dt) : base(dt)
        {
        }
        #endregion
        /// <summary>
        /// Méthode  pour mettre les valeurs par défaut aux champs
        /// </summary>
        public override void SetDefaultValue()
        {
            // Numeric fields start at 0 and the three symmetry fields at 1.
            PNT_THK = 0;
            PNT_BUN_UNIT = 0;
            PNT_SYMX = 1;
            PNT_SYMY = 1;
            PNT_SYMXY = 1;
            // The type starts as an empty string, not a number, even though GetByScope filters
            // PNT_TYP with an integer value.
            PNT_TYP = "";
            PNT_USI = 0;
        }
        /// <summary>
        /// Méthode  pour convertir en un paint
        /// </summary>
        /// <returns>valeurs du paint</returns>
        public ICam3DItem ToCam3D(params object[] args)
        {
            // Only name and thickness are carried over; the args are ignored. A DBNull name turns
            // into an empty string through ToString.
            return new Painting() { Name = PNT_NOM.ToString(), Thickness = PNT_THK.ToDouble() };
        }
    }
}
