/*
 * Groups an Usinage, a SousUsinage, a TolId and a Status into one value that the constructor sets
 * once.
 */
using Usinage = ValvoNia.Base.Enums.Usinage;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm
{
    class UsiNeedUpdate
    {
        #region Property

        public Usinage Usinage { get; }
        public SousUsinage UsiCorrespo { get; }
        public int Status { get; }

        public int TolId { get; }

        #endregion

        #region Consturctor

        /// <summary>
        /// The tolId parameter comes before status, the reverse of the property order, so callers
        /// must pass them in this order.
        /// </summary>
        public UsiNeedUpdate(Usinage usinage, SousUsinage usicorrespo, int tolId, int status)
        {
            Usinage = usinage;
            UsiCorrespo = usicorrespo;
            TolId = tolId;
            Status = status;
        }

        #endregion

    }
}
