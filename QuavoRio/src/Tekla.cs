/*
 * Finds and creates a Tekla API manager for a given Tekla version. It looks first in the running
 * assembly, then in a version-specific DLL next to the executable, either inside a separate
 * AppDomain or by loading it directly. Candidate names are built from the TeklaVersion enum name,
 * and an instance is accepted only if the version it reports has the same enum name. UnloadApi
 * later tears down that AppDomain, and the other helpers bring windows to the front through
 * user32, detect a second copy of this process, open URLs and turn two enum types into display
 * labels.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;
using ValvoNia.Base;
using QuavoRio.Api;
using ValvoNia.Base.Enums;
using QuavoRio.ExportCAM3D;

namespace QuavoRio
{
  internal static class TeklaHelper
  {
    //*************************************
    [DllImport("user32.dll")]
    internal static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);
    [DllImport("user32.dll")]
    internal static extern bool SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// Return Filename of Tekla manager
    /// </summary>
    /// <param name="version">TeklaVersion</param>
    /// <returns>Return "" if no error</returns>
    internal static string GetTeklaApiManagerFilename(TeklaVersion version)
    {
      if (version == TeklaVersion.TeklaUnknown)
        return string.Empty;
      string name = Enum.GetName(typeof(TeklaVersion), version);
      string Result = string.Empty;
      // Fewer than eight characters cannot hold the five leading characters plus a three-character
      // suffix, so an empty string is returned.
      if (name.Length < 8)
        return Result;
      // The suffix is everything after the fifth character, so a name such as "TeklaABCD" gives
      // "Manager_QUICK_FICHIER_ABCD.dll".
      return "Manager_QUICK_FICHIER_" + name.Substring(5,name.Length-5) +".dll";
    }

    /// <summary>
    /// Return manager name
    /// </summary>
    /// <param name="version">TeklaVersion</param>
    /// <returns>Return "" if no error</returns>
    internal static string GetTeklaApiManagerName(TeklaVersion version)
    {
      if (version == TeklaVersion.TeklaUnknown)
        return string.Empty;
      string name = Enum.GetName(typeof(TeklaVersion), version);
      string result = string.Empty;
      if (name.Length < 8)
        return result;
      // Only three characters after the fifth are used here, so "TeklaABCD" gives
      // "Manager_QUICK_FICHIER_ABC" while the file name keeps "ABCD"; the two agree only for
      // eight-character names.
      return "Manager_QUICK_FICHIER_" + name.Substring(5,3);
    }
    /// <summary>
    /// Return manager name
    /// </summary>
    /// <param name="version">TeklaVersion</param>
    /// <returns>Return "" if no error</returns>
    internal static string GetTeklaApiManagerClassName(TeklaVersion version)
    {
      if (version == TeklaVersion.TeklaUnknown)
        return string.Empty;
      string name = Enum.GetName(typeof(TeklaVersion), version);
      string result = string.Empty;
      if (name.Length < 8)
        return result;
      // With "TeklaABC" this gives "ApiManagerABC", so the full type name built in GetApiManager
      // is "Manager_QUICK_FICHIER_ABC.Api.ApiManagerABC".
      return "ApiManager" + name.Substring(5,3);
    }

    /// <summary>
    /// Tries the executing assembly first and then the version DLL in Variables.ExecutableFolder;
    /// with staticLink, types are scanned and instantiated in the current domain, otherwise the
    /// named type is created in apiDomain and unwrapped. Any exception other than the caught
    /// TypeLoadException is logged and gives null.
    /// </summary>
    internal static IApi GetApiManager(AppDomain apiDomain, TeklaVersion version, bool staticLink)
    {
      IApi res = null;

      try
      {
        Assembly assembly=Assembly.GetExecutingAssembly();
        ObjectHandle handle;
        if (staticLink)
        {
          IApi api = GetApiType(assembly,version);
          if (api != null)
          {
            return api;
          }
        }
        else
        {
          try
          {
            // If the type is not in the executing assembly, the TypeLoadException is caught so the
            // search moves on to the DLL file.
            handle = apiDomain.CreateInstanceFrom(assembly.Location,  GetTeklaApiManagerName(version) + ".Api." + GetTeklaApiManagerClassName(version));
          }
          catch (TypeLoadException)
          {
            handle = null;
          }
          if (handle != null)
          {
            IApi obj = (IApi)handle.Unwrap();
            // A manager whose version name differs is dropped and the DLL is tried instead.
            if (CheckApiVersion(obj, version))
            {
              return obj;
            }
          }
        }

        // An empty filename means TeklaUnknown or a too-short enum name, so there is nothing to load.
        string fileName = GetTeklaApiManagerFilename(version);
        if (string.IsNullOrEmpty(fileName))
        {
          return null;
        }

        fileName = Path.Combine(Variables.ExecutableFolder, fileName);
        if (File.Exists(fileName) == false)
          return null;

        if (staticLink)
        {
          // In static mode the DLL is loaded into the current domain and the first IApi type in it
          // with a matching version is returned, or null.
          Assembly api = Assembly.LoadFrom(fileName);
          if (api != null)
          {
            return GetApiType(api, version);
          }

          return null;
        }
        
        // Same type name as above, now taken from the DLL file; a version mismatch here returns
        // null with no further fallback.
        handle = apiDomain.CreateInstanceFrom(fileName, GetTeklaApiManagerName(version) + ".Api." + GetTeklaApiManagerClassName(version));
        if (handle == null)
          return null;
        res = (IApi)handle.Unwrap();
        if (CheckApiVersion(res, version) == false)
          return null;
        return res;
      }
      catch (Exception except)
      {
        Log.WriteLog(except,"Api.GetApiManager","",false);
      }

      return null;
    }

    /// <summary>
    /// TekaApi must have the same version than dll loaded
    /// </summary>
    /// <param name="manager"></param>
    /// <param name="version"></param>
    /// <returns></returns>
    private static bool CheckApiVersion(IApi manager,TeklaVersion version)
    {
      if (manager==null)
        throw new ArgumentNullException("CheckApiVersion: manager is null");
      // The two TeklaVersion enums are distinct types, so they are compared by member name rather
      // than numeric value; matching names count as equal even if the numbering differs.
      Api.TeklaVersion version1 = manager.Version;
      string name1 = Enum.GetName(typeof(Api.TeklaVersion), version1);
      string name2 = Enum.GetName(typeof(TeklaVersion), version);
      return name1 == name2;
    }

    /// <summary>
    /// Return a manager for Tekla
    /// </summary>
    /// <param name="assembly"></param>
    /// <param name="version"></param>
    /// <returns></returns>
    private static IApi GetApiType(Assembly assembly, TeklaVersion version)
    {
      if (assembly==null)
        throw new ArgumentNullException("GetApiType: assembly is null");
      // Each concrete type implementing IApi is instantiated through its parameterless constructor
      // until one reports a matching version; the other instances are discarded, and an exception
      // from GetTypes or a constructor reaches the catch in GetApiManager.
      Type[] types = assembly.GetTypes();
      Type type;
      for (int index = 0; index < types.Length; ++index)
      {
        type = types[index];
        if (type.IsClass && !type.IsAbstract && !type.IsInterface && type.GetInterface(typeof (IApi).FullName) != (Type) null)
        {
          IApi obj = Activator.CreateInstance(type) as IApi;
          if (obj != null && CheckApiVersion(obj, version))
            return (TApi)obj;
        }
      }
      return null;
    }

    /// <summary>
    /// Unlock dll of "AppDomain"
    /// </summary>
    internal static void UnloadApi(ref AppDomain apiDomain)
    {
      try
      {
        if (apiDomain != null)
        {
          // Unloading the domain releases the assemblies loaded into it, including a DLL created
          // there by GetApiManager.
          AppDomain.Unload(apiDomain);
        }
        // The caller's reference is cleared so the unloaded domain is not reused; if Unload
        // throws, the empty catch skips this line and the reference stays set.
        apiDomain = null;
      }
      catch { }
    }

    internal static void ShowApiManager()
    {
      // Only the first process named "AXE" is shown; if there is none, nothing happens.
      Process[] p = Process.GetProcessesByName("AXE");
      if (p.Length>0)
      {
        SetForegroundWindow(p[0].MainWindowHandle);
        ShowWindow(p[0].MainWindowHandle, WindowShowStyle.ShowMaximized);
      }
    }

    /// <summary>
    /// Check if application running yet
    /// </summary>
    /// <returns></returns>
    internal static bool CheckRunningApplications()
    {
      // Another copy of this executable is found by process name; only the first two entries are
      // compared, and the one with the earlier start time is restored and brought to the front.
      Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
      int index = 0;
      if (processes.Length > 1)
      {
        if (processes[1].StartTime < processes[0].StartTime)
        {
          index = 1;
        }
        SetForegroundWindow(processes[index].MainWindowHandle);
        ShowWindow(processes[index].MainWindowHandle, WindowShowStyle.Restore);
        return true;
      }
      else
      {
        return false;
      }
    }

    internal static void OpenWebSite(string url)
    {
      if (string.IsNullOrEmpty(url)==false)
      {
        // Under the .NET Framework default of UseShellExecute true, the URL is opened by its
        // registered shell handler; null or empty URLs are ignored.
        Process proc = new Process();
        proc.StartInfo.FileName = url;
        proc.Start();
      }
    }

    internal static bool IsProcessRunning(string processName)
    {
      Process[] p = Process.GetProcessesByName(processName);
      if (p.Length>0)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
  }

  internal static class TradHelper
  {
    /// <summary>
    /// Traduction for enumeration
    /// </summary>
    /// <param name="enumValue"></param>
    /// <returns></returns>
    internal static string TradEnum(object enumValue)
    {
      // enumValue must not be null, because GetType is called on it.
      Type type = enumValue.GetType();
      if (type.IsEnum)
      {
        // Types are matched by full-name string, so only these two enums get labels; any other
        // enum or non-enum value falls back to ToString.
        string value = type.FullName;
        if (value == "ValvoNia.Base.Enums.Langue")
        {
          return TradLangue((Langue)enumValue);
        }
        else if (value == "QuavoRio.ExportCAM3D.ExportType")
        {
          return TradExportType((ExportType)enumValue);
        }
      }
      return enumValue.ToString();
    }

    private static string TradLangue(Langue langue)
    {
      // Each language is shown by its native name; any unlisted value falls back to its enum
      // identifier.
      switch (langue)
      {
        case Langue.ALLEMAND:
          return "Deutsch";
        case Langue.ANGLAIS:
          return "English";
        case Langue.ESPAGNOL:
          return "Espanol";
        case Langue.FRANCAIS:
          return "Français";
        case Langue.ITALIEN:
          return "Italiano";
        case Langue.HOLLANDAIS:
          return "Nederlands";
        case Langue.PORTUGAIS:
          return "Português";
        case Langue.RUSSE:
          return "Русский";
        case Langue.POLONAIS:
          return "Polski";
        case Langue.CHINOIS:
          return "简体中文";
      }
      return langue.ToString();
    }

    private static string TradExportType(ExportType exportType)
    {
      // Only these two export types have labels; any other value shows its enum identifier.
      if (exportType == ExportType.ModelExport)
        return "KISS (3D CAM)";
      else if (exportType == ExportType.BaseDataExport)
        return "ISO View";
      return exportType.ToString();
    }
  }
}
