namespace NormeLin.Plm.WsMacro
{
    using System.ComponentModel;

    /// <summary>
    ///     Classe 'tableau de données' associée aux lignes de la table "MACRO_DEF" ayant la même structure.
    /// </summary>
    /// <remarks>
    ///     Les instances des lignes sont signalées avec le type "MacroDef_Row". Il est alors possible de récupérer
    ///     les valeurs des champs sous forme de variable strictement typées (object, string, int, datetime)
    /// </remarks>
    public class MacroDef_Table : Table<MacroDef_Row>
    {
        /// <summary>
        ///     Nom de la table
        /// </summary>
        public const string TABLE_NAME = "MACRO_DEF";

        /// <summary>
        /// These constants are the column names that the MacroDef_Row properties index with.
        /// Renaming one breaks both the row accessors and SetDescription.
        /// </summary>
        public const string MACF_ID = "MACF_ID";

        public const string MACF_GRP = "MACF_GRP";

        public const string MACF_NUM = "MACF_NUM";

        public const string MACF_NAM = "MACF_NAM";

        public const string MACF_POS_NUM = "MACF_POS_NUM";

        /// <summary>
        ///     Constructeur d'un DataTable issu d'un DataTable au format de la base de donnée en utilisant un DataAdapter
        /// </summary>
        public MacroDef_Table(SP_DataTable dt)
            : base(dt)
        {
            ((BindingList<MacroDef_Row>)this).AllowNew = true;
        }

        public MacroDef_Table()
        {
            ((BindingList<MacroDef_Row>)this).AllowNew = true;
        }

        /// <summary>
        /// MACF_ID is registered only as the key and id field, not through CreateColumn. The other
        /// four names must match the constants declared above.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "MACRO_DEF";
            this.sChampId = "MACF_ID";
            this.CreateColumn("MACF_GRP", "MACF_NUM", "MACF_NAM", "MACF_POS_NUM");
            this.CreateKey("MACF_ID");
            this.CreateStandardColumn(true, true, true, true);
        }

        /// <summary>
        ///     Sauvegarde les lignes crées ou modifiées dans la base de donnée
        /// </summary>
        protected override void GoFactorySave()
        {
            // This saves through the factory's single shared adapter, so it uses whichever query
            // last assigned that adapter.
            MacroDef_Factory.Save(this);
        }
    }
}
