/*
 * An abstract base for drafter applications, named "Drafter", that leaves INI-to-DPR conversion
 * and part rotation abstract and gives every other interface member a default that does nothing.
 * Derived classes report progress by calling the protected raise methods. Those methods pass their
 * arguments on to the IniFileConverted and PartConverted events, but only when a handler is
 * attached. The CustomizedMethod flag is only stored and returned here; nothing in this class
 * reads it.
 */
using System;
using System.Collections.Generic;

using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract class DrafterApplication : ActcutBaseApplication, IDrafterApplication
    {
        #region Members

        private bool _CustomizedMethod;

        #endregion Members

        #region Events
        /// <summary>
        /// Raised by RaiseIniFileConvertedEvent with the INI file path given to that method.
        /// </summary>
        public event IniFileConvertedEventHandler IniFileConverted;

        /// <summary>
        /// Raised by RaisePartConvertedEvent with the part's guid, name, export result and tools.
        /// </summary>
        public event PartConvertedEventHandler PartConverted;

        #endregion Events


        #region Properties

        public override string Name
        {
            get
            {
                return "Drafter";
            }
        }

        public bool CustomizedMethod
        {
            get { return _CustomizedMethod; }
            set { _CustomizedMethod = value; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// The updater map and the tool list default to null, so implementations must handle a call
        /// that passes neither of them.
        /// </summary>
        public abstract void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null);

        #endregion Public Methods

        #region Protected Methods

        protected void RaiseIniFileConvertedEvent(string iniFilePath)
        {
            // Checking for null first stops the call from throwing when no handler is subscribed.
            if (IniFileConverted != null)
            {
                IniFileConverted(iniFilePath);
            }
        }

        protected void RaisePartConvertedEvent(string partGuid, string partName, Enums.ExportPartResult exportPartResult, List<RemoteTool> partTools)
        {
            // Like the INI event, this is skipped silently when no handler is attached.
            if (PartConverted != null)
            {
                PartConverted(partGuid, partName, exportPartResult, partTools);
            }
        }

        #endregion Protected Methods

        #region Methods

        #region SolrozoVision Methods

        #region IDrafterApplication

        #region SetCurrentMachine
        /// <summary>
        /// Change the current machine to the specified machine
        /// </summary>
        /// <param name="wsName"></param>
        /// <returns>True if the workspace was changed</returns>
        public virtual bool SetCurrentMachine(string wsName, bool is3DMachine = false)
        {
            // The base has no machines to switch between, so it reports success without changing
            // anything and ignores is3DMachine.
            return true;
        } 
        #endregion SetCurrentMachine

        #region SolrozoCam parts and offcuts
        // Only a drafter that works with SolrozoCam overrides these; the others hold no SolrozoCam
        // parts or offcuts, so the base exports and deletes nothing and finds nothing.
        public virtual void ExportPartToSolrozoCam(string partGuid, string partCam3DBuffer, bool force, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<ValvoNia.Base.StartingPoint> bradavanStartingPoints)
        {
        }

        public virtual void Export3DFileToSolrozoCam(string partGuid, string filePath, string materialCodeName, double partThickness)
        {
        }

        public virtual bool PartExists(string partGuid)
        {
            return false;
        }

        public virtual bool OffcutExists(string offcutGuid)
        {
            return false;
        }

        public virtual void ExportOffcutToSolrozoCam(string offcutGuid, string plateContour, string materialCodeName, double thickness)
        {
        }

        public virtual void DeletePart(string partGuid)
        {
        }

        public virtual void DeleteOffcuts(List<string> deletedOffcuts)
        {
        }
        #endregion SolrozoCam parts and offcuts

        /// <summary>
        /// Every concrete drafter must supply this, rotating the part identified by partGuid at
        /// path by angle.
        /// </summary>
        public abstract void RotatePart(string path, string partGuid, double angle);

        #endregion IDrafterApplication

        #region IDisposable

        /// <summary>
        /// The base holds nothing that needs releasing, so derived drafters override this to free
        /// their own resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion IDisposable

        #endregion SolrozoVision Methods       
        #endregion Methods
    }
}
