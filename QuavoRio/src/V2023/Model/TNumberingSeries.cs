/*
 * Wraps a Tekla NumberingSeries, either one created here or one handed in, and exposes its Prefix
 * and StartNumber. Reads fall back to an empty string or 0 when obj is null and writes are then
 * ignored, so these properties never throw for a wrapper without a Tekla object.
 */
using System;

#region Extended



#endregion

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TNumberingSeries : QuavoRio.Api.Model.TNumberingSeries
    {
        #region Constructors

        public TNumberingSeries()
        {
            this.obj = new global::Tekla.Structures.Model.NumberingSeries();
        }

        /// <summary>
        /// Prefix and Number are passed unchanged to the Tekla constructor; this code makes no
        /// range or null checks.
        /// </summary>
        public TNumberingSeries(string Prefix, int Number)
        {
            this.obj = new global::Tekla.Structures.Model.NumberingSeries(Prefix, Number);
        }

        /// <summary>
        /// TPart's AssemblyNumber and PartNumber use this constructor to wrap the series read from
        /// a Tekla part.
        /// </summary>
        public TNumberingSeries(Object obj) : base(obj)
        {
        }

        #endregion

        #region TNumberingSeries Members

        public override string Prefix
        {
            get
            {
                if (this.obj == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.NumberingSeries)this.obj).Prefix;
                }
            }
            // With a null obj the assignment is a silent no-op, so a later read returns an empty
            // string instead of the value set.
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.NumberingSeries)this.obj).Prefix = value;
                }
            }
        }

        /// <summary>
        /// Returns 0 for a missing obj, which cannot be told apart from a stored start number of 0.
        /// </summary>
        public override int StartNumber
        {
            get
            {
                if (this.obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.NumberingSeries)this.obj).StartNumber;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.NumberingSeries)this.obj).StartNumber = value;
                }
            }
        }

        #endregion
    }
}
