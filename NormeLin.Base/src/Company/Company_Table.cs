
/*
 * Describes the company table to the generic Table<Company_Row> base. SetDescription gives the
 * stored table name SP_BASESOCIETE, its id field and every column, then marks SOC_ID as key and
 * binds the audit fields to it. GoFactorySave sends the whole table to Company_Factory.Save. The
 * two constructors either wrap a loaded SP_DataTable or rely on the base's parameterless
 * constructor.
 */
namespace NormeLin.Base.Company
{
    public class Company_Table : Table<Company_Row>
    {
        public const int EmlMaxLength = 60;
        public Company_Table(SP_DataTable dt) : base(dt)
        {

        }
        public Company_Table()
        {
        }

        /// <summary>
        /// CreateKey runs only after every column is declared. SOC_ID is at once sChampId, the
        /// first column, the key and the first argument of CreateStandardColumn, so renaming it
        /// means changing all four places together.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "SP_BASESOCIETE";
            sChampId = "SOC_ID";
            CreateColumn("SOC_ID", "SOC_ID", 5, false, true);
            // From here some columns take their second argument from Properties.Resources, while
            // others simply repeat the field name. SOC_PAYS below reuses the colClientPays_Name
            // resource.
            CreateColumn("SOC_CODE", Properties.Resources.colSocCode_Name, 8, false, true, 30);
            CreateColumn("SOC_NOM1", Properties.Resources.colSocNom1_Name, 8, false, true, 100);
            CreateColumn("SOC_NOM2", Properties.Resources.colSocNom2_Name, 8, true, true, 100);
            CreateColumn("SOC_ACTIVITE", Properties.Resources.colSocSecteur_Name, 8, true, true, 100);
            CreateColumn("SOC_INACTIF", Properties.Resources.colSocInactif_Name, 6, false, true);
            // SOC_MAJDATE is the only column passing 0 as its third argument and false as its last
            // boolean; every other column passes true there.
            CreateColumn("SOC_MAJDATE", "SOC_MAJDATE", 0, true, false);
            CreateColumn("SOC_ADR_1", "SOC_ADR_1", 8, true, true, 64);
            CreateColumn("SOC_ADR_2", "SOC_ADR_2", 8, true, true, 64);
            CreateColumn("SOC_ADR_3", "SOC_ADR_3", 8, true, true, 64);
            CreateColumn("SOC_ADR_4", "SOC_ADR_4", 8, true, true, 64);
            CreateColumn("SOC_CP", "SOC_CP", 8, true, true, 20);
            CreateColumn("SOC_VILLE", "SOC_VILLE", 8, true, true, 64);
            CreateColumn("SOC_REGION", "SOC_REGION", 8, true, true, 100);
            CreateColumn("SOC_PAYS", Properties.Resources.colClientPays_Name, 8, true, true, 100);
            CreateColumn("SOC_TEL_01", "SOC_TEL_01", 8, true, true, 20);
            CreateColumn("SOC_TEL_02", "SOC_TEL_02", 8, true, true, 20);
            CreateColumn("SOC_TEL_03", "SOC_TEL_03", 8, true, true, 20);
            CreateColumn("SOC_TEL_04", "SOC_TEL_04", 8, true, true, 20);
            CreateColumn("SOC_TEL_05", "SOC_TEL_05", 8, true, true, 20);
            CreateColumn("SOC_EMAIL_01", "SOC_EMAIL_01", 8, true, true, 100);
            CreateColumn("SOC_EMAIL_02", "SOC_EMAIL_02", 8, true, true, 100);
            CreateColumn("SOC_FIRME", Properties.Resources.colSocFirmeDefaut_Name, 8, false, true);
            CreateColumn("SOC_CREAT_WEB_SITE", "SOC_CREAT_WEB_SITE", 8, true, true, 100);
            CreateColumn("SOC_ONWEB_STATUS", "SOC_ONWEB_STATUS", 8, true, true, 100);
            CreateColumn("SOC_URL_1", "SOC_URL_1", 8, true, true, 100);
            CreateColumn("SOC_URL_2", "SOC_URL_2", 8, true, true, 100);
            CreateColumn("SOC_COM_INFOS", "SOC_COM_INFOS", 8, true, true, 100);
            CreateColumn("SOC_SIRET", "SOC_SIRET", 8, true, true, 100);
            CreateColumn("SOC_NAF", "SOC_NAF", 8, true, true, 100);
            CreateColumn("SOC_RESPO", "SOC_RESPO", 8, true, true, 100);
            CreateKey("SOC_ID");
            CreateStandardColumn("SOC_ID", "SOC_CID_CREATE", "SOC_DATE_CREATE", "SOC_CID_UPDATE", "SOC_DATE_UPDATE");
        }

        /// <summary>
        /// Passes null as the second argument of Company_Factory.Save, with the table itself as the
        /// data to write.
        /// </summary>
        protected override void GoFactorySave()
        {
            Company_Factory.Save(this, null);
        }
    }
}
