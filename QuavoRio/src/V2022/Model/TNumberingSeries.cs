/*
 * Wraps a Tekla numbering series, made of a prefix and a start number, behind the QuavoRio API.
 * Both properties forward to the wrapped object. While none is held, the getters return an empty
 * prefix and zero, and the setters do nothing.
 */
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TNumberingSeries : QuavoRio.Api.Model.TNumberingSeries
    {
        #region Properties

        public override string Prefix
        {
            get
            {
                if (this.obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.NumberingSeries) this.obj).Prefix;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.NumberingSeries) this.obj).Prefix = value;
            }
        }

        public override int StartNumber
        {
            get
            {
                if (this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.NumberingSeries) this.obj).StartNumber;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.NumberingSeries) this.obj).StartNumber = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates a new Tekla series, so an instance built this way has a wrapped object from the
        /// start.
        /// </summary>
        public TNumberingSeries()
        {
            this.obj = new global::Tekla.Structures.Model.NumberingSeries();
        }

        /// <summary>
        /// Prefix and Number are passed to the Tekla constructor in that order.
        /// </summary>
        public TNumberingSeries(string Prefix, int Number)
        {
            this.obj = new global::Tekla.Structures.Model.NumberingSeries(Prefix, Number);
        }

        /// <summary>
        /// Wraps an existing Tekla series, as TPart does when it reads AssemblyNumber or
        /// PartNumber.
        /// </summary>
        public TNumberingSeries(object obj) : base(obj)
        {
        }

        #endregion
    }
}
