/*
 * Holds the ExportCAM3D instance handed in at construction so that derived export steps such as
 * ModelChecker can reach its shared API, options, logging and ID collections through one property.
 */
namespace QuavoRio.ExportCAM3D.Export
{
    public class ExportCAM3DBase
    {
        #region ------------------ Variables ------------------
        private ExportCAM3D exportCAM3D;
        #endregion ------------------ Variables ------------------

        #region ------------------ Properties ------------------

        internal ExportCAM3D ExportCAM3D { get => exportCAM3D; set => exportCAM3D = value; }

        #endregion ------------------ Properties ------------------

        #region ------------------ Constructor ------------------
        /// <summary>
        /// Derived classes pass their ExportCAM3D through here; the property setter can replace it
        /// later.
        /// </summary>
        internal ExportCAM3DBase(ExportCAM3D exportCAM3D) 
        {
            this.exportCAM3D = exportCAM3D;
        }
        #endregion ------------------ Constructor ------------------
    }
}
