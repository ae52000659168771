/*
 * Holds one placement of an assembly in a key drawing: the same identifying names and bolt flag as
 * the key-drawing record, plus a transform matrix and GUID text. SetWithCam clears the matrix and
 * GUIDs, SetWithCam3D takes them from an AssemblyItem, and SetInRow then writes only the matrix to
 * a KeyDwg_Item_Row.
 */
using Core = ValvoNia;
namespace Jalvavel.Processes.Plm.Import.Objects
{
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Geometry.Array;
    using NormeLin.Plm.KeyDwg_Item;
    using System;

    [System.Diagnostics.DebuggerDisplay("COM_NAM={this.COM_NAM}, DWG_NAM={this.DWG_NAM}, ASS_NAM={this.ASS_NAM}, ASS_GUID_EXT={this.ASS_GUID_EXT}")]
    public class KeyDwg_Item_Import: IEquatable<KeyDwg_Item_Import>
    {
        public string COM_NAM;
        public string DWG_NAM;
        public string ASS_NAM;
        public Matrix MAT;
        public string ASS_GUID_EXT;
        public string Guid;
        public int BOO_BOLT;


        public KeyDwg_Item_Import(string sCOM_NAM, string sDWG_NAM, string sASS_NAM, bool bolt=false)
        {
            COM_NAM = sCOM_NAM;
            DWG_NAM = sDWG_NAM;
            ASS_NAM = sASS_NAM;

            if (bolt)
            {
                BOO_BOLT = 1;
            }
        }

        public void SetWithCam(CCam cam)
        {
            MAT = null;

            ASS_GUID_EXT = null;
            Guid = null;
        }

        public void SetWithCam3D(AssemblyItem assemblyItem)
        {
            // Both GUID fields keep their previous values when the item has no GUID; ASS_GUID_EXT
            // is filled only when the GestionGuid parameter is on, while Guid is filled
            // regardless.
            if (assemblyItem.GetGUID() != null)
            {
                if (Core.Base.Param.GestionGuid)
                {
                    ASS_GUID_EXT = assemblyItem.GetGUID().ExternalGuid;
                }

                Guid = assemblyItem.GetGUID().ExternalGuid;
            }

            MAT = assemblyItem.Matrix;
        }

        public void SetInRow(KeyDwg_Item_Row Keydwg_Item_Row)
        {
            Keydwg_Item_Row.Matrix = MAT;
        }

        /// <summary>
        /// ASS_GUID_EXT and the matrix take part but Guid does not; the matrix is compared with
        /// Matrix's == operator.
        /// </summary>
        public bool Equals(KeyDwg_Item_Import keydwgimp)
        {
            return COM_NAM == keydwgimp.COM_NAM
                && ASS_NAM == keydwgimp.ASS_NAM
                && DWG_NAM == keydwgimp.DWG_NAM
                && MAT == keydwgimp.MAT
                && ASS_GUID_EXT == keydwgimp.ASS_GUID_EXT
                && BOO_BOLT == keydwgimp.BOO_BOLT;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
