/*
 * Wraps one ftadcapi38 FtWorker COM object and forwards each IFtWorker call to it unchanged; the
 * only check it adds is a null check in CreateAssociation. The Get methods return the COM object's
 * strings as they come, and the SetParam methods store values on that same object. The ProdTrack
 * methods take no arguments, so whatever they act on must already be held by the COM object.
 * CreateAssociation is the one point where the raw COM object of an IFtConfig mapper reaches the
 * worker.
 */
using sr = System.Runtime.InteropServices;
using sc = System.Collections;
using comFabTrolConfig = ftadcapi38;
using System;

namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.V38
{
    public class FtWorkerMapper : IFtWorker 
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor. Every method goes through this one instance, so values
        /// given to SetParam calls are held by the same object that later ProdTrack and Get calls
        /// reach. Each mapper creates its own instance.
        /// </summary>
        private comFabTrolConfig.FtWorker ftWorker_;

        #endregion

        #region Constructors

        public FtWorkerMapper()
        {
            object o = null;
            // An unregistered CLSID makes CreateInstance throw COMException, and an object without
            // the FtWorker interface makes the cast throw InvalidCastException, so a constructed
            // mapper always holds a usable reference.
            o = Activator.CreateInstance(sr.Marshal.GetTypeFromCLSID(new Guid(m.jw(38193))));
            this.ftWorker_ = (comFabTrolConfig.FtWorker)o;
        }

        #endregion

        #region Method

        public void ClearAssociation()
        {
            // The mapper keeps no record of whether an association exists, so how a call without a
            // prior CreateAssociation behaves is up to the COM object.
            this.ftWorker_.ClearAssociation();
        }

        public void CreateAssociation(IFtConfig ftConfig)
        {
            // The check is on the mapper, not on its FtConfig value. It turns a missing config
            // into ArgumentNullException before any COM call. A mapper whose FtConfig is an empty
            // object, as the Fake one returns, still passes the check.
            if (ftConfig == null)
            {
                throw new ArgumentNullException(m.jw(38113));
            }
            this.ftWorker_.CreateAssociation(ftConfig.FtConfig);
        }

        public string GetAllEmployees()
        {
            // Like every Get method here, the string is returned without parsing or checks, so its
            // format, and any empty or null result, come from the COM object alone.
            return this.ftWorker_.GetAllEmployees();
        }

        public string GetAllPartsForProject(int projectId)
        {
            // Ids go to COM unchecked in all lookups, so zero, negative or unknown values are not
            // rejected here.
            return this.ftWorker_.GetAllPartsForProject(projectId);
        }

        public string GetAllProjects()
        {
            return this.ftWorker_.GetAllProjects();
        }

        public string GetAllWorkAreas()
        {
            return this.ftWorker_.GetAllWorkAreas();
        }

        public string GetAssembliesForProject(int projectId)
        {
            return this.ftWorker_.GetAssembliesForProject(projectId);
        }

        public string GetAssemblyForID(int assemblyId)
        {
            return this.ftWorker_.GetAssemblyForID(assemblyId);
        }

        public string GetAssemblyInstanceForID(int assemblyInstanceId)
        {
            return this.ftWorker_.GetAssemblyInstanceForID(assemblyInstanceId);
        }

        public string GetAssemblyInstancesForAssembly(int id)
        {
            return this.ftWorker_.GetAssemblyInstancesForAssembly(id);
        }

        public string GetDrawingForID(int drawingId)
        {
            return this.ftWorker_.GetDrawingForID(drawingId);
        }

        public string GetEmployeeForID(int employeeId)
        {
            return this.ftWorker_.GetEmployeeForID(employeeId);
        }

        public int ProdTrackCompleteAssemblySequenceLot()
        {
            // The ProdTrack calls take no arguments, so anything they act on must already be set
            // on the COM worker; the SetParam methods below are the only way this class puts
            // values there. The int result is passed back without interpretation.
            return this.ftWorker_.ProdTrackCompleteAssemblySequenceLot();
        }

        public int ProdTrackCompleteAssembly()
        {
            return this.ftWorker_.ProdTrackCompleteAssembly();
        }

        public int ProdTrackUnCompleteAssembly()
        {
            return this.ftWorker_.ProdTrackUnCompleteAssembly();
        }

        public int ProdTrackUnCompleteAssemblySequenceLot()
        {
            return this.ftWorker_.ProdTrackUnCompleteAssemblySequenceLot();
        }

        public string GetPartInstancesForPart(int id)
        {
            return this.ftWorker_.GetPartInstancesForPart(id);
        }

        public string GetPartsForAssembly(int assemblyId)
        {
            return this.ftWorker_.GetPartsForAssembly(assemblyId);
        }

        public string GetSequencesForAssembly(int assemblyId)
        {
            return this.ftWorker_.GetSequencesForAssembly(assemblyId);
        }

        public string LookupErrorDescription(int returnCode)
        {
            // The mapper has no table of its own; the text for a code comes entirely from the COM
            // object.
            return this.ftWorker_.LookupErrorDescription(returnCode);
        }

        public int ProdTrackCompleteAssemblyInstance()
        {
            return this.ftWorker_.ProdTrackCompleteAssemblyInstance();
        }

        public int ProdTrackCompletePartInstance()
        {
            return this.ftWorker_.ProdTrackCompletePartInstance();
        }

        public int ProdTrackUnCompleteAssemblyInstance()
        {
            return this.ftWorker_.ProdTrackUnCompleteAssemblyInstance();
        }

        public int ProdTrackUnCompletePartInstance()
        {
            return this.ftWorker_.ProdTrackUnCompletePartInstance();
        }

        public void SetParamActionDate(DateTime now)
        {
            // The parameter is named now, but any DateTime passes through; the mapper does not
            // substitute the current time.
            this.ftWorker_.SetParamActionDate(now);
        }

        public void SetParamAssemblyInstanceID(int id)
        {
            this.ftWorker_.SetParamAssemblyInstanceID(id);
        }

        public void SetParamAssemblyID(int value)
        {
            this.ftWorker_.SetParamAssemblyID(value);
        }

        public void SetParamSequenceName(string sequenceName)
        {
            this.ftWorker_.SetParamSequenceName(sequenceName);
        }

        public void SetParamLotName(string lotName)
        {
            this.ftWorker_.SetParamLotName(lotName);
        }

        public void SetParamAssemblyMark(string assemblyMark)
        {
            this.ftWorker_.SetParamAssemblyMark(assemblyMark);
        }

        public void SetParamProjectID(int value)
        {
            this.ftWorker_.SetParamProjectID(value);
        }

        public void SetParamDeviceName(string v)
        {
            // A null or empty string goes to COM unchanged.
            this.ftWorker_.SetParamDeviceName(v);
        }

        public void SetParamEmployeeID(int employeeId)
        {
            this.ftWorker_.SetParamEmployeeID(employeeId);
        }

        public void SetParamPartInstanceID(int id)
        {
            this.ftWorker_.SetParamPartInstanceID(id);
        }

        public void SetParamQuantityComplete(int v)
        {
            this.ftWorker_.SetParamQuantityComplete(v);
        }

        public void SetParamResetAll()
        {
            // The mapper keeps no copy of staged values, so this COM call is the only reset that
            // happens.
            this.ftWorker_.SetParamResetAll();
        }

        public void SetParamValidate(bool v)
        {
            // The flag is forwarded as given; the mapper does no validation of its own.
            this.ftWorker_.SetParamValidate(v);
        }

        public void SetParamWorkAreaID(int workAreaId)
        {
            this.ftWorker_.SetParamWorkAreaID(workAreaId);
        }

        public void SetParamLotID(int value)
        {
            this.ftWorker_.SetParamLotID(value);
        }

        public void SetParamSequenceID(int value)
        {
            this.ftWorker_.SetParamSequenceID(value);
        }

        public string GetMainPartForAssembly(int assemblyId)
        {
            // As with the other lookups, the result string is not inspected before it is returned.
            return this.ftWorker_.GetMainPartForAssembly(assemblyId);
        }

        public string GetLotsForProject(int projectId)
        {
            return this.ftWorker_.GetLotsForProject(projectId);
        }

        public string GetLotsForSequence(int nSequenceID)
        {
            return this.ftWorker_.GetLotsForSequence(nSequenceID);
        }

        public string GetSequencesForProject(int projectId)
        {
            return this.ftWorker_.GetSequencesForProject(projectId);
        }

        #endregion
    }
}
