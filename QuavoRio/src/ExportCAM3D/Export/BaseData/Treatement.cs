/*
 * Adds the part's finish as a Cam3D treatment, but only when the user options treat finishes as
 * treatments. An existing treatment with the same name is reused. Otherwise a new one is converted
 * from the finish name and added, so Cam3dTreatment is null until GetTreatement finds or creates
 * one.
 */
using dNPart = QuavoRio.Api.Model.IPart;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using System.Collections.Generic;

namespace QuavoRio.ExportCAM3D.Export.BaseData
{
    public class Treatement : ExportCAM3DBase
    {
        dNPart iPart;

        Treatment cam3dTreatment;

        public Treatment Cam3dTreatment { get { return cam3dTreatment; } }

        internal Treatement(ExportCAM3D exportCAM3D, dNPart iPart) : base(exportCAM3D)
        {
            this.iPart = iPart;
            cam3dTreatment = null;
        }

        public void GetTreatement(Cam3D cam3D)
        {
            // A null or empty finish, or another finish type in the options, leaves Cam3dTreatment
            // null.
            if (!string.IsNullOrEmpty(iPart.Finish))
            {
                if (ExportCAM3D.Application.Settings.UserOptions.PartFinishType == PartFinishType.Treatment)
                {
                    cam3dTreatment = cam3D.BaseData.Treatments.FindByName(iPart.Finish);

                    if (cam3dTreatment == null)
                    {
                        // The converter gets only the Name key, set to the finish string.
                        Dictionary<string, object> inputDict = new Dictionary<string, object>();
                        inputDict.Add(nameof(Treatment.Name), iPart.Finish);

                        cam3dTreatment = ExportCAM3D.Converter.ConvertTreatment(inputDict);
                        // A null result from the converter adds nothing, and Cam3dTreatment stays
                        // null.
                        if (cam3dTreatment != null)
                        {
                            cam3D.BaseData.Treatments.Add(cam3dTreatment);
                        }
                    }
                }
            }
        }
    }
}
