/*
 * Wraps a part record Row as PartRecord; its dates, identifier, group id and flag all come from
 * QRec, and it adds no logic of its own.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using ValvoNia.Base.Extensions;


namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    internal class QPart : QRec
    {
        internal Row PartRecord
        {
            get
            {
                return innerRecord;
            }
            set
            {
                innerRecord = value;
            }
        }

        internal QPart() { }
        internal QPart(Row rec, QStation s)
            : this()
        {
            innerRecord = rec;
            workstation = s;
        }
    }
}
