/*
 * Model-level operations: commit changes with or without a message, check the connection, map
 * identifiers to and from GUID strings, select objects by identifier, and reach clash-check,
 * selection, phase, project and work-plane handlers.
 */
using System;

namespace QuavoRio.Api.Model
{
    public interface IModel : ITekla
    {
        bool CommitChanges();
        bool CommitChanges(System.String Message);
        IClashCheckHandler GetClashCheckHandler();
        bool GetConnectionStatus();
        string GetGUIDByIdentifier(IIdentifier ID);
        IIdentifier GetIdentifierByGUID(string GUID);
        IModelInfo GetInfo();
        IModelObjectSelector GetModelObjectSelector();
        IPhaseCollection GetPhases();
        IProjectInfo GetProjectInfo();
        IWorkPlaneHandler GetWorkPlaneHandler();
        IModelObject SelectModelObject(IIdentifier ID);
    }
    /// <summary>
    /// Name, path and north direction of the open model, all settable.
    /// </summary>
    public interface IModelInfo : ITekla
    {
        string ModelName { get; set; }
        string ModelPath { get; set; }
        double NorthDirection { get; set; }
    }


}
