using System.Collections.Generic;
using ValvoNia.Base.DllImport;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Remoting
{
    /// <summary>
    /// What a supervising process can call on the RemotingControl object that a program publishes.
    /// </summary>
    public interface IRemotingControl
    {
        void CloseApp();

        void SetHeartBeat();

        int GetProcessId();

        VFiche.IDynamic GetDynamicVFicheDll();

        ImportExportDll.IDynamic GetDynamicImportExportDll(string fileName);

        CncDll.IDynamic GetDynamicCncDll(string fileName);

        void SetFormVisible(bool visible);

        void SetDicoTrad(Langue langue, Dictionary<string, string> dicoTrad);

        void SetLogSession(bool logArgs, LogTarget logTargets, string logFilePath, LocalSettings localSettings);

        void SetUnite(Unite unite);

        void SetDrawingParams(RemotingDrawingParams drawingParams);

        void SetPlateNestingParams(RemotingPlateNestingParams plateNestingParams);

        Btrieve.IRemonte GetBtrieveRemonte();
    }
}
