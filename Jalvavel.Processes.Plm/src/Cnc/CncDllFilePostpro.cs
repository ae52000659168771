/*
 * Base for postprocessor DLL wrappers whose link object is an ILinkPostPro. The constructor passes
 * CncDllType.Postpro to CncDllFile, so OpenConfig handles every subclass as a postprocessor.
 * Subclasses supply Type and the generation work: building CNC files and the handling table, and
 * reading a configuration string.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Cnc;

namespace Jalvavel.Processes.Plm.Cnc
{
    public abstract class CncDllFilePostpro : CncDllFile<ILinkPostPro>
    {
        public CncDllFilePostpro(string fileName, string description, string version, ILinkPostPro linkObject) : base(CncDllType.Postpro, fileName, description, version, linkObject)
        {
        }

        public abstract bool SaveAfterRun { get; }

        public abstract bool BuildCncFile(string camName, string fncName);

        public abstract bool BuildCncFile(SelectProcessing process, StockInfo stockInfo, string cncFilePath, int index, int total, int qte, int empId, bool handling, object context, CodePage codePage);

        public abstract bool BuildHandlingTable(SelectProcessingList processList, int empId, object context);

        public abstract void ReadConfig(string configString);

    }
}
