/*
 * Serves as the abstract base for one line of the export log. A derived row supplies its type, id,
 * validity, text and status through the fields and virtual members. A row that overrides nothing
 * reports id -1, is invalid and prints its type name. Its processing time starts at zero and grows
 * through AddProcessTime.
 */
using System;

namespace QuavoRio.ExportCAM3D
{
    public abstract class ExportLogRow
    {
        #region Fields
        protected ExportLogRowType type;
        protected TimeSpan processTime;
        protected bool isValid;
        #endregion Fields

        #region Properties
        public virtual int Id
        {
            get
            {
                // This default id is shared by every row that does not override it, which makes
                // ExportLogFile.AddRow treat those rows as duplicates within a type.
                return -1;
            }
        }

        public ExportLogRowType Type
        {
            get
            {
                return this.type;
            }
        }

        public TimeSpan ProcessTime
        {
            get
            {
                return this.processTime;
            }
        }

        /// <summary>
        /// Rows that keep this default are never counted as valid in the log footer.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                return false;
            }
        }
        #endregion Properties

        #region Constructors
        public ExportLogRow()
        {
            this.type = ExportLogRowType.Unknown;
            this.processTime = new TimeSpan(0);
        }
        #endregion Constructors

        #region Methods
        public override String ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Accumulates rather than replaces, so repeated calls sum their durations.
        /// </summary>
        public void AddProcessTime(TimeSpan elapsed)
        {
            this.processTime += elapsed;
        }

        /// <summary>
        /// UpdateStatus and GetStatus do nothing by default: the update is ignored and the status
        /// is null.
        /// </summary>
        public virtual void UpdateStatus(object status)
        {
        }

        public virtual object GetStatus()
        {
            return null;
        }
        #endregion Methods
    }
}
