/*
 * Identifies one part item of an assembly by name, together with its placement matrix, lists of
 * part GUIDs and PceTeklaID values, and a Row reference. The names come from the constructor.
 * SetWithCam3D takes the matrix from the PartItem, and SetWithCam sets it to null. The lists start
 * empty and nothing here adds to them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.Lotting;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using NormeLin;
using NormeLin.Plm.KeyAss;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class KeyAss_Item_Import : IEquatable<KeyAss_Item_Import>
    {
        string DebuggerDisplay
        {
            get
            {
                string DebuggerDisplay = $"COM_NAM={this.COM_NAM}, ASS_NAM={this.ASS_NAM}, PCE_NAM={this.PCE_NAM}";
                // Each list adds only its first entry to the debugger text, and only when the list
                // is non-null, non-empty and that entry is non-empty; the empty branch skips every
                // other case.
                if (!(this.PCE_GUID?.Count > 0)) { }
                else if (!string.IsNullOrEmpty(this.PCE_GUID[0])) DebuggerDisplay += $", PCE_GUID_EXT={this.PCE_GUID[0]}";
                if (!(this.PceTeklaID?.Count > 0)) { }
                else if (!string.IsNullOrEmpty(this.PceTeklaID[0])) DebuggerDisplay += $", PceTeklaID={this.PceTeklaID[0]}";
                return DebuggerDisplay;
            }
        }

        #region Variables Publiques
        public string COM_NAM;
        public string ASS_NAM;
        public string PCE_NAM;
        public List<string> PCE_GUID = new List<string>();
        public List<string> PceTeklaID = new List<string>();
        public Matrix MAT;
        /// <summary>
        /// rowBase is neither assigned nor read in this class.
        /// </summary>
        public Row rowBase;
        #endregion

        #region Constructeur
        public KeyAss_Item_Import(string sCOM_NAM, string sASS_NAM, string sPCE_NAM)
        {
            COM_NAM = sCOM_NAM;
            ASS_NAM = sASS_NAM;
            PCE_NAM = sPCE_NAM;
        }

        #endregion

        #region Méthodes publiques
        public void SetWithCam(CCam cam)
        {
            // par d&faut permet de faire fonctionner mais ne sera avec un matrice mise en Cam 
            MAT = null;
        }

        public void SetWithCam3D(PartItem partItem)
        {
            // Stores the PartItem's matrix, which Equals compares along with the names.
            MAT = partItem.Matrix;
        }
        #endregion

        #region Equals and GetHashCode implementation
        public bool Equals(KeyAss_Item_Import keyassimp)
        {
            // The GUID lists, PceTeklaID and rowBase take no part in equality.
            return COM_NAM == keyassimp.COM_NAM && ASS_NAM == keyassimp.ASS_NAM && PCE_NAM == keyassimp.PCE_NAM &&
                   MAT == keyassimp.MAT;
        }
        public override int GetHashCode() => ToString().GetHashCode();
        #endregion
    }
}
