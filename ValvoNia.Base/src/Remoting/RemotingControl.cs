/*
 * Exposes a remoting endpoint that another process calls. Each public call raises one of the
 * static events, so the handlers in the hosting process do the work. Setter calls pass their
 * arguments on to the handlers, either wrapped in event args or as they are. Getter calls build a
 * DynamicDllEventArgs, raise its event and return whatever Dll holds once the handlers have run.
 * With no subscriber, every call is a no-op and the getters return the args untouched.
 */
using ValvoNia.Base.DllImport;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Remoting {
    /// <summary>
    /// Deriving from MarshalByRefObject means a remote caller gets a proxy. Its calls run here, in
    /// the process that created this object.
    /// </summary>
    public class RemotingControl : MarshalByRefObject, IRemotingControl {

        public const string Name = "RemotingControl";

        /// <summary>
        /// These events are static, so every instance raises to the same handlers. A subscriber
        /// stays referenced until it unsubscribes.
        /// </summary>
        public static event EventHandler CloseAppAsking;
        public static event HeartBeatEventHandler HeartBitSetted;
        public static event VisibleEventHandler SetVisibleMainForm;
        public static event OnDicoTradSetEventHandler DicoTradSetted;
        public static event OnLogSessionSettedEventHandler LogSessionSetted;
        public static event OnUniteSettedEventHandler UniteSetted;
        public static event OnDrawingParamSettedEventHandler DrawingParamSetted;
        public static event OnPlateNestingParamSettedEventHandler PlateNestingParamSetted;
        public static event DynamicDllEventHandler<VFiche.IDynamic> DynamicVFicheDllAsked;
        public static event DynamicDllEventHandler<ImportExportDll.IDynamic> DynamicImportExportDllAsked;
        public static event DynamicDllEventHandler<CncDll.IDynamic> DynamicCncDllAsked;
        public static event DynamicDllEventHandler<Btrieve.IRemonte> BtrieveRemonteAsked;

        public void CloseApp() {
            OnCloseAppAsking();
        }
        /// <summary>
        /// A null lease makes the remoted object live indefinitely, so the caller's proxy does not
        /// expire between calls.
        /// </summary>
        public override Object InitializeLifetimeService() {
            return null;
        }

        public void SetHeartBeat() {
            OnHeartBitSetted();
        }

        /// <summary>
        /// The call runs on this side, so the id returned is that of the process hosting this
        /// object, not the caller's.
        /// </summary>
        public int GetProcessId() {
            return System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        public ValvoNia.Base.DllImport.VFiche.IDynamic GetDynamicVFicheDll() {
            // Unlike the other DLL getters, this one takes no file name and passes null to the
            // args constructor.
            DynamicDllEventArgs<VFiche.IDynamic> e = new DynamicDllEventArgs<VFiche.IDynamic>(null);
            OnDynamicVFicheDllAsked(e);
            // The handler returns its result by assigning it to e.Dll. If several handlers assign
            // it, the last one to run wins.
            return e.Dll;
        }

        public ImportExportDll.IDynamic GetDynamicImportExportDll(string fileName) {
            // The caller's fileName travels to the handler through the args. The handler decides
            // what to load for it.
            DynamicDllEventArgs<ImportExportDll.IDynamic> e = new DynamicDllEventArgs<ImportExportDll.IDynamic>(fileName);
            OnDynamicImportExportDllAsked(e);
            return e.Dll;
        }

        public CncDll.IDynamic GetDynamicCncDll(string fileName) {
            DynamicDllEventArgs<CncDll.IDynamic> e = new DynamicDllEventArgs<CncDll.IDynamic>(fileName);
            OnDynamicCncDllAsked(e);
            return e.Dll;
        }

        public void SetFormVisible(bool visible) {
            OnSetVisibleMainForm(visible);
        }

        public void SetDicoTrad(Langue langue, Dictionary<string, string> dicoTrad) {
            OnDicoTradSetted(langue, dicoTrad);
        }

        public void SetLogSession(bool logArgs, ValvoNia.Base.Enums.LogTarget logTargets, string logFilePath, LocalSettings localSettings) {
            OnLogSessionSetted(logArgs, logTargets, logFilePath, localSettings);
        }

        public void SetUnite(Unite unite) {
            OnUniteSetted(unite);
        }

        public void SetDrawingParams(RemotingDrawingParams drawingParams) {
            OnDrawingParamSetted(drawingParams);
        }

        public void SetPlateNestingParams(RemotingPlateNestingParams plateNestingParams) {
            OnPlateNestingParamSetted(plateNestingParams);
        }

        public ValvoNia.Base.DllImport.Btrieve.IRemonte GetBtrieveRemonte() {
            // Built the same way as the VFiche request, with null where the file-based getters
            // pass a name.
            DynamicDllEventArgs<Btrieve.IRemonte> e = new DynamicDllEventArgs<Btrieve.IRemonte>(null);
            OnBtrieveRemonteAsked(e);
            return e.Dll;
        }

        // CloseAppAsking handles
        private void OnCloseAppAsking() {
            // This null check covers the case of no subscribers, because invoking a null delegate
            // throws NullReferenceException.
            if (CloseAppAsking != null) {
                CloseAppAsking(this, new EventArgs());
            }
        }

        // HeartBitSetted handles
        private void OnHeartBitSetted() {
            if (HeartBitSetted != null) {
                // A fresh HeartBeatEventArgs with no payload is sent, so the handler only learns
                // that a beat arrived.
                HeartBitSetted(this, new HeartBeatEventArgs());
            }
        }

        // SetVisibleMainForm handles
        private void OnSetVisibleMainForm(bool visible) {
            if (SetVisibleMainForm != null) {
                SetVisibleMainForm(this, new VisibleEventArgs(visible));
            }
        }

        // DynamicVFicheDllAsked handles
        private void OnDynamicVFicheDllAsked(DynamicDllEventArgs<VFiche.IDynamic> e) {
            if (DynamicVFicheDllAsked != null) {
                // The getter's own args instance is handed to the handlers. Whatever they store in
                // Dll is read back by the caller once this returns.
                DynamicVFicheDllAsked(this, e);
            }
        }

        // DynamicImportExportDllAsked handles
        private void OnDynamicImportExportDllAsked(DynamicDllEventArgs<ImportExportDll.IDynamic> e) {
            if (DynamicImportExportDllAsked != null) {
                DynamicImportExportDllAsked(this, e);
            }
        }

        // DynamicCncDllAsked handles
        private void OnDynamicCncDllAsked(DynamicDllEventArgs<CncDll.IDynamic> e) {
            if (DynamicCncDllAsked != null) {
                DynamicCncDllAsked(this, e);
            }
        }

        // DicoTradSetted handles
        private void OnDicoTradSetted(Langue langue, Dictionary<string, string> dicoTrad) {
            if (DicoTradSetted != null) {
                // The language and dictionary are wrapped together, so a handler receives both in
                // one event.
                DicoTradSetted(this, new DicoTradSetEventArgs(langue, dicoTrad));
            }
        }

        // LogSessionSetted handles
        private void OnLogSessionSetted(bool logArgs, ValvoNia.Base.Enums.LogTarget logTargets, string logFilePath, LocalSettings localSettings) {
            if (LogSessionSetted != null) {
                LogSessionSetted(this, new LogSessionSettedEventArgs(logArgs, logTargets, logFilePath, localSettings));
            }
        }

        // UniteSetted handles
        private void OnUniteSetted(Unite unite) {
            if (UniteSetted != null) {
                // The handler gets the Unite value itself as its second argument, not an EventArgs
                // wrapper.
                UniteSetted(this, unite);
            }
        }

        // DrawingParamSetted handles
        private void OnDrawingParamSetted(RemotingDrawingParams eventArgs) {
            if (DrawingParamSetted != null) {
                // The RemotingDrawingParams object is passed on as the event argument, unwrapped.
                // The plate nesting event below works the same way.
                DrawingParamSetted(this, eventArgs);
            }
        }

        // PlateNestingParamSetted handles
        private void OnPlateNestingParamSetted(RemotingPlateNestingParams eventArgs) {
            if (PlateNestingParamSetted != null) {
                PlateNestingParamSetted(this, eventArgs);
            }
        }

        // BtrieveRemonteAsked handles
        private void OnBtrieveRemonteAsked(DynamicDllEventArgs<Btrieve.IRemonte> e) {
            if (BtrieveRemonteAsked != null) {
                BtrieveRemonteAsked(this, e);
            }
        }
    }
}
