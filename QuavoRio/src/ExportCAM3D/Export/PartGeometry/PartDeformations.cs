/*
 * Reads camber and shortening values for a model part and, when either is not negligible, adds a
 * matching tooling with Tekla origin to the CAM part. GetPartDeformations drives this by calling
 * GetCambering, which fills camberingDeflection and the curved-beam flag, and then GetShortening,
 * which fills shorteningAmount. The public properties expose those fields afterwards. The lookups
 * read the part and length that the second constructor supplies.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using System;
using ValvoNia.Cad.Cam3D;

namespace QuavoRio.ExportCAM3D.Export.PartGeometry
{
    public class PartDeformations
    {
        private IPart part;
        private double camberingDeflection;
        private double shorteningAmount;
        private double length;
        private Part cam3DPart;
        private bool isCurvedBeam;
        public IPart Part { get => part; set => part = value; }
        public double CamberingDeflection { get => camberingDeflection; set => camberingDeflection = value; }
        public double ShorteningAmount { get => shorteningAmount; set => shorteningAmount = value; }
        public Part Cam3DItems { get => cam3DPart; set => cam3DPart = value; }
        public bool IsCurvedBeam { get => isCurvedBeam; }

        /// <summary>
        /// default constructor
        /// </summary>
        public PartDeformations()
        {
            this.part = null;
            this.camberingDeflection = 0.0;
            this.shorteningAmount = 0.0;
            this.length = 0.0;
            this.cam3DPart = new Part();
            this.isCurvedBeam = false;
        }

        /// <summary>
        /// overloaded constructor
        /// </summary>
        public PartDeformations(IPart part, double length, Part cam3DPart)
        {
            // The deflection, shortening and curved flag keep their field defaults of zero and
            // false.
            this.part = part;
            this.cam3DPart = cam3DPart;
            this.length = length;
        }

        public void GetPartDeformations()
        {
            GetCambering();
            var partCambering = new PartCambering(camberingDeflection);
            partCambering.Origin = ToolingOrigin.Tekla;
            // Magnitudes within 0.0001 of zero count as no cambering, so no tooling is added.
            if (Math.Abs(camberingDeflection) > 0.0001)
            {
                cam3DPart.AddTooling(partCambering);
            }

            GetShortening();
            if (Math.Abs(shorteningAmount) > 0.0001)
            {
                var partShortening = new PartShortening(shorteningAmount);
                partShortening.Origin = ToolingOrigin.Tekla;
                cam3DPart.AddTooling(partShortening);
            }
        }

        private double GetCambering()
        {
            var arch = 0.0;
            ((IModelObject)part).GetReportProperty("ARCH", ref arch);
            if ((Math.Abs(arch) > 0.0001))
            {
                // An ARCH value takes priority and marks the beam as curved; for example, length
                // 6000 and arch 100 give 36000000 / 800 = 45000.
                camberingDeflection = Math.Pow(length, 2) / (8 * Math.Abs(arch));
                isCurvedBeam = true;
                return camberingDeflection;
            }

            // The fallbacks are tried in order: first DeformingData.Cambering, then the COB user
            // property. Each one applies only if the deflection is still near zero, so a nonzero
            // value set through the property is kept.
            if ((Math.Abs(camberingDeflection) < 0.0001) && (Math.Abs(part.DeformingData.Cambering) > 0.0001))
            {
                camberingDeflection = part.DeformingData.Cambering;
                return camberingDeflection;
            }

            var cob = string.Empty;
            ((IModelObject)part).GetUserProperty("COB", ref cob);
            if ((Math.Abs(camberingDeflection) < 0.0001) && (Math.Abs(cob.ToDouble()) > 0.0001))
            {
                camberingDeflection = cob.ToDouble();
                return camberingDeflection;
            }
            return camberingDeflection;
        }

        private double GetShortening()
        {
            // Only positive values count here. An SCM report value above the threshold overrides
            // DeformingData.Shortening.
            if (part.DeformingData.Shortening > 0.0001)
            {
                shorteningAmount = part.DeformingData.Shortening;
            }
            var scm = 0.0;
            ((IModelObject)part).GetReportProperty("SCM", ref scm);
            if (scm > 0.0001)
            {
                shorteningAmount = scm;
            }

            return shorteningAmount;
        }
    }
}
