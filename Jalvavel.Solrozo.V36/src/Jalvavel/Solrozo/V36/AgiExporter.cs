/*
 * Wraps a COM object created from a registered CLSID and kept in a dynamic field, so every call on
 * it is bound at run time. LoadAgiRin creates a new object, loads a command file, and after a
 * positive result aborts, executes and loads the same file again. SaveAgiRin can save back to the
 * given path or to the object's own FileName, then executes. Each failure is logged and rethrown.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;
using System.Runtime.InteropServices;

using AgiFormatCatalog;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
	{
	
        private dynamic connection;
        public override string ExeName
        {
            get
            {
                return null;
            }
        }
        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.Actcut36;
            }
        }
        protected dynamic RinData
        {
            get => connection;
        }
        
        #region Rin

        /// <summary>
        /// DisposeAgiRin runs first, so each call replaces any earlier connection with a new
        /// instance.
        /// </summary>
        private void InitializeAgiRin()
        {
            DisposeAgiRin();
            try
            {
                // Instantiate the AGI application RIN using the registered CLSID       
                connection = (AgiRinModel)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(37074))));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Agi, InitializeAgiRin");
                throw ex;
            }

        }

        private void LoadAgiRin(string agiFilePath)
        {
            // A missing file is skipped silently: no connection is created and nothing is thrown.
            if (File.Exists(agiFilePath))
            {
                InitializeAgiRin();
                int loadSuccessfull = 0;
                try
                {
                    Log.WriteLog(LogEventType.DEBUG, "Agi, LoadAgi loading... " + agiFilePath);

                    loadSuccessfull = connection.LoadCMDFile(agiFilePath, true, "");
                    Log.WriteLog(LogEventType.DEBUG, "Agi, LoadAgi  result= " + loadSuccessfull.ToString());

                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "Agi, LoadAgi");
                    throw ex;
                }
                // Only a positive result leads to the abort, execute and second load; zero or a
                // negative result leaves the first load as it is.
                if (loadSuccessfull > 0)
                {
                    try
                    {
                        connection.AbortMove();
                        connection.Execute();
                        Log.WriteLog(LogEventType.DEBUG, "Agi, LoadAgi independently=true, loaded Agi, reloading " + agiFilePath);
                        loadSuccessfull = connection.LoadCMDFile(agiFilePath, true, "");
                        Log.WriteLog(LogEventType.DEBUG, "Agi, LoadAgi  result= " + loadSuccessfull.ToString());

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "Agi, LoadAgi reloading");
                        throw ex;
                    }
                }
            }
        }

        private void SaveAgiRin(bool updated, string filePath = null)
        {
            if (connection != null)
            {
                if (updated)
                {
                    // With filePath null, the object's own FileName is used as the save target.
                    try
                    {
                        // Simpan Agi ke file
                        connection.Save2CMDFile(true, filePath ?? connection.FileName);

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "Agi SaveAgiRin");
                        throw ex;
                    }
                }
                // Execute runs whenever a connection exists, even when nothing was saved.
                connection.Execute();
            }
        }

        #endregion

	}
}
