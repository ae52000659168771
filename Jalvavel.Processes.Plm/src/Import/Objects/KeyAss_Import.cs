/*
 * Records how many of one part an assembly holds for a company, along with a bolt flag, for
 * writing into a KeyAss_Row. The names and bolt flag are set at construction, though
 * SetProductPartName can later replace the part name. The quantity comes from either the CAM
 * header divided by NBR_RES or a PartAssembly, is capped at 9999, and SetInRow writes it to
 * KEYR_QTY. Equality ignores the quantity.
 */
using System;
using System.Diagnostics;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    [DebuggerDisplay("COM_NAM={this.COM_NAM}, ASS_NAM={this.ASS_NAM}, PCE_NAM={this.PCE_NAM}, PCE_QTY={this.PCE_QTY}")]
    public class KeyAss_Import : IEquatable<KeyAss_Import>
    {
        #region Variables privées   
        /// <summary>
        /// Names start empty rather than null, and boltFlag stays 0 unless the constructor gets
        /// bolt true.
        /// </summary>
        string companyName = string.Empty; string assemblyName = string.Empty; string partName = string.Empty; int partQuantity; int boltFlag;
        #endregion

        #region Proppriétés publiques
        public string COM_NAM
        {
            get { return companyName; }
            private set { companyName = value; }
        }
        public string ASS_NAM
        {
            get { return assemblyName; }
            private set { assemblyName = value; }
        }
        public string PCE_NAM
        {
            get { return partName; }
            private set { partName = value; }
        }
        public int PCE_QTY
        {
            get { return partQuantity; }
            set { partQuantity = value; }
        }
        public int BOO_BOLT
        {
            get { return boltFlag; }
            set { boltFlag = value; }
        }
        #endregion

        #region Constructeur
        public KeyAss_Import(string comNam, string assNam, string pceNam, bool bolt = false)
        {
            COM_NAM = comNam;
            ASS_NAM = assNam;
            PCE_NAM = pceNam;
            // The bolt flag is stored as the integer 1, not as a bool.
            if (bolt) BOO_BOLT = 1;
        }
        #endregion

        #region Méthodes publiques
        public void SetWithCam(CCam cam)
        {
            int res = ConversionFunctions.StringToInt(cam.ReadHead("NBR_RES"));
            // A zero NBR_RES is replaced by 1 so the division below cannot divide by zero.
            if (res == 0) res = 1;
            // Integer division truncates, so PCE_QTY 10 with NBR_RES 3 gives 3, and PCE_QTY 2 with
            // NBR_RES 3 gives 0, which is kept as 0 on this path.
            int qty = ConversionFunctions.StringToInt(cam.ReadHead("PCE_QTY")) / res;
            if (qty > 9999) qty = 9999;
            PCE_QTY = qty;
        }

        public void SetWithCam3D(PartAssembly partAssembly)
        {
            int qty = partAssembly.Quantity;
            if (qty > 9999) qty = 9999;
            PCE_QTY = qty;
            // Unlike SetWithCam, a zero quantity is raised to 1 here; a negative value passes
            // through unchanged.
            if (this.PCE_QTY == 0) this.PCE_QTY = 1;
        }

        public void SetInRow(NormeLin.Plm.KeyAss.KeyAss_Row KeyAss_Row)
        {
            KeyAss_Row.KEYR_QTY = PCE_QTY;
        }

        /// <summary>
        /// Changing the part name also changes how this key compares in Equals.
        /// </summary>
        public void SetProductPartName(string pce_nam) => PCE_NAM = pce_nam;

        #endregion

        #region Equals and GetHashCode implementation
        public bool Equals(KeyAss_Import keyassimp)
        {
            return COM_NAM == keyassimp.COM_NAM && ASS_NAM == keyassimp.ASS_NAM && PCE_NAM == keyassimp.PCE_NAM && BOO_BOLT == keyassimp.BOO_BOLT;
        }
        public override int GetHashCode() => ToString().GetHashCode();
        #endregion
    }
}
