/*
 * Wraps a mutable list of UdaItem entries that starts empty; the setter accepts any list,
 * including null, so callers cannot assume Udas is non-null after assignment.
 */
using System.Collections.Generic;

namespace QuavoRio.Import4D
{
    public sealed class UdaItems
    {
        #region Properties

        private List<UdaItem> udas;
        public List<UdaItem> Udas
        {
            get
            {
                return this.udas;
            }
            set
            {
                this.udas = value;
            }
        }

        #endregion Properties



        #region Constructor

        public UdaItems()
        {
            this.udas = new List<UdaItem>();
        }

        #endregion Constructor
    }
}
