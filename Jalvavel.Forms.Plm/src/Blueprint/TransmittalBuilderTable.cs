/*
 * Lists the blueprint rows offered for a transmittal that have no action yet, so the user can tick
 * them and turn the ticked ones into action rows. Instances come only from BuildTable, which loads
 * the blueprints through the factory; the constructor checks both tables and then fills the list.
 */
namespace Jalvavel.Forms.Plm.Blueprint
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.TransmittalAction;
    using NormeLin.Plm.Blueprint;

    internal class TransmittalBuilderTable : SortableBindingList<TransmittalBuilderRow>
    {
        private Blueprint_Table blueprintTable;
        private TransmittalAction_Table transmittalActionTable;

        #region Constructor

        private TransmittalBuilderTable(Blueprint_Table bluePrintTable, TransmittalAction_Table transmittalActionTable)
            : base()
        {
            if (transmittalActionTable == null)
            {
                throw new System.ArgumentNullException("transmittalActionTable");
            }

            if (bluePrintTable == null)
            {
                throw new System.ArgumentNullException("bluePrintTable");
            }

            this.AllowEdit = true;

            this.transmittalActionTable = transmittalActionTable;
            this.blueprintTable = bluePrintTable;

            this.Restore();
        }

        #endregion Constructor

        #region Public Methods

        public void Restore()
        {
            // Rebuilds from scratch, so every earlier tick and chosen action is lost.
            this.Clear();

            foreach (var bluePrintRow in this.blueprintTable)
            {
                // Any action already linked to this blueprint id excludes the blueprint; null and
                // empty results both count as none.
                var lTransmittalActionByBluePrint = this.transmittalActionTable.Select(string.Format("BPR_ID = {0}", bluePrintRow.BPR_ID));

                if ((lTransmittalActionByBluePrint == null) || (lTransmittalActionByBluePrint.Length == 0))
                {
                    var lBuilderRow = new TransmittalBuilderRow(bluePrintRow);
                    this.Add(lBuilderRow);
                }
            }
        }

        public void AddTransmittalActionRows(int ttlId)
        {
            foreach (TransmittalBuilderRow lRow in this)
            {
                // Selected holds "1" or "0", so it is converted back to a boolean here.
                if (lRow.Selected.ToBoolean())
                {
                    lRow.AddTransmittalActionRow(this.transmittalActionTable, ttlId);
                }
            }
        }

        #endregion Public Methods

        #region Static Methods
        /// <summary>
        /// The optional flags and ids are passed unchanged to the factory to narrow the blueprints
        /// offered.
        /// </summary>
        public static TransmittalBuilderTable BuildTable(int ttlId, TransmittalEntityType transmittalEntityType, TransmittalAction_Table transmittalActionTable, bool usedBluePrint = false, bool onHoldBluePrint = false, int? cntId = null, int? comId = null, int? dwgId = null)
        {
            return new TransmittalBuilderTable(Blueprint_Factory.GetForTransmittal(ttlId, transmittalEntityType, usedBluePrint, onHoldBluePrint, cntId, comId, dwgId), transmittalActionTable);
        }
        #endregion Static Methods

    }
}
