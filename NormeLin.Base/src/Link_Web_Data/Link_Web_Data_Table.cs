
/*
 * Describes the Link_Web_Data table layout for the generic Table base and routes its saves to the
 * factory.
 */
namespace NormeLin.Base.Link_Web_Data
{
    public class Link_Web_Data_Table : Table<Link_Web_Data_Row>
    {

        public Link_Web_Data_Table(SP_DataTable dt) : base(dt)
        {

        }

        protected override void SetDescription()
        {
            // The table name and id field come from Link_Web_Data_Row's constants, and then the
            // standard columns, the key and fourteen data columns are declared.
            nomTable = Link_Web_Data_Row.cChampTableNom;

            sChampId = Link_Web_Data_Row.cChampId;

            CreateStandardColumn();
            CreateKey(Link_Web_Data_Row.cChampId);
            CreateColumn(new string[] { Link_Web_Data_Row.cChampLue, Link_Web_Data_Row.cChampDate
                        , Link_Web_Data_Row.cChampClientMac, Link_Web_Data_Row.cChampClientIp, Link_Web_Data_Row.cChampClientPort
                        , Link_Web_Data_Row.cChampServeurHost, Link_Web_Data_Row.cChampServeurPort, Link_Web_Data_Row.cChampServeurPortGui
                        , Link_Web_Data_Row.cChampPassPhrase, Link_Web_Data_Row.cChampAction, Link_Web_Data_Row.cChampActionId
                        , Link_Web_Data_Row.cChampSend, Link_Web_Data_Row.cChampRecieve, Link_Web_Data_Row.cChampGlobalData });
        }

        protected override void GoFactorySave()
        {
            // Saving uses the default connection and the adapter last stored by a factory read.
            Link_Web_Data_Factory.Save(this);
        }
    }
}
