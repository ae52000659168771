/*
 * Links a part of an assembly in a drawing to its external GUIDs and its placement matrix. The
 * four names come from the constructor. SetWithCam3D takes the assembly GUID, the part GUID and
 * the part item's matrix from a PartGuid, while SetWithCam assigns nothing. HasExternalGuid tells
 * whether either GUID holds text, and equality compares every field.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    [DebuggerDisplay("COM_NAM={this.COM_NAM}, DWG_NAM={this.DWG_NAM}, ASS_NAM={this.ASS_NAM}, PCE_NAM={this.PCE_NAM}, ASS_GUID_EXT={this.ASS_GUID_EXT}, PCE_GUID_EXT={this.PCE_GUID_EXT}")]
    public class KeyAss_Guid_Import : IEquatable<KeyAss_Guid_Import>
    {
        #region Variables Publiques
        public string COM_NAM;
        public string DWG_NAM;
        public string ASS_NAM;
        public string PCE_NAM;
        public string ASS_GUID_EXT;
        public string PCE_GUID_EXT;
        public Matrix MAT = null;
        #endregion

        #region Constructeur
        public KeyAss_Guid_Import(string COM_NAM, string DWG_NAM, string ASS_NAM, string PCE_NAM)
        {
            this.COM_NAM = COM_NAM;
            this.DWG_NAM = DWG_NAM;
            this.ASS_NAM = ASS_NAM;
            this.PCE_NAM = PCE_NAM;
        }
        #endregion

        #region Méthodes publiques
        public bool HasExternalGuid()
        {
            // True when at least one GUID has a non-whitespace character; for example,
            // ASS_GUID_EXT " " with PCE_GUID_EXT null gives false.
            return !string.IsNullOrWhiteSpace(ASS_GUID_EXT) || !string.IsNullOrWhiteSpace(PCE_GUID_EXT);
        }

        public void SetWithCam(CCam cam)
        {

        }

        public void SetWithCam3D(PartGuid partGuid)
        {
            // When the assembly item has no GUID object, the ?. yields null here instead of
            // throwing.
            this.ASS_GUID_EXT = partGuid.GetAssemblyItem().GetGUID()?.ExternalGuid;
            this.PCE_GUID_EXT = partGuid.ExternalGuid;
            this.MAT = partGuid.GetPartItem().Matrix;
        }
        #endregion

        #region Equals and GetHashCode implementation
        public bool Equals(KeyAss_Guid_Import keyassimp)
        {
            // All six strings and the matrix must match, so the same names with a different GUID
            // or matrix count as a different key.
            return COM_NAM == keyassimp.COM_NAM && DWG_NAM == keyassimp.DWG_NAM && ASS_NAM == keyassimp.ASS_NAM &&
                PCE_NAM == keyassimp.PCE_NAM && ASS_GUID_EXT == keyassimp.ASS_GUID_EXT &&
                PCE_GUID_EXT == keyassimp.PCE_GUID_EXT && MAT == keyassimp.MAT;
        }
        public override int GetHashCode() => ToString().GetHashCode();
        #endregion
    }
}
