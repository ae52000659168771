/*
 * Wraps calls to Manager: the constructor initializes licensing only when the server key is
 * non-empty, ReadKey caches the debug-mode flag, and IsModuleViewerActivated checks authorization
 * for the CAD viewer feature.
 */
using System;
using ValvoNia.Base;
using VelviLor;
using static Jalvavel.Viewer.k;

namespace Jalvavel.Viewer
{
    internal class SentinelKey
    {
        private bool bBooleanDebug = false;
        /// <summary>
        /// Stays false until ReadKey succeeds; if reading the flag fails, the exception is logged
        /// and the earlier value is kept.
        /// </summary>
        internal bool IsModeDebug
        {
            get { return (this.bBooleanDebug); }
        }

        internal SentinelKey()
        {
            if (Variables.ServerKey != string.Empty)
            {
                try
                {
                    Manager.InitLicensing(Variables.ServerKey);
                }
                catch
                {
                }
            }
        }

        internal void ReadKey()
        {
            try
            {
                this.bBooleanDebug = Manager.HasDebugMode;
            }
            catch (Exception exception1)
            {
                Log.WriteLog(exception1, nh(4292), "", false);
            }
        }

        public bool IsModuleViewerActivated()
        {
            return Manager.HaveAutorisation(Features.CADViewer);
        }
    }
}
