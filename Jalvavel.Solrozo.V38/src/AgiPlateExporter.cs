/*
 * Wraps a dynamically typed RinRecord session for Actcut38. Loading creates a fresh session, loads
 * the file with the resource key, and retries once after resetting the session environment if the
 * first load returns a positive value. Saving can write the session back, then closes it. The
 * agiSession field is the shared state, exposed to subclasses through RinSource. A save does
 * nothing until a load has set that field. Failures are logged and rethrown.
 */
using System;
using AgiFormats;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        /// <summary>
        /// Typed dynamic, so Load, Save, Close and the environment calls bind at run time; it stays
        /// null until InitializeAgiRin runs.
        /// </summary>
        private dynamic agiSession;

        public override string ExeName => null;        
        public override ValvoNia.Base.Enums.ActcutVersion Version => ValvoNia.Base.Enums.ActcutVersion.Actcut38;

        protected dynamic RinSource => agiSession;

        private void InitializeAgiRin()
        {
            // Disposes any earlier session before replacing it, so a repeated load starts from a
            // new RinRecord.
            DisposeAgiRin();
            try
            {

                agiSession = new RinRecord();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, Resources.Resource.AgiRin0);
                throw ex;
            }
        }


        private void LoadAgiRin(string agiFilePath)
        {
            // A missing path returns without doing anything, which leaves any previous session in
            // place.
            if (System.IO.File.Exists(agiFilePath))
            {
                InitializeAgiRin();
                int loadResult = 0;
                try
                {
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Verbose, Resources.Resource.LoadLorsaza + agiFilePath);
                    loadResult = agiSession.Load(agiFilePath, true, Resources.Resource.KeyStr);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Verbose, Resources.Resource.LoadLorsaza + loadResult);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, Resources.Resource.AgiRin0);
                    throw ex;
                }
                // Any positive load result, for example 1, causes one environment reset and a
                // reload; the second result is only logged.
                if (loadResult > 0)
                {
                    try
                    {
                        agiSession.ReleaseSetEnvironment();
                        agiSession.ResetEnvironment();
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Verbose, Resources.Resource.LoadLorsaza + agiFilePath);
                        loadResult = agiSession.Load(agiFilePath, true, Resources.Resource.KeyStr);
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Verbose, Resources.Resource.LoadLorsaza + loadResult);

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, Resources.Resource.AgiRin0);
                        throw ex;
                    }

                }
            }
        }

        private void SaveAgiRin(bool updated, string filePath = null)
        {
            if (agiSession != null)
            {
                if (updated)
                {
                    try
                    {
                        // With no path given, the session saves back over its own FileName.
                        agiSession.Save(true, filePath ?? agiSession.FileName);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, Resources.Resource.AgiRinClose0);
                        throw ex;
                    }
                }
                // Close runs whether or not anything was saved.
                agiSession.Close();
            }
        }
    }
}
