using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model.Operations;

namespace QuavoRio.V2024.Model.Operations
{
    /// <summary>
    /// Wrapper over static host model operations; no host instance is needed, so obj stays default.
    /// </summary>
    [Serializable]
    public class TOperation : QuavoRio.Api.Model.Operations.TOperation
    {
        public TOperation()
        {
            obj = default;
        }

        public TOperation(object obj) : base(obj)
        {
        }


        /// <summary>
        /// Returns true if the numbering for the model object is up to date yet.
        /// Pick point selection or model modifications might cause this to return
        /// true. How to Recover from Wrong Output.
        /// </summary>
        /// <param name="ModelObject"></param>
        /// <returns></returns>
        public override bool IsNumberingUpToDate(IModelObject ModelObject)
        {
            // Numbering state can change after the call through later model edits, so the result
            // only holds for that moment.
            return global::Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate((global::Tekla.Structures.Model.ModelObject)ModelObject.Obj);
        }

        /// <summary>
        /// Creates NC (DSTV) files for given part.
        /// The setting file you refers to must be created in terms of NC export and the destination folder must exist.
        /// You may refer to a NC setting file controlling the output details by giving the setting file path with a . nc1 file extension.
        /// The NC file name will then be defined in the setting file.
        /// Alternatively a null reference will create a new NC file with name Part_1 according to the beam file name extension.
        /// Also the output description string will reside in the settings file.
        /// </summary>
        /// <param name="NCFileSettings"></param>
        /// <param name="DestinationFolder"></param>
        /// <param name="PartID"></param>
        /// <param name="DstvOutput"></param>
        /// <param name="CreatePopMarks"></param>
        /// <param name="PopMarkSettingsFileName"></param>
        /// <param name="CreateContourMarking"></param>
        /// <param name="ContourMarkingSettingsFileName"></param>
        /// <returns></returns>
        public override bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, IIdentifier PartID, out string DstvOutput, bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
        {
            // DstvOutput is filled by the host in every case; the optional marking settings are
            // used only when their flags are true.
            return global::Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(NCFileSettings, DestinationFolder, (global::Tekla.Structures.Identifier)PartID.Obj, out DstvOutput, CreatePopMarks, PopMarkSettingsFileName, CreateContourMarking, ContourMarkingSettingsFileName);
        }

        /// <summary>
        /// Copies model object on a new location, which is based on CopyVector.
        /// </summary>
        /// <param name="Object"></param>
        /// <param name="CopyVector"></param>
        /// <returns></returns>
        public override IModelObject CopyObject(IModelObject Object, IVector CopyVector)
        {
            // The copy is displaced by CopyVector in the current work plane, so the same vector
            // gives different global positions under different planes.
            return new TModelObject(global::Tekla.Structures.Model.Operations.Operation.CopyObject((global::Tekla.Structures.Model.ModelObject)Object.Obj, (global::Tekla.Structures.Geometry3d.Vector)CopyVector.Obj));
        }
    }
}
