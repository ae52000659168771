/*
 * Holds a CAM file and its 3D project part together so that later leadcut analysis can use either
 * form. Each constructor takes one form and derives the other. Given a CAM file, it converts it to
 * 3D and keeps the first part; given a part, it converts that part to a CAM file. Kerf, subbar and
 * the Lung20 values are plain settable state with no checks here.
 */
using Newtonsoft.Json;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        private ICamFile cam;
        private Cam3D.ProjectStructure.Part part;
        private List<List<TorchPoint>> torches;
        private List<PartChamfer> chamfers;
        private LeadcutOptions options;
        private LeadcutOptimizationOptions oPtions;

        private bool isSubbar;
        private double kerf;
        private double lung20_B;
        private double lung20_C;
        private double lung20_D;
        private double lung20_E;


        public ICamFile Cam => cam;
        public Cam3D.ProjectStructure.Part Part => part;
        public List<List<TorchPoint>> Torches => torches;
        public bool IsSubbar { get => isSubbar; set => isSubbar = value; }
        public double Kerf { get => kerf; set => kerf = value; }
        public double Lung20_B { get => lung20_B; set => lung20_B = value; }
        public double Lung20_C { get => lung20_C; set => lung20_C = value; }
        public double Lung20_D { get => lung20_D; set => lung20_D = value; }
        public double Lung20_E { get => lung20_E; set => lung20_E = value; }
        public bool AddStitchesOnFlanges { get => addStitchesOnFlanges; set => addStitchesOnFlanges = value; }

        /// <summary>
        /// Stitches on flanges stay on unless a caller turns them off through AddStitchesOnFlanges.
        /// </summary>
        private bool addStitchesOnFlanges = true;



        public LeadcutAnalyzer(ICamFile cam)
        {
            if (cam is null)
            {
                throw new ArgumentNullException(nameof(cam));
            }
            this.cam = cam;

            // The CAM file must also implement ICadFile, or this cast throws InvalidCastException.
            var _cam3d = ((ICadFile)this.cam).ConvertToCam3D(null);
            if (_cam3d is not null)
            {
                part = _cam3d.ProjectStructure.Parts.GetFirst();
            }
            else
            {
                // A conversion that yields no 3D file is reported as a null cam argument, so
                // callers see the same exception type as for a null input.
                throw new ArgumentNullException(nameof(cam));
            }
        }

        public LeadcutAnalyzer(Cam3D.ProjectStructure.Part part)
        {
            if (part is null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            this.part = part;
            // The CAM form is derived from the given part, so Cam is set by both constructors.
            cam = ValvoNia.Cad.Cam.CamConverter.ToCam(this.part);
        }
    }
}
