using System;
using System.Collections.Generic;

using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Messages.File;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Settings;

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract class DrafterApplication : ActcutBaseApplication, IDrafterApplication
    {
        #region Members

        private bool _CustomizedMethod;

        #endregion Members

        #region Events
        public event IniFileConvertedEventHandler IniFileConverted;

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
        /// Optional updater dictionary and tool list default to null, so implementations must treat
        /// null as "none supplied" rather than dereference them.
        /// </summary>
        public abstract void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null);

        #endregion Public Methods

        #region Protected Methods

        protected void RaiseIniFileConvertedEvent(string iniFilePath)
        {
            // The null check skips raising when no listener is subscribed; without it the delegate
            // call would throw a NullReferenceException.
            if (IniFileConverted != null)
            {
                IniFileConverted(iniFilePath);
            }
        }

        protected void RaisePartConvertedEvent(string partGuid, string partName, Enums.ExportPartResult exportPartResult, List<RemoteTool> partTools)
        {
            // Same guard as for file events: with no subscribers the notification is silently
            // dropped and the arguments go unused.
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
            // The base always reports success without changing anything; a drafter that supports
            // machine switching must override this to do the work and report false when the
            // workspace is not changed.
            return true;
        } 
        #endregion SetCurrentMachine

        #endregion IDrafterApplication

        #region IDisposable

        public virtual void Dispose()
        {
        }

        #endregion IDisposable

        #endregion SolrozoVision Methods       
        #endregion Methods
    }
}
