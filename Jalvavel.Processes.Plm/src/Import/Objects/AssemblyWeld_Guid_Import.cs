/*
 * Holds the names, ids and GUIDs that identify one assembly weld. The constructors set the names,
 * and either SetWithCam (from a CAM weld) or SetWithCam3D (from a 3D assembly weld) fills the
 * rest. SetInRow then copies only the weld number and GUID into an AssemblyWeldGuid_Row. Equals
 * matches entries on names, and also on part ids when the compared object carries an AssId.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs.Welding;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.AssemblyWeldGuid;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class AssemblyWeld_Guid_Import : IEquatable<AssemblyWeld_Guid_Import>
    {
        #region PROPERTY
        public string ComNam { get; set; }

        public string AssNam { get; set; }

        public string AssId { get; set; }

        public string AssGuid { get; set; }

        public string PceNam { get; set; }

        public string PceId { get; set; }

        public string PceGuid { get; set; }

        public string SecondaryPart { get; set; }

        public string SecondaryId { get; set; }

        public string SecondaryPartGuid { get; set; }

        public int AbtOrd { get; set; }

        public string AswId { get; set; }

        public string AswNumber { get; set; }

        public string AswGuid { get; set; }
        #endregion PROPERTY

        #region CONTRUCTION
        /// <summary>
        /// Sets only the four names; the ids and GUIDs stay null until SetWithCam or SetWithCam3D
        /// runs.
        /// </summary>
        public AssemblyWeld_Guid_Import(string sComNam, string sAssNam, string sPceNam, string weldedPartName)
        {
            ComNam = sComNam;
            AssNam = sAssNam;
            PceNam = sPceNam;
            SecondaryPart = weldedPartName;

        }
        public AssemblyWeld_Guid_Import
        (
          string sComNam,
          string sAssNam,
          string sPceNam
        )
        {
            ComNam = sComNam;
            AssNam = sAssNam;
            PceNam = sPceNam;
        }
        #endregion CONTRUCTION

        #region FUNCTION

        public bool Equals(AssemblyWeld_Guid_Import assWeldImp)
        {
            // The argument's AssId, not this one's, decides the mode, and only SetWithCam3D sets
            // AssId. For a 3D-filled argument, PceId and SecondaryId must also match, though AssId
            // itself is never compared. For a CAM-filled argument, the four names alone decide.
            if (!string.IsNullOrEmpty(assWeldImp.AssId)) return assWeldImp.ComNam == ComNam && assWeldImp.AssNam == AssNam &&
                assWeldImp.PceNam == PceNam && assWeldImp.PceId == PceId && assWeldImp.SecondaryPart == SecondaryPart && assWeldImp.SecondaryId == SecondaryId;

            return assWeldImp.ComNam == ComNam && assWeldImp.AssNam == AssNam && assWeldImp.PceNam == PceNam && assWeldImp.SecondaryPart == SecondaryPart;
        }
        public void SetWithCam(CamWeld camWeld)
        {
            SecondaryPart = camWeld.Identity.WeldedPartName;
            // Falls back to WeldID when WeldNumber is null or empty, so AswNumber can hold an
            // identifier rather than a number.
            if (!string.IsNullOrEmpty(camWeld.Identity.WeldNumber)) AswNumber = camWeld.Identity.WeldNumber;
            else AswNumber = camWeld.Identity.WeldID;
            AswGuid = camWeld.Identity.WeldGUID;
            // The CAM identity's PartID and AssemblyID are stored as the part and assembly GUIDs.
            PceGuid = camWeld.Identity.PartID;
            AssGuid = camWeld.Identity.AssemblyID;
            SecondaryPartGuid = camWeld.Identity.WeldedPartID;
        }
        public void SetWithCam3D(AssemblyWeld weld)
        {
            // Each getter is called again after its null check. Missing items give string.Empty,
            // but a GUID field becomes null when GetGUID returns null, because of the ?. operator.
            AssId = weld.GetAssemblyItem() != null ? weld.GetAssemblyItem().Id.ToString() : string.Empty;
            AssGuid = weld.GetAssemblyItem() != null ? weld.GetAssemblyItem().GetGUID()?.ExternalGuid : string.Empty;
            PceNam = weld.GetMainPart() != null ? weld.GetMainPart().Name : string.Empty;
            PceId = weld.GetMainPartItem() != null ? weld.GetMainPartItem().Id.ToString() : string.Empty;
            // Part GUIDs are looked up against the assembly item's Id, so both that item and the
            // part item must exist, or the GUID is string.Empty.
            PceGuid = weld.GetMainPartItem() != null && weld.GetAssemblyItem() != null ? weld.GetMainPartItem().GetGUID(weld.GetAssemblyItem().Id)?.ExternalGuid : string.Empty;
            SecondaryPart = weld.GetSecondaryPart() != null ? weld.GetSecondaryPart().Name : string.Empty;
            SecondaryId = weld.GetSecondaryPartItem() != null ? weld.GetSecondaryPartItem().Id.ToString() : string.Empty;
            SecondaryPartGuid = weld.GetSecondaryPartItem() != null && weld.GetAssemblyItem() != null ? weld.GetSecondaryPartItem().GetGUID(weld.GetAssemblyItem().Id)?.ExternalGuid : string.Empty;
            // Only the first GUID and number are used. With no numbers, AswNumber becomes the
            // weld's own Id as text, e.g. "42".
            AswGuid = weld.Guids?.Count > 0 ? weld.Guids[0] : string.Empty;
            AswNumber = weld.Numbers?.Count > 0 ? weld.Numbers[0] : weld.Id.ToString();
        }

        /// <summary>
        /// Writes AswNumber to AWG_POS and AswGuid to AWG_GUID; no names or ids go into the row.
        /// </summary>
        public void SetInRow(AssemblyWeldGuid_Row assWeldGuid_Row)
        {
            assWeldGuid_Row.AWG_POS = AswNumber;
            assWeldGuid_Row.AWG_GUID = AswGuid;
        }

        #endregion FUNCTION
    }
}
