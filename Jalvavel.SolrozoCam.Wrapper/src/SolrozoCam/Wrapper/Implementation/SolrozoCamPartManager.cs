/*
 * Forwards part export, production, deletion, offcut and check calls to a backend part manager
 * obtained from SolrozoCamManager.GetSolrozoCamPartManagerInstance(). Each property and method
 * first checks that backend for null and falls back to a fixed default: null, false, true or an
 * empty list, depending on the member. The backend is kept in a static field, so every
 * construction replaces it for all instances of this wrapper. Context and cutting machine are
 * stored on that backend rather than on the wrapper, which is why each constructor fetches the
 * backend before setting them. PartSendToProduction, PartUpdateItemList and CheckCustomFields
 * attach this wrapper's event handlers to the backend only for the length of the call.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    public class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
    {
        #region Internal Members

        /// <summary>
        /// Static, so it is shared by every instance, and the most recent constructor call decides
        /// which backend all of them forward to.
        /// </summary>
        private static ISolrozoCamPartManager m_solrozoCamPartManager;

        #endregion

        #region Constructors

        /// <summary>
        /// Every other constructor chains here, so the backend is fetched before any property
        /// setter runs.
        /// </summary>
        public SolrozoCamPartManager() : base()
        {
            m_solrozoCamPartManager = SolrozoCamManager.GetSolrozoCamPartManagerInstance();
        }

        /// <summary>
        /// The chain runs this() first, then this(context), then this body, so both values reach
        /// the fetched backend; a setter running before the fetch would be silently dropped.
        /// </summary>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : this(solrozoCamContext)
        {
            SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        #endregion

        #region "Public Properties"
        /// <summary>
        /// Holds no value of its own. With no backend the setter does nothing, so a value set then
        /// reads back as null.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return m_solrozoCamPartManager == null ? null : m_solrozoCamPartManager.SolrozoCamContext;
            }
            set
            {
                if (m_solrozoCamPartManager != null)
                {
                    m_solrozoCamPartManager.SolrozoCamContext = value;
                }
            }
        }

        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get
            {
                return m_solrozoCamPartManager == null ? null : m_solrozoCamPartManager.SolrozoCamCuttingMachine;
            }
            set
            {
                if (m_solrozoCamPartManager != null)
                {
                    m_solrozoCamPartManager.SolrozoCamCuttingMachine = value;
                }
            }
        }

        public ISolrozoCamDrafter Drafter
        {
            get
            {
                return m_solrozoCamPartManager == null ? null : m_solrozoCamPartManager.Drafter;
            }
        }

        /// <summary>
        /// Returns the backend's own list object rather than a copy made here, so changes through
        /// it act on the backend's list.
        /// </summary>
        public List<SolrozoCamPart> PartList
        {
            get
            {
                return m_solrozoCamPartManager == null ? null : m_solrozoCamPartManager.PartList;
            }
        }


        /// <summary>
        /// Gets or sets a boolean to check if a customized implementation of machine param should be used
        /// </summary>
        public bool CustomizedMethod
        {
            get
            {
                // Reads false with no backend, even after true was assigned, because the setter
                // below only writes to the backend.
                return m_solrozoCamPartManager == null ? false : m_solrozoCamPartManager.CustomizedMethod;
            }
            set
            {
                if (m_solrozoCamPartManager != null)
                {
                    m_solrozoCamPartManager.CustomizedMethod = value;
                }
            }
        }

        #endregion

        #region "Exported methods"

        public bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D, SolrozoCamConstants.Drafter.ExportPartAction partAction, string partGuid, string previewFile, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
        {
            // An out parameter must be assigned on every path, and the no-backend branch of the
            // conditional below would otherwise leave it unset. The backend call assigns it again
            // when it runs.
            partTools = null;

            return (m_solrozoCamPartManager == null) ? false : m_solrozoCamPartManager.PartExportFromCam3D(cuttingMachineManager, partCam3D, partAction, partGuid, previewFile, toolingGrants, materialCodeName, bradavanStartingPoints, out partTools);
        }

        public bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile, string materialCodeName, out List<RemoteTool> partTools)
        {
            // Same reason as in PartExportFromCam3D: this keeps partTools assigned when there is
            // no backend.
            partTools = null;


            return (m_solrozoCamPartManager == null) ? false : m_solrozoCamPartManager.PartExportFrom3DFile(cuttingMachineManager, fileName, partGuid, partThickness, previewFile, materialCodeName, out partTools);
        }

        public bool PartExportPreview(IEntity resultPart, string emfFile)
        {
            return (m_solrozoCamPartManager == null) ? false : m_solrozoCamPartManager.PartExportPreview(resultPart, emfFile);
        }
        #endregion

        #region "Generic"
        /// <summary>
        /// The default of -1 is passed to the backend unchanged, so its meaning is up to the
        /// backend.
        /// </summary>
        public IEntity FindMachinablePart(string partName, long cutMachineId = -1)
        {
            return (m_solrozoCamPartManager == null) ? null : m_solrozoCamPartManager.FindMachinablePart(partName, cutMachineId);
        }

        public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
        {
            // The handler is subscribed only when a backend exists, so a missing backend reaches
            // the empty-list default below.
            List<long> res = null;
            if (m_solrozoCamPartManager != null)
            {
                // Events are multicast. Without the matching removal below, each call would add
                // one more subscription on the shared backend, and later errors would reach
                // RaiseSolrozoCAMError once per earlier call.
                m_solrozoCamPartManager.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    res = m_solrozoCamPartManager.PartSendToProduction(nestParts, plmUserName, validPrep, forceCreation);
                }
                finally
                {
                    // Detached in a finally block, as in CheckCustomFields.
                    m_solrozoCamPartManager.SolrozoCamError -= RaiseSolrozoCAMError;
                }
            }
            // Covers both a missing backend and a backend that returns null, so this method never
            // returns null.
            if (res == null)
            {
                res = new List<long>();
            }
            return res;
        }

        public bool PartRemoveListFromProduction(List<NestPart> nestParts)
        {
            // Returns false with no backend, while the other removal and deletion calls return
            // true.
            return m_solrozoCamPartManager == null ? false : m_solrozoCamPartManager.PartRemoveListFromProduction(nestParts);
        }

        public bool PartUpdateItemList(List<NestPart> nestParts)
        {
            // The same subscription handling as in PartSendToProduction.
            // True with no backend, matching the removal and deletion calls, while export and
            // rotation calls default to false.
            bool res = true;
            if (m_solrozoCamPartManager != null)
            {
                m_solrozoCamPartManager.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    res = m_solrozoCamPartManager.PartUpdateItemList(nestParts);
                }
                finally
                {
                    m_solrozoCamPartManager.SolrozoCamError -= RaiseSolrozoCAMError;
                }
            }
            return res;
        }

        public List<long> GetListFromNestPart(List<NestPart> nestParts)
        {
            // Like PartSendToProduction, a null from the backend becomes an empty list, but here
            // no event handler is attached.
            List<long> res = m_solrozoCamPartManager == null ? null : m_solrozoCamPartManager.GetListFromNestPart(nestParts);
            if (res == null)
            {
                res = new List<long>();
            }
            return res;
        }

        public bool PartRemoveList(List<string> partGuidList)
        {
            return (m_solrozoCamPartManager == null) ? true : m_solrozoCamPartManager.PartRemoveList(partGuidList);
        }

        public bool DeleteMachinablePartBase(string partName)
        {
            return (m_solrozoCamPartManager == null) ? true : m_solrozoCamPartManager.DeleteMachinablePartBase(partName);
        }

        public bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false)
        {
            return (m_solrozoCamPartManager == null) ? true : m_solrozoCamPartManager.DeleteMachinablePart(partName, partStep, filterOnWS);
        }

        public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
        {
            // Unlike the list-returning calls above, this passes null through, both when there is
            // no backend and when the backend returns null.
            return m_solrozoCamPartManager == null ? null : m_solrozoCamPartManager.GetPartListTools(partGuidList);
        }

        /// <summary>
        /// This is the only call here that also relays the backend's SolrozoCamMessage events, and
        /// both handlers are detached together in the finally block.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            // Stays false with no backend, so a missing backend reads as a failed check rather
            // than a passed one.
            bool res = false;

            if (m_solrozoCamPartManager != null)
            {
                m_solrozoCamPartManager.SolrozoCamError += RaiseSolrozoCAMError;
                m_solrozoCamPartManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    res = m_solrozoCamPartManager.CheckCustomFields(fixError);
                }
                finally
                {
                    m_solrozoCamPartManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    m_solrozoCamPartManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return res;

        }

        public bool RotateOffcut(string offcutGuid, double angle)
        {
            return (m_solrozoCamPartManager == null) ? false : m_solrozoCamPartManager.RotateOffcut(offcutGuid, angle);
        }

        public bool DoAutomaticMachining(List<NestPart> nestParts)
        {
            // With no backend, reports success even though no machining was requested.
            return (m_solrozoCamPartManager == null) ? true : m_solrozoCamPartManager.DoAutomaticMachining(nestParts);
        }

        public bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness)
        {
            return (m_solrozoCamPartManager == null) ? false : m_solrozoCamPartManager.OffcutExportFromFace3D(cuttingMachineManager, offcutExists, face, offcutGuid, previewFile, materialCodeName, thickness);
        }

        #endregion
    }
}
