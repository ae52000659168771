/*
 * Loads a native DLL at run time and calls into it by name. The static Load checks that the file
 * exists, either under the given name or under its file name in the interface or machine folder.
 * The private constructor then sets the DLL search directory and calls LoadLibrary, recording a
 * failure in Error and Loaded instead of throwing. Exported functions are looked up by name and
 * wrapped in delegates of a type the caller chooses. Dispose frees the library, and any lookup
 * made after that, or after a failed load, throws Win32InvalidOperationException.
 */
namespace ValvoNia.Base.Tools
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Remoting.Interfaces;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    public class DynamicWin32Dll : IDynamicWin32Dll, IDisposable
    {
        public string FileName
        {
            get { return fileName; }
        }
        public string Error
        {
            get { return error; }
        }
        public bool Loaded
        {
            get { return loaded; }
        }

        /// <summary>
        /// Zero means the library was never loaded or has been freed; GetProcAddress refuses to run
        /// in that state.
        /// </summary>
        private IntPtr dllHandle = IntPtr.Zero;
        string fileName;
        string error;
        bool loaded;

        private DynamicWin32Dll(string fileName, DynamicWin32DllLocation location)
        {
            Log.WriteLog(LogEventType.Debug, "DynamicWin32Dll");
            this.fileName = fileName;
            // This changes the current directory for the whole process, so a relative fileName
            // resolves against the executable folder.
            Environment.CurrentDirectory = Variables.ExecutableFolder;

            // The DLL directory is process-wide and replaces any earlier setting; locations other
            // than these two leave the previous setting in place.
            if (location == DynamicWin32DllLocation.Interface)
                WinApi.SetDllDirectory("interface");
            else if (location == DynamicWin32DllLocation.Machine)
                WinApi.SetDllDirectory("machine");

            // The directory read back here is used only for the debug log line.
            StringBuilder sb = new StringBuilder(255);
            int length = (int)WinApi.GetDllDirectory(255, sb);
            string path = sb.ToString(0, length);
            string fullPath = Path.Combine(Environment.CurrentDirectory, path);
            Log.WriteLog(LogEventType.Debug, "DllPath: " + fullPath);

            // LoadLibrary receives fileName as passed, not the folder path checked in Load; it is
            // found through the normal search, which includes the DLL directory set above.
            this.dllHandle = WinApi.LoadLibrary(fileName);
            if (this.dllHandle == IntPtr.Zero)
            {
                // The Win32 error code is stored as decimal text; the object is still returned to
                // Load's caller, with Loaded false.
                this.error = Marshal.GetLastWin32Error().ToString();
                Log.WriteLog(LogEventType.Error, "Could not load\r\n" + this.error);
                return;
            }
            Log.WriteLog(LogEventType.Debug, "Loaded: " + this.dllHandle.ToString());

            this.loaded = true;
        }

        /// <summary>
        /// Throws instead of returning false when no library is loaded or the name is null or
        /// empty.
        /// </summary>
        public bool HaveFunction(string procName)
        {
            Log.WriteLog(LogEventType.Debug, "HaveFunction() : " + procName);
            return GetProcAddress(procName) != IntPtr.Zero;
        }
        public T GetDelegateForFunction<T>(string procName) where T : Delegate
        {
            // Returns null when the function is missing, because the non-generic overload returns
            // null in that case.
            return (T)(object)GetDelegateForFunction(procName, typeof(T));
        }
        public Delegate GetDelegateForFunction(string procName, Type delegateType)
        {
            IntPtr functionPtr;
            Log.WriteLog(LogEventType.Debug, "GetDelegateForFunction() : " + procName);
            // An address is treated as found only when it is non-zero.
            if ((functionPtr = this.GetProcAddress(procName)) != IntPtr.Zero)
            {
                Log.WriteLog(LogEventType.Debug, "Before Marshall.GetDelegateForFunctionPointer");
                // The signature of delegateType is not checked against the native function; a
                // mismatch shows up only when the delegate is called.
                return Marshal.GetDelegateForFunctionPointer(functionPtr, delegateType);
            }
            Log.WriteLog(LogEventType.Error, "No proc address found!");
            return null;
        }
        /// <summary>
        /// A second call finds a zero handle and only clears Loaded again. The class has no
        /// finalizer, so the library stays loaded until Dispose is called.
        /// </summary>
        public void Dispose()
        {
            Log.WriteLog(LogEventType.Debug, "Dispose()");
            if (dllHandle != IntPtr.Zero)
            {
                Log.WriteLog(LogEventType.Debug, "Before freeing library");

                WinApi.FreeLibrary(dllHandle);
                dllHandle = IntPtr.Zero;
            }
            this.loaded = false;
        }
        private IntPtr GetProcAddress(string procName)
        {
            Log.WriteLog(LogEventType.Debug, "GetProcAddress : " + procName);
            if (this.dllHandle == IntPtr.Zero || String.IsNullOrEmpty(procName))
            {
                Log.WriteLog(LogEventType.Error, "Win32InvalidOperationException");
                throw new Win32InvalidOperationException();
            }
            return WinApi.GetProcAddress(this.dllHandle, procName);
        }

        /// <summary>
        /// Example: Load("sub\\x.dll") with the Interface location checks sub\x.dll relative to the
        /// executable folder and x.dll in InterfaceFolder. For any other location, path stays null
        /// and only fileName is checked.
        /// </summary>
        public static IDynamicWin32Dll Load(string fileName, DynamicWin32DllLocation location = DynamicWin32DllLocation.Interface)
        {
            string path = null;
            Log.WriteLog(LogEventType.Debug, "Load: " + fileName);

            Environment.CurrentDirectory = Variables.ExecutableFolder;

            if (location == DynamicWin32DllLocation.Interface)
                path = Path.Combine(Variables.InterfaceFolder, Path.GetFileName(fileName));

            else if (location == DynamicWin32DllLocation.Machine)
                path = Path.Combine(Variables.MachineFolder, Path.GetFileName(fileName));

            Log.WriteLog(LogEventType.Debug, "Load Full Path : " + path);

            if (File.Exists(fileName) || File.Exists(path))
            {
                if (File.Exists(fileName))
                    Log.WriteLog(LogEventType.Debug, "Full Path File FOUND in top level!");

                if (File.Exists(path))
                    Log.WriteLog(LogEventType.Debug, "Full Path File FOUND in INTERFACE!");

                return new DynamicWin32Dll(fileName, location);
            }

            Log.WriteLog(LogEventType.Error, "FILE NOT FOUND IN TOP LEVEL OR INTERFACE!");
            // Thrown only when neither candidate file exists; a file that exists but fails to load
            // produces an object with Loaded false instead.
            throw new DllNotFoundException("Unable to find DLL file: " + fileName);
        }
    }
}
