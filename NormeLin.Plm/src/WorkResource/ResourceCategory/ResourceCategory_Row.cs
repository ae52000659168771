/*
 * Wraps a resource category data row and exposes its two fields as object properties that read and
 * write through the base Row indexer.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NormeLin;

namespace NormeLin.Plm.WorkResource.ResourceCategory
{
    public class ResourceCategory_Row : Row
    {
        #region Propriétés

        public object RCA_ID
        {
            get
            {
                return this[lm.iwe(550630)];
            }
            set
            {
                this[lm.iwe(550593)] = value;
            }
        }

        public object RCA_NAM
        {
            get
            {
                return this[lm.iwe(550616)];
            }
            set
            {
                this[lm.iwe(550608)] = value;
            }
        }


		#endregion

        #region Constructeurs

        /// <summary>
        /// Wraps an existing DataRow; the other constructor starts from a DataTable instead.
        /// </summary>
        public ResourceCategory_Row(DataRow dtRow) : base( dtRow )
        {
        }

        public ResourceCategory_Row(DataTable dt) : base( dt )
        {
        }

		#endregion

        #region Opérations

        /// <summary>
        /// This override sets no default value for either field.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

		#endregion

	}
}
