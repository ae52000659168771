/*
 * Drives a COM object created at run time from a fixed CLSID, held in the context field and
 * exposed to subclasses through RinState. Loading first calls DisposeAgiRin, creates a fresh
 * object and loads the file, reloading once more when the first load returns a positive value.
 * Saving writes to the given path, or to the object's own FilePath, and then unloads everything.
 * Each failure is logged and then rethrown to the caller.
 */
using AgiModels;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Jalvavel.Solrozo.V310
{
    /// <summary>
    /// V3.1.0版本的AGI应用。
    /// </summary>
    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// Late-bound COM object shared by load and save; it stays null until InitializeAgiRin
        /// succeeds.
        /// </summary>
        private dynamic context;

        /// <summary>
        /// 可执行文件名称。
        /// </summary>
        public override string ExeName => null;

        /// <summary>
        /// 版本。
        /// </summary>
        public override ActcutVersion Version => ActcutVersion.Actcut310;

        /// <summary>
        /// AGI应用对象。
        /// </summary>
        protected dynamic RinState => context;

        /// <summary>
        /// 初始化AGI应用对象。
        /// </summary>
        private void InitializeAgiRin()
        {
            // Releases any earlier object before the field is overwritten.
            DisposeAgiRin();

            try
            {
                // Resolves the COM type from its CLSID and creates an instance; the field is
                // dynamic, so later member calls bind at run time.
                context = (AgiRin)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("EEC1C5F1-A844-11d6-B0C2-00055D0C9E1D")));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "无法生成STK对象！");
                throw ex;
            }
        }

        /// <summary>
        /// 载入AGI文件。
        /// </summary>
        /// <param name="agiFilePath">AGI文件绝对路径。</param>
        private void LoadAgiRin(string agiFilePath)
        {
            // A missing file does nothing: no object is created, nothing is thrown, and context
            // keeps whatever it held before.
            if (File.Exists(agiFilePath))
            {
                InitializeAgiRin();

                int m_index = 0;

                try
                {
                    Log.WriteLog(LogEventType.Information, "载入AGI文件：" + agiFilePath);

                    m_index = context.Load(agiFilePath, true, "Authentication-None");

                    Log.WriteLog(LogEventType.Information, "载入AGI文件成功，返回值：" + m_index.ToString());
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "载入AGI文件失败！", "", false);
                    throw ex;
                }

                // A positive result triggers a second pass: startup animation is disabled, all is
                // unloaded, and the same file loads again. For example, a result of 1 reloads,
                // while 0 keeps the first load.
                if (m_index > 0)
                {
                    try
                    {
                        context.DisableStartupAnimation();
                        context.UnloadAll();

                        Log.WriteLog(LogEventType.Information, "重新载入AGI文件：" + agiFilePath);

                        // This second result is only logged and not checked again.
                        m_index = context.Load(agiFilePath, true, "Authentication-None");

                        Log.WriteLog(LogEventType.Information, "载入AGI文件成功，返回值：" + m_index.ToString());
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "重新载入AGI文件失败！");
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 保存AGI文件。
        /// </summary>
        /// <param name="updated"></param>
        /// <param name="filePath"></param>
        private void SaveAgiRin(bool updated, string filePath = null)
        {
            if (context != null)
            {
                if (updated)
                {
                    try
                    {
                        // A null filePath saves to the object's current FilePath.
                        context.SaveAs(true, filePath ?? context.FilePath);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "保存AGI文件失败！", "", false);
                        throw ex;
                    }
                }

                // Runs whether or not updated is set, but is skipped if SaveAs throws.
                context.UnloadAll();
            }
        }
    }
}
