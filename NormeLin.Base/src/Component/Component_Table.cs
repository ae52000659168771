
/*
 * Describes the BASECOMPOSITION table to the generic Table base and sends saves to
 * Component_Factory.Save; its rows hold PRD_PID, PRD_CID, a revision start and end, and CMP_QTE.
 */
namespace NormeLin.Base.Component
{
    public class Component_Table : Table<Component_Row>
    {

        public Component_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Component_Table() { }

        /// <summary>
        /// CMP_ID gets no CreateColumn call, yet it is the id field, the key and the first
        /// standard-column argument. CMP_REV_END alone passes 0 and true as its third and fourth
        /// arguments.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "BASECOMPOSITION";
            sChampId = "CMP_ID";
            CreateColumn("PRD_PID", "PRD_PID", 5, false, true);
            CreateColumn("PRD_CID", "PRD_CID", 4, false, true);
            CreateColumn("CMP_REV_START", "CMP_REV_START", 4, false, true);
            CreateColumn("CMP_REV_END", "CMP_REV_END", 0, true, true);
            CreateColumn("CMP_QTE", "CMP_QTE", 7, false, true);
            CreateKey("CMP_ID");
            CreateStandardColumn("CMP_ID", "CMP_CID_CREATE", "CMP_DATE_CREATE", "CMP_CID_UPDATE", "CMP_DATE_UPDATE");
  
        }

        protected override void GoFactorySave()
        {
            Component_Factory.Save(this);
        }
    }
}
