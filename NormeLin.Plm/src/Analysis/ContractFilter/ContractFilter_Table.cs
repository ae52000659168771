/*
 * A table of ContractFilter_Row rows whose description step sets its name and calls CreateColumn,
 * and whose factory save step does nothing.
 */
namespace NormeLin.Plm.Analysis.ContractFilter
{
    public class ContractFilter_Table : Table<ContractFilter_Row>
    {
        public ContractFilter_Table(SP_DataTable dt) : base(dt) { }
        public ContractFilter_Table() : base() { }

        protected override void SetDescription()
        {
            nomTable = "Filtre-pied-de-page-contrat-JSON";
            CreateColumn();
        }

        protected override void GoFactorySave() { }

    }

}
