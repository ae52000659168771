/*
 * Wraps one ftadcapi39 FtWorker COM object and forwards all IFtWorker calls to it unchanged.
 * Callers stage values with the SetParam methods, and the argument-less ProdTrack methods run on
 * the same object afterwards. The Get methods return the COM object's strings untouched.
 * CreateAssociation links the worker to the COM object exposed by an IFtConfig mapper and rejects
 * only a null mapper.
 */
using fawc = ftadcapi39;
using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.V39
{
    public class FtWorkerMapper : IFtWorker 
    {
        #region Members

        /// <summary>
        /// The one COM worker behind every call, created in the constructor and never replaced, so
        /// staged parameters stay on it between calls.
        /// </summary>
        fawc.FtWorker mp;

        #endregion Members

        #region Constructor (1)

        public FtWorkerMapper()
        {
            // Fails with COMException if the CLSID has no registration, or with
            // InvalidCastException if the object is not an FtWorker; no half-built mapper can
            // result.
            mp = (fawc.FtWorker)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(m.jw(35895))));
        }

        #endregion Constructor (1)

        #region Methods (44)

        public void ClearAssociation()
        {
            // Forwarded as is; this class tracks no association state to reset alongside.
            mp.ClearAssociation();
        }

        public void CreateAssociation(IFtConfig ftConfig)
        {
            if (ftConfig == null)
            {
                // Guards the mapper reference only. The FtConfig object it exposes is passed on
                // without being checked.
                throw new ArgumentNullException(m.jw(38295));
            }
            // Whatever object the config mapper exposes reaches COM as is; with the Fake mapper
            // that is an empty object.
            mp.CreateAssociation(ftConfig.FtConfig);
        }

        public string GetAllEmployees()
        {
            // The string result is returned untouched, with no parsing, trimming or null handling.
            return mp.GetAllEmployees();
        }

        public string GetAllPartsForProject(int projectId)
        {
            // The project id is forwarded unchecked, so zero or negative ids reach COM.
            return mp.GetAllPartsForProject(projectId);
        }

        public string GetAllProjects()
        {
            return mp.GetAllProjects();
        }

        public string GetAllWorkAreas()
        {
            return mp.GetAllWorkAreas();
        }

        public string GetAssembliesForProject(int projectId)
        {
            return mp.GetAssembliesForProject(projectId);
        }

        public string GetAssemblyForID(int assemblyId)
        {
            return mp.GetAssemblyForID(assemblyId);
        }

        public string GetAssemblyInstanceForID(int assemblyInstanceId)
        {
            return mp.GetAssemblyInstanceForID(assemblyInstanceId);
        }

        public string GetAssemblyInstancesForAssembly(int id)
        {
            return mp.GetAssemblyInstancesForAssembly(id);
        }

        public string GetDrawingForID(int drawingId)
        {
            return mp.GetDrawingForID(drawingId);
        }

        public string GetEmployeeForID(int employeeId)
        {
            return mp.GetEmployeeForID(employeeId);
        }

        public int ProdTrackCompleteAssemblySequenceLot()
        {
            // No arguments are passed, so the outcome depends on the values already staged on mp
            // through the SetParam methods. The int return is handed back unchanged.
            return mp.ProdTrackCompleteAssemblySequenceLot();
        }

        public int ProdTrackCompleteAssembly()
        {
            return mp.ProdTrackCompleteAssembly();
        }

        public int ProdTrackUnCompleteAssembly()
        {
            return mp.ProdTrackUnCompleteAssembly();
        }

        public int ProdTrackUnCompleteAssemblySequenceLot()
        {
            return mp.ProdTrackUnCompleteAssemblySequenceLot();
        }

        public string GetPartInstancesForPart(int id)
        {
            return mp.GetPartInstancesForPart(id);
        }

        public string GetPartsForAssembly(int assemblyId)
        {
            return mp.GetPartsForAssembly(assemblyId);
        }

        public string GetSequencesForAssembly(int assemblyId)
        {
            return mp.GetSequencesForAssembly(assemblyId);
        }

        public string LookupErrorDescription(int returnCode)
        {
            // Resolves the code purely through the COM object; no text is produced here.
            return mp.LookupErrorDescription(returnCode);
        }

        public int ProdTrackCompleteAssemblyInstance()
        {
            return mp.ProdTrackCompleteAssemblyInstance();
        }

        public int ProdTrackCompletePartInstance()
        {
            return mp.ProdTrackCompletePartInstance();
        }

        public int ProdTrackUnCompleteAssemblyInstance()
        {
            return mp.ProdTrackUnCompleteAssemblyInstance();
        }

        public int ProdTrackUnCompletePartInstance()
        {
            return mp.ProdTrackUnCompletePartInstance();
        }

        public void SetParamActionDate(DateTime now)
        {
            // Any DateTime is forwarded despite the parameter name; the current time is not read
            // here.
            mp.SetParamActionDate(now);
        }

        public void SetParamAssemblyInstanceID(int id)
        {
            mp.SetParamAssemblyInstanceID(id);
        }

        public void SetParamAssemblyID(int value)
        {
            mp.SetParamAssemblyID(value);
        }

        public void SetParamSequenceName(string sequenceName)
        {
            mp.SetParamSequenceName(sequenceName);
        }

        public void SetParamLotName(string lotName)
        {
            mp.SetParamLotName(lotName);
        }

        public void SetParamAssemblyMark(string assemblyMark)
        {
            mp.SetParamAssemblyMark(assemblyMark);
        }

        public void SetParamProjectID(int value)
        {
            mp.SetParamProjectID(value);
        }

        public void SetParamDeviceName(string v)
        {
            // Null and empty device names are passed through without checks.
            mp.SetParamDeviceName(v);
        }

        public void SetParamEmployeeID(int employeeId)
        {
            mp.SetParamEmployeeID(employeeId);
        }

        public void SetParamPartInstanceID(int id)
        {
            mp.SetParamPartInstanceID(id);
        }

        public void SetParamQuantityComplete(int v)
        {
            mp.SetParamQuantityComplete(v);
        }

        public void SetParamResetAll()
        {
            // Only the COM object holds staged values, so this forward is the whole reset.
            mp.SetParamResetAll();
        }

        public void SetParamValidate(bool v)
        {
            mp.SetParamValidate(v);
        }

        public void SetParamWorkAreaID(int workAreaId)
        {
            mp.SetParamWorkAreaID(workAreaId);
        }

        public void SetParamLotID(int value)
        {
            mp.SetParamLotID(value);
        }

        public void SetParamSequenceID(int value)
        {
            mp.SetParamSequenceID(value);
        }

        public string GetMainPartForAssembly(int assemblyId)
        {
            // Like the other lookups, the COM string is returned without inspection.
            return mp.GetMainPartForAssembly(assemblyId);
        }

        public string GetLotsForProject(int projectId)
        {
            return mp.GetLotsForProject(projectId);
        }

        public string GetLotsForSequence(int nSequenceID)
        {
            return mp.GetLotsForSequence(nSequenceID);
        }

        public string GetSequencesForProject(int projectId)
        {
            // The project id reaches COM unvalidated, and the result string is returned as is.
            return mp.GetSequencesForProject(projectId);
        }

        #endregion Methods (44)
    }
}
