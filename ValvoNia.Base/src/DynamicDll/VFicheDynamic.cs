/*
 * Binds three exports of the native VFiche library to delegates at run time and exposes them
 * through IDynamic. Each call runs directly, or inside invoker.InvokeMethod when an invoker was
 * given. Load decides where the object lives: a 64-bit process gets it from the remoting control,
 * and a 32-bit process creates it locally.
 */
using System;
using static ValvoNia.Base.DllImport.VFiche;
using ValvoNia.Base.Controls;

namespace ValvoNia.Base.DynamicDll
{
    public sealed class VFicheDynamic : DynamicDllBase, IDynamic
    {
        private Export export;
        private Impression impression;
        private Config_Export config_export;

        private IInvoker invoker;
        
        private VFicheDynamic(IInvoker invoker) : base(ValvoNia.Base.DllImport.VFiche.FileName, false)
        {
            this.invoker = invoker;
            // Delegates are resolved once here, and the delegate types come from the statically
            // imported VFiche class. The export bound to config_export is named ConfigExport.
            export = Dll.GetDelegateForFunction<Export>("Export");
            impression = Dll.GetDelegateForFunction<Impression>("Impression");
            config_export = Dll.GetDelegateForFunction<Config_Export>("ConfigExport");
        }

        public int ConfigExport(string iniFileName, string iniSectionName)
        {
            if (invoker == null)
                return config_export(iniFileName, iniSectionName);
            else
            {
                int result = 0;
                // The lambda sets result through the closure, so the method returns 0 unless
                // InvokeMethod has run the lambda before returning.
                invoker.InvokeMethod(() => result = config_export(iniFileName, iniSectionName));
                return result;
            }
        }
        public int Export(string iniFileName, string iniSectionName, string file, string fileName)
        {
            if (invoker == null)
                return export(iniFileName, iniSectionName, file, fileName);
            else
            {
                int result = 0;
                invoker.InvokeMethod(() => result = export(iniFileName, iniSectionName, file, fileName));
                return result;
            }
        }
        public void Impression(string iniFileName, string iniSectionName, string workstationName, string outFile, string reportFileName)
        {
            if (invoker == null)
                impression(iniFileName, iniSectionName, workstationName, outFile, reportFileName);
            else
            {
                invoker.InvokeMethod(() => impression(iniFileName, iniSectionName, workstationName, outFile, reportFileName));
            }
        }

        public static IDynamic Load()
        {
            if (Environment.Is64BitProcess)
                return Remoting.RemotingManager.RemotingControl.GetDynamicVFicheDll();
            else
                return new VFicheDynamic(null);
        }
        public static IDynamic Load(IInvoker invoker)
        {
            if (invoker == null)
                throw new ArgumentNullException("invoker");

            // An invoker can only be used in a 32-bit process, because the 64-bit path has no
            // variant that accepts one.
            if (Environment.Is64BitProcess)
                throw new InvalidOperationException();
            else
                return new VFicheDynamic(invoker);
        }
    }
}
