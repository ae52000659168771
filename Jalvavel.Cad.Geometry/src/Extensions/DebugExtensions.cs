/*
 * Debugging helpers that hand curves and surfaces to an external viewer process named blink. Each
 * ShowDebug extension checks IsValid first and throws on invalid geometry whether or not a
 * debugger is attached; only while a debugger is attached does it call a ShowToBlink overload.
 * ShowToBlink makes sure the viewer runs through StartBlinkProcess, converts the geometry to an
 * Eyeshot entity and passes it to BlinkCommands.Blink. StartBlinkProcess reuses a running instance
 * or finds blink.exe by a recursive search under the Program Files folders, starts it and waits
 * for its window. All waiting uses Thread.Sleep on the calling thread.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using ICurve = devDept.Eyeshot.Entities.ICurve;
using Path = Jalvavel.Cad.Geometry.Curves.Path;
using devDept.Geometry;
using Jalvavel.Cad.Geometry.Converters;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;

namespace Jalvavel.Cad.Geometry.Extensions;

public static class DebugExtensions
{
    /// <summary>
    /// Windows API import used here only to maximize the viewer window; its boolean result is
    /// ignored at both call sites.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(nint hWnd, int nCmdShow);

        // Methode, um den Blink-Prozess zu starten
        public static bool StartBlinkProcess()
        {
            // Prüfen, ob der Prozess "blink" bereits läuft
            var blinkProcesses = Process.GetProcessesByName("blink");
            // GetProcessesByName returns a snapshot array; only its first entry is reused, so each
            // further entry is disposed here because nothing else touches it.
            foreach (var otherProcess in blinkProcesses.Skip(1))
            {
                otherProcess.Dispose();
            }
            // The using declaration disposes the chosen process when the method returns, and is a
            // no-op when the array is empty and FirstOrDefault yields null.
            using var existingProcess = blinkProcesses.FirstOrDefault();
            // A running viewer skips the whole start path and returns true even when it has no
            // main window to maximize.
            if (existingProcess != null)
            {
                // Einen bereits laufenden Prozess in den Vordergrund bringen
                if (existingProcess.MainWindowHandle != IntPtr.Zero)
                {
                    ShowWindow(existingProcess.MainWindowHandle, 3); // 3 = SW_MAXIMIZE
                }
                // This pause runs on every call that finds a running viewer, so each ShowToBlink
                // call blocks its thread for at least two seconds.
                Thread.Sleep(2000);
                return true;
            }

            // Ein Programmverzeichnis finden
            string fullPath = FindExecutableInProgramFiles("blink.exe");
            // FindExecutableInProgramFiles throws its own InvalidProgramException when nothing is
            // found, so this branch is reached only for a returned path that is empty or no longer
            // exists.
            if (string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath))
            {
                throw new InvalidProgramException("Anzeigeprogramm nicht gefunden");
            }

            // Prozess starten
            using var blinkProcess = Process.Start(fullPath);
            // Process.Start returns null when no new process is started; false makes ShowToBlink
            // skip the display without an error.
            if (blinkProcess == null)
            {
                return false;
            }

            // Warten, bis das Fenster geöffnet ist
            const int debuggingWarningTimeout = 5000;
            // Polls in 10 ms steps for at most 5000 ms, which is up to 500 rounds; being a
            // do-while, it waits at least one step even if the window is already there.
            int SumTime = 0;
            do
            {
                Thread.Sleep(10);
                SumTime += 10;
                // Process caches MainWindowHandle, so without Refresh the loop would keep seeing
                // the first zero handle until the timeout.
                blinkProcess.Refresh();
            } while (blinkProcess.MainWindowHandle == IntPtr.Zero &&
                     !blinkProcess.HasExited &&
                     SumTime < debuggingWarningTimeout);

            // Wenn das Fenster geöffnet ist, bringe es in den Vordergrund
            if (blinkProcess.MainWindowHandle != IntPtr.Zero)
            {
                ShowWindow(blinkProcess.MainWindowHandle, 3); // 3 = SW_MAXIMIZE
            }

            // Kurz warten, um sicherzustellen, dass die GUI geladen ist
            Thread.Sleep(2000);
            
            // Reaching this line means Process.Start returned a process, so the result is true
            // even when no window appeared before the timeout.
            return blinkProcess != null;
            
        }
        
        // Methode zum Anzeigen eines Pfads in Blink
        public static void ShowToBlink(ITrimmedCurve trimmedCurve, string layerName = null)
        {
            // Sicherstellen, dass der Blink-Prozess gestartet ist
            bool blinkStarted = StartBlinkProcess();
            // False only when Process.Start returned no process; a missing executable surfaces as
            // an exception from StartBlinkProcess instead.
            if (blinkStarted)
            {
                ICurve eyeshotSpline = trimmedCurve.ToEyeshotICurve();
                // A null conversion result is skipped silently, so the call can end without
                // anything being shown.
                if (eyeshotSpline is not null)
                {
                    devDept.Geometry.BlinkCommands.Blink(eyeshotSpline, layerName: layerName);
                }
            }
        }
        /// <summary>
        /// Surface counterpart of the curve overload with the same start and null checks; it
        /// converts through ToEyeshotAnalyticSurf and passes the extra argument 100 to
        /// BlinkCommands.Blink.
        /// </summary>
        public static void ShowToBlink(ISurface surface, string layerName = null)
        {
            // Sicherstellen, dass der Blink-Prozess gestartet ist
            bool blinkStarted = StartBlinkProcess();
            if (blinkStarted)
            {
                AnalyticSurf eyeshotSurface = surface.ToEyeshotAnalyticSurf();
                if (eyeshotSurface is not null)
                {
                    devDept.Geometry.BlinkCommands.Blink(eyeshotSurface, 100, layerName: layerName);
                }
            }
        }
    
    #region Curve Execptions
    
    /// <summary>
    /// Validation comes before the debugger test, so an invalid arc throws even in runs without a
    /// debugger, while a valid one is shown only under an attached debugger.
    /// </summary>
    public static void ShowDebug(this Arc arc, string layerName = null)
    {
        if (!arc.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        // The debugger test keeps normal runs from starting the viewer, searching Program Files or
        // sleeping.
        if (Debugger.IsAttached)
        {
            ShowToBlink(arc, layerName);
        }
    }
    
    public static void ShowDebug(this Circle circle, string layerName = null)
    {
        if (!circle.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            // Circle and the other curve types reach the ITrimmedCurve overload of ShowToBlink, so
            // each must be usable as an ITrimmedCurve for this call to bind.
            ShowToBlink(circle, layerName);
        }
    }
    
    public static void ShowDebug(this Ellipse ellipse, string layerName = null)
    {
        if (!ellipse.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(ellipse, layerName);
        }
    }
    
    public static void ShowDebug(this EllipticalArc ellipticalArc, string layerName = null)
    {
        if (!ellipticalArc.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(ellipticalArc, layerName);
        }
    }
    
    /// <summary>
    /// Same validate-then-show pattern for paths; the Path alias at the top selects the geometry
    /// path type rather than System.IO.Path.
    /// </summary>
    public static void ShowDebug(this Path path, string layerName = null)
    {
        if (!path.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(path, layerName);
        }
    }
    
    public static void ShowDebug(this Segment segment, string layerName = null)
    {
        if (!segment.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(segment, layerName);
        }
    }
    
    public static void ShowDebug(this Spline spline, string layerName = null)
    {
        if (!spline.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(spline, layerName);
        }
    }
    
    #endregion
    #region Surface Execptions
    
    /// <summary>
    /// The surface overloads repeat the curve pattern but bind to the ISurface overload of
    /// ShowToBlink.
    /// </summary>
    public static void ShowDebug(this ConicalSurface conicalSurface, string layerName = null)
    {
        if (!conicalSurface.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(conicalSurface, layerName);
        }
    }
    
    public static void ShowDebug(this CylindricalSurface cylindricalSurface, string layerName = null)
    {
        if (!cylindricalSurface.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(cylindricalSurface, layerName);
        }
    }
    
    public static void ShowDebug(this NurbsSurface nurbsSurface, string layerName = null)
    {
        if (!nurbsSurface.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(nurbsSurface, layerName);
        }
    }
    
    public static void ShowDebug(this PlanarSurface plane, string layerName = null)
    {
        if (!plane.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(plane, layerName);
        }
    }
    
    public static void ShowDebug(this RevolvedSurface revolvedSurface, string layerName = null)
    {
        if (!revolvedSurface.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(revolvedSurface, layerName);
        }
    }
    
    /// <summary>
    /// Same pattern as the other surface overloads; each ShowDebug variant differs only in the
    /// receiver type.
    /// </summary>
    public static void ShowDebug(this DorledoralSurface dorledoralSurface, string layerName = null)
    {
        if (!dorledoralSurface.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(dorledoralSurface, layerName);
        }
    }
    
    public static void ShowDebug(this TabulatedSurface tabulatedSurface, string layerName = null)
    {
        if (!tabulatedSurface.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(tabulatedSurface, layerName);
        }
    }

    /// <summary>
    /// Last surface overload; like every ShowDebug method it returns nothing and gives no sign of
    /// whether the viewer actually showed the geometry.
    /// </summary>
    public static void ShowDebug(this ToroidalSurface toroidalSurface, string layerName = null)
    {
        if (!toroidalSurface.IsValid)
        {
            throw new InvalidCurveException(null);
        }
        
        if (Debugger.IsAttached)
        {
            ShowToBlink(toroidalSurface, layerName);
        }
    }
    
    #endregion

    #region private
    
    /// <summary>
    /// Helfermethode zum zweimaligen Suchen nach dem ausführbaren Pfad 
    /// </summary>
    private static string FindExecutableInProgramFiles(string exeName)
    {
        // In a 32-bit process on 64-bit Windows, SpecialFolder.ProgramFiles resolves to the x86
        // folder, so both searches can cover the same tree.
        string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        string programFilesX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

        // Suche im Programme-Ordner
        string result = FindFileIgnoringInaccessible(programFiles, exeName);
        // The whole tree is scanned and can take long; the first match wins, so with
        // several copies the pick depends on enumeration order.
        if (result != null) return result;

        // Suche im Programme-Ordner x86
        result = FindFileIgnoringInaccessible(programFilesX86, exeName);
        // A miss in both trees throws instead of returning null, so this method never gives null
        // to its caller.
        if (result != null) return result;

        // Kein Programmverzeichnis gefunden!
        throw new InvalidProgramException("Programmpfad nicht emittelbar");
    }

    /// <summary>
    /// Searches the folder and its subfolders depth first, skipping folders the user cannot read.
    /// </summary>
    private static string FindFileIgnoringInaccessible(string folder, string fileName)
    {
        try
        {
            // Files directly in the folder are checked before any subfolder; GetFiles treats
            // fileName as a search pattern, so wildcard characters in it would match other files
            // too.
            string result = Directory.GetFiles(folder, fileName).FirstOrDefault();
            if (result != null) return result;
            // Each recursive call has its own try, so an unreadable subfolder yields null for that
            // branch only and the scan moves on to its siblings.
            foreach (string subFolder in Directory.GetDirectories(folder))
            {
                result = FindFileIgnoringInaccessible(subFolder, fileName);
                if (result != null) return result;
            }
            return null;
        }
        catch (UnauthorizedAccessException)
        {
            return null;
        }
    }
    
    #endregion
}
