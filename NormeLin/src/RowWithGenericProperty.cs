/*
 * Row subclass that exposes the INT1 column as an untyped property, read and written through the
 * base indexer.
 */
using System.Data;

namespace NormeLin
{
    public class RowWithGenericProperty : Row
    {
        public RowWithGenericProperty(DataRow dtRow)
            : base(dtRow)
        {

        }
        public RowWithGenericProperty(DataTable dt)
            : base(dt)
        {

        }

        /// <summary>
        /// The value is typed as object, so callers cast it themselves.
        /// </summary>
        public object INT1
        {
            get
            {
                return this["INT1"];
            }
            set
            {
                this["INT1"] = value;
            }
        }

    }
}
