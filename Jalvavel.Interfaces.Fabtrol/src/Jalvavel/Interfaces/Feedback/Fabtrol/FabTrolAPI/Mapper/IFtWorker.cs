/*
 * Declares the worker abstraction: an association with an IFtConfig, SetParam setters that each
 * store one input, ProdTrack actions that take no arguments and return an int code, and Get
 * queries that return strings. ProdTrack actions have no parameters, so whatever they act on must
 * be set through SetParam calls made before them. Each member has a same-named counterpart in
 * ftadcapi38.Iftworker.
 */
namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper
{
    public interface IFtWorker
    {
        void ClearAssociation();
        /// <summary>
        /// Takes the IFtConfig abstraction rather than a raw object. The COM CreateAssociation
        /// receives an IDispatch object and returns a bool, which this void signature does not
        /// expose.
        /// </summary>
        void CreateAssociation(IFtConfig ftConfig);
        void SetParamResetAll();
        /// <summary>
        /// Declared void, whereas the COM SetParamDeviceName returns an object result.
        /// </summary>
        void SetParamDeviceName(string v);
        void SetParamActionDate(System.DateTime now);
        void SetParamEmployeeID(int employeeId);
        void SetParamWorkAreaID(int workAreaId);
        void SetParamLotID(int value);
        void SetParamAssemblyID(int value);
        void SetParamAssemblyMark(string assemblyMark);
        void SetParamSequenceName(string sequenceName);
        void SetParamLotName(string lotName);
        void SetParamProjectID(int value);
        void SetParamSequenceID(int value);
        void SetParamQuantityComplete(int v);
        void SetParamValidate(bool v);
        /// <summary>
        /// Takes the int returned by a ProdTrack action and gives its text.
        /// </summary>
        string LookupErrorDescription(int returnCode);
        string GetDrawingForID(int drawingId);
        void SetParamPartInstanceID(int id);
        /// <summary>
        /// Each Complete action has a matching UnComplete action, for part instances, assemblies,
        /// assembly instances and sequence lots.
        /// </summary>
        int ProdTrackCompletePartInstance();
        int ProdTrackUnCompletePartInstance();
        string GetPartInstancesForPart(int id);
        void SetParamAssemblyInstanceID(int id);
        int ProdTrackCompleteAssemblyInstance();
        int ProdTrackCompleteAssemblySequenceLot();
        int ProdTrackCompleteAssembly();
        int ProdTrackUnCompleteAssembly();
        int ProdTrackUnCompleteAssemblySequenceLot();
        int ProdTrackUnCompleteAssemblyInstance();
        /// <summary>
        /// The Get queries return plain strings, and this interface declares no structure for their
        /// content.
        /// </summary>
        string GetAssemblyInstancesForAssembly(int id);
        string GetAllEmployees();
        string GetAssembliesForProject(int projectId);
        string GetAssemblyForID(int assemblyId);
        string GetAssemblyInstanceForID(int assemblyInstanceId);
        string GetPartsForAssembly(int assemblyId);
        string GetSequencesForAssembly(int assemblyId);
        string GetEmployeeForID(int employeeId);
        string GetAllWorkAreas();
        string GetAllProjects();
        string GetAllPartsForProject(int projectId);
        string GetMainPartForAssembly(int assemblyId);
        string GetLotsForProject(int projectId);
        string GetLotsForSequence(int nSequenceID);
        string GetSequencesForProject(int projectId);
    }
}
