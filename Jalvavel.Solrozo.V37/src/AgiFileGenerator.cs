/*
 * Creates a COM object from a class ID and keeps it in the connection field, which is the only
 * state the methods share. LoadAgiRin opens a file through it and SaveAgiRin later saves and
 * finishes with it. All member names and arguments are late-bound reflection calls whose names
 * come from StringTable. Failures are logged and then rethrown to the caller.
 */
using AgiModel;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Jalvavel.Solrozo.V37
{
    internal partial class AgiFileGenerator : AgiApplication
    {
        /// <summary>
        /// Null until InitializeAgiRin succeeds. It is replaced on each load and read by
        /// LoadAgiRin, SaveAgiRin and Document.
        /// </summary>
        dynamic connection ;
        #region properties
        public override string ExeName => null;

        public override ActcutVersion Version => ActcutVersion.Actcut37;

        /// <summary>
        /// Returns the same object as connection, so it is null before a successful load.
        /// </summary>
        protected dynamic Document { get => connection; }
        #endregion

        #region methods

        /// <summary>
        /// Calls DisposeAgiRin first so each load starts from a fresh instance. The class ID comes
        /// from StringTable, and the created object is cast to AgiDocument, so an object of another
        /// type throws InvalidCastException, which is logged and rethrown.
        /// </summary>
        private void InitializeAgiRin()
        {
            // release existing ActRin object
            this.DisposeAgiRin();

            // creat ActCut RIN object
            try
            {
                connection = (AgiDocument)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(28462))));
            }
            catch (Exception ex)
            {
                // write a Log
                ValvoNia.Base.Log.WriteLog(ex, StringTable.GetString(28489), "", false);

                throw ex;
            }

        } // end of InitializeAgiRin

        /// <summary>
        /// A path that does not exist does nothing: no exception is thrown and connection keeps its
        /// previous value.
        /// </summary>
        private void LoadAgiRin(string agiFilePath)
        {
            if (File.Exists(agiFilePath))
            {
                // create a new ActCut RIN object
                this.InitializeAgiRin();

                // load the AGI file
                int resReading = 0;
                try
                {
                    // write a log
                    ValvoNia.Base.Log.WriteLog(LogEventType.Debug, StringTable.GetString(28326) + agiFilePath, "", "");

                    // Calls the named member with the path, true and a StringTable string. The
                    // result is cast to int, so a non-integer return throws and goes to the catch
                    // below.
                    resReading = (int)connection.GetType().InvokeMember( StringTable.GetString(28303), System.Reflection.BindingFlags.InvokeMethod, null, connection, new object[] { agiFilePath, true, StringTable.GetString(28352) });

                    // write a log
                    ValvoNia.Base.Log.WriteLog(LogEventType.Debug, StringTable.GetString(28359) + resReading.ToString(), "", "");
                }
                catch (Exception ex)
                {
                    // write a Log
                    ValvoNia.Base.Log.WriteLog(ex, StringTable.GetString(28382), "", false);

                    throw ex;
                }

                // continue with the loaded AGI file if the procedure succeeds
                if(resReading > 0)
                {
                    // Runs only when the first read returned a positive value. Zero or a negative
                    // value leaves the first read as the final state without an error.
                    try
                    {
                        connection.GetType().InvokeMember( StringTable.GetString(28208), System.Reflection.BindingFlags.InvokeMethod, null, connection, null );

                        connection.GetType().InvokeMember( StringTable.GetString(28160), System.Reflection.BindingFlags.InvokeMethod, null, connection, null );

                        // write a log
                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, StringTable.GetString(28185) + agiFilePath, "", "");

                        // Repeats the first read with identical arguments after the two
                        // parameterless calls above.
                        resReading = (int)connection.GetType().InvokeMember( StringTable.GetString(28303), System.Reflection.BindingFlags.InvokeMethod, null, connection, new object[] { agiFilePath, true, StringTable.GetString(28352) });

                        // write a log
                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, StringTable.GetString(28359) + resReading.ToString(), "", "");
                    }
                    catch (Exception ex)
                    {
                        // write a Log
                        ValvoNia.Base.Log.WriteLog(ex, StringTable.GetString(28268), "", false);

                        throw ex;
                    }
                }
            }

        } //end of LoadAgiRin

        /// <summary>
        /// Does nothing when no object was created. When updated is false it skips saving but still
        /// runs the final call.
        /// </summary>
        private void SaveAgiRin(bool updated, string filePath = null)
        {
            if ( connection != null )
            {
                if (updated)
                {
                    try
                    {
                        if (filePath != null)
                        {
                            connection.GetType().InvokeMember( StringTable.GetString(28157), System.Reflection.BindingFlags.InvokeMethod, null, connection, new object[] { true, filePath });
                        }
                        else
                        {
                            // With no filePath, the target is read from a property of the object
                            // itself using GetProperty, so the object chooses where it is saved.
                            connection.GetType().InvokeMember( StringTable.GetString(28157), System.Reflection.BindingFlags.InvokeMethod, null, connection, new object[] { true, connection.GetType().InvokeMember( StringTable.GetString(28110), System.Reflection.BindingFlags.GetProperty, null, connection, null ) });
                        }
                    }
                    catch (Exception ex)
                    {
                        // write a Log
                        ValvoNia.Base.Log.WriteLog(ex, StringTable.GetString(28123), "", false);

                        throw ex;
                    }
                }

                // Reached whether or not a save happened. It is skipped only when the save throws,
                // because that exception is rethrown.
                connection.GetType().InvokeMember( StringTable.GetString(28005), System.Reflection.BindingFlags.InvokeMethod, null, connection, null );
            }
        } // end of SaveAgiRin

        #endregion
    }
}
