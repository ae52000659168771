/*
 * Adds the part's finish as a Cam3D painting, but only when the user options treat finishes as
 * paintings. An existing painting with the same name is reused. Otherwise a new one is converted
 * from the finish name and added, so Cam3dPainting is null until GetPainting finds or creates one.
 */
using dNPart = QuavoRio.Api.Model.IPart;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using System.Collections.Generic;

namespace QuavoRio.ExportCAM3D.Export.BaseData
{
    public class Painting : ExportCAM3DBase
    {
        dNPart iPart;

        ValvoNia.Cad.Cam3D.BaseData.Painting cam3dPainting;

        public ValvoNia.Cad.Cam3D.BaseData.Painting Cam3dPainting
        {
            get { return cam3dPainting; }
        }

        internal Painting(ExportCAM3D exportCAM3D, dNPart iPart) : base(exportCAM3D)
        {
            this.iPart = iPart;
            cam3dPainting = null;
        }

        public void GetPainting(Cam3D cam3D)
        {
            // A null or empty finish, or another finish type in the options, leaves Cam3dPainting
            // null.
            if (!string.IsNullOrEmpty(iPart.Finish))
            {
                if (ExportCAM3D.Application.Settings.UserOptions.PartFinishType == PartFinishType.Painting)
                {
                    cam3dPainting = cam3D.BaseData.Paintings.FindByName(iPart.Finish);

                    if (cam3dPainting == null)
                    {
                        // The converter receives a single entry, keyed by the Name property's
                        // name, holding the finish string.
                        Dictionary<string, object> inputDict = new Dictionary<string, object>();
                        inputDict.Add(nameof(ValvoNia.Cad.Cam3D.BaseData.Painting.Name), iPart.Finish);
                        cam3dPainting = ExportCAM3D.Converter.ConvertPainting(inputDict);
                        // A null result from the converter adds nothing, and Cam3dPainting stays
                        // null.
                        if (cam3dPainting != null)
                        {
                            cam3D.BaseData.Paintings.Add(cam3dPainting);
                        }
                    }
                }
            }
        }
    }
}
