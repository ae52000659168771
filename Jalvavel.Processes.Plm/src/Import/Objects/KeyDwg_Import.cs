/*
 * Holds one key-drawing record, identified by the COM_NAM, DWG_NAM and ASS_NAM names plus a bolt
 * flag. Its assembly quantity is filled either from CCam header values by SetWithCam or from an
 * AssemblyDrawing by SetWithCam3D. One of these should run before SetInRow, which copies only the
 * quantity onto a KeyDwg_Row.
 */
namespace Jalvavel.Processes.Plm.Import.Objects
{
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using NormeLin.Plm.KeyDwg;
    using System;
    
    [System.Diagnostics.DebuggerDisplay("COM_NAM={this.COM_NAM}, DWG_NAM={this.DWG_NAM}, ASS_NAM={this.ASS_NAM}, ASS_QTY={this.ASS_QTY}")]
    public class KeyDwg_Import: IEquatable<KeyDwg_Import>
    {

        public string COM_NAM { get; private set; } = string.Empty;

        public string DWG_NAM { get; private set; } = string.Empty;

        public string ASS_NAM { get; private set; } = string.Empty;

        public int ASS_QTY { get; set; }

        /// <summary>
        /// Set to 1 when the constructor gets bolt true and left at 0 otherwise; it takes part in
        /// equality.
        /// </summary>
        public int BOO_BOLT { get; set; }
        

        public KeyDwg_Import(string comNam, string dwgNam, string assNam, bool bolt = false)
        {
            COM_NAM = comNam;
            DWG_NAM = dwgNam;
            ASS_NAM = assNam;

            if (bolt)
            {
                BOO_BOLT = 1;
            }
        }

        public void SetWithCam(CCam cam)
        {
            ASS_QTY = ConversionFunctions.StringToInt(cam.ReadHead("c103142"));
            int iFea = ConversionFunctions.StringToInt(cam.ReadHead("c103148"));

            // A positive second header value divides the total by integer division, e.g. 12 / 4
            // gives 3 and 10 / 4 gives 2; zero or a negative value leaves the total as read.
            if (iFea > 0)
            {
                ASS_QTY /= iFea;
            }

            // Zero is raised to 1 and anything above 9999 is capped, e.g. 20000 becomes 9999;
            // negative values pass through unchanged.
            if (ASS_QTY == 0)
            {
                ASS_QTY = 1;
            }

            if (ASS_QTY > 9999)
            {
                ASS_QTY = 9999;
            }
        }
        
        public void SetWithCam3D(AssemblyDrawing assemblyDrawing)
        {
            ASS_QTY = assemblyDrawing.Quantity;

            if (ASS_QTY == 0)
            {
                ASS_QTY = 1;
            }

            if (ASS_QTY > 9999)
            {
                ASS_QTY = 9999;
            }
        }

        public void SetInRow(KeyDwg_Row Keydwg_Row)
        {
            Keydwg_Row.KEYD_QTY = ASS_QTY;
        }
        
        /// <summary>
        /// Quantity is not compared, so records with the same names and bolt flag are equal
        /// whatever their ASS_QTY.
        /// </summary>
        public bool Equals(KeyDwg_Import keydwgimp)
        {
            return COM_NAM == keydwgimp.COM_NAM
                && DWG_NAM == keydwgimp.DWG_NAM
                && ASS_NAM == keydwgimp.ASS_NAM
                && BOO_BOLT == keydwgimp.BOO_BOLT;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
