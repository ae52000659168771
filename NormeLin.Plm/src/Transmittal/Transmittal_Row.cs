/*
 * Extends the transmittal row with project and contract details and with its list of actions.
 * UpdateProjectData reads COM_ID, loads that project and, when Param.Contract is on, its contract,
 * then copies their values into the row. Without a project it blanks those columns instead.
 * GetTransmittalActionTable loads the actions for TTL_ID once and keeps them until
 * OnMetaDataUnloaded drops the cache.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.MetaData;
using NormeLin.Plm.TransmittalAction;
using Param = ValvoNia.Base.Param;

namespace NormeLin.Plm.Transmittal
{
    public class Transmittal_Row : TransmittalBase_Row
    {
        #region Methods
        public object COM_NAM
        {
            get { return this[lm.iwe(1939227)]; }
        }

        public object CNT_NAM
        {
            get { return this[lm.iwe(1939219)]; }
        }

        public object CNT_ID
        {
            get { return this[lm.iwe(1939179)]; }
        }

        /// <summary>
        /// Cached action table; null means it has not been loaded yet or was dropped by
        /// OnMetaDataUnloaded.
        /// </summary>
        private TransmittalAction_Table _ttAction;

        /// <summary>
        /// Permet de creer un objet de type Transmittal_Row
        /// </summary>
        public Transmittal_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Permet de creer un objet de type Transmittal_Row
        /// </summary>
        public Transmittal_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        public void UpdateProjectData()
        {
            // ToInt32(-1) falls back to -1, so with the check below a COM_ID of 0, a negative one,
            // or one converted to -1 takes the clearing branch.
            var iId = COM_ID.ToInt32(-1);
            if (iId > 0)
            {
                var pr = Project_Factory.GetById(iId).GetFirst();

                CPY_ID = pr.CPY_ID;
                // Each copy is guarded by ContainProperty, so the method also works on rows whose
                // table lacks these name columns.
                if (ContainProperty(Transmittal_Table.Description.Fields.COM_NAM))
                {
                    this[Transmittal_Table.Description.Fields.COM_NAM] = pr.COM_NAM;
                }

                // The contract is fetched only when Param.Contract is set and at least one
                // contract column exists; otherwise CNT_NAM and CNT_ID keep their current values.
                if (Param.Contract &&
                    (ContainProperty(Transmittal_Table.Description.Fields.CNT_NAM) ||
                     ContainProperty(Transmittal_Table.Description.Fields.CNT_ID)))
                {
                    var cr = Contract_Factory.GetById(pr.CNT_ID.ToInt32(0)).GetFirst();
                    if (ContainProperty(Transmittal_Table.Description.Fields.CNT_NAM))
                    {
                        this[Transmittal_Table.Description.Fields.CNT_NAM] = cr.CNT_NAM;
                    }
                    if (ContainProperty(Transmittal_Table.Description.Fields.CNT_ID))
                    {
                        this[Transmittal_Table.Description.Fields.CNT_ID] = cr.CNT_ID;
                    }
                }
            }
            else
            {
                // Without a project the names become empty strings and CNT_ID becomes -1; CPY_ID
                // is not changed in this branch.
                if (ContainProperty(Transmittal_Table.Description.Fields.COM_NAM))
                {
                    this[Transmittal_Table.Description.Fields.COM_NAM] = string.Empty;
                }
                if (ContainProperty(Transmittal_Table.Description.Fields.CNT_NAM))
                {
                    this[Transmittal_Table.Description.Fields.CNT_NAM] = string.Empty;
                }
                if (ContainProperty(Transmittal_Table.Description.Fields.CNT_ID))
                {
                    this[Transmittal_Table.Description.Fields.CNT_ID] = -1;
                }
            }
        }

        public TransmittalAction_Table GetTransmittalActionTable()
        {
            // Loaded only once per row; later calls return the same table instance, edits
            // included.
            if (_ttAction == null)
            {
                _ttAction = TransmittalAction_Factory.GetByTtlIdWithInfo(TTL_ID.ToInt32(0));
            }
            OnMetaDataLoaded(MetaDataRowStatus.Table);
            return _ttAction;
        }

        protected override void OnMetaDataUnloaded()
        {
            DisposeMetaData();
            // Clearing the cache after DisposeMetaData makes the next GetTransmittalActionTable
            // call reload from the factory.
            _ttAction = null;
            base.OnMetaDataUnloaded();
        }
        #endregion

    }
}
