/*
 * Builds an in-memory CFnc file from a table of parts and passes it to the inherited CheckFile,
 * along with a map from generated marks to each part's project and part name. Each part's
 * machining-level Cam3D data is loaded, and parts whose toolings are null or have no holes are
 * skipped. Each kept part adds its profile once per profile name, a head-and-hole copy under a new
 * mark, and one bar of the same length holding one block for that part. The part manager is
 * disposed both when a part is skipped and after it is added.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Processes.Plm.Minosse;
using Jalvavel.Processes.Plm.ProductionTree;
using System;
using ValvoNia.Base.Tools;

using System.Collections.Generic;

using NormeLin;
using NormeLin.Plm.Part;


using NestingType = Jalvavel.Fnc.BarBlock.NestingType;

namespace Jalvavel.Processes.Plm.Rensaren
{
    public class RensarenHolesChecking : RensarenProgram
    {
        public RensarenHolesChecking(string baseFolder, IApplicationProcess bgwProcess = null) : base(baseFolder, bgwProcess)
        {
        }

        public MinosseLogFile CheckPart(Part_Table partTable)
        {
            // The dictionary is filled during the build and handed to CheckFile with the file, so
            // marks in the file can be matched back to their source parts.
            CFnc partFile = BuildPartFile(partTable, out Dictionary<string, PartDef> partDefDictionary);

            return CheckFile(partFile: partFile, partDefDictionary: partDefDictionary);
        }

        protected override string DebugFileName => "rensaren_holes_checking";

        private static CFnc BuildPartFile(Part_Table partTable, out Dictionary<string, PartDef> partDefDictionary)
        {
            CFnc partFile = new CFnc();
            partDefDictionary = new Dictionary<string, PartDef>();

            List<string> profiles = new List<string>();

            MatEntity materialEntity = new MatEntity();
            // This one material is used for every part and bar, whatever the source part's own
            // material.
            materialEntity.M = "S235JRG2";

            partFile.Materials.Add(materialEntity);

            // The counter advances only for parts that have holes, so marks are consecutive across
            // kept parts.
            int partNumber = 0;

            foreach (var part in partTable)
            {
                var partCam3D = part.GetManager().GetCam3D(Cam3DUpdateLevel.Machining);
                // Only the first part and the first profile of each Cam3D structure are used.
                var partToClone = partCam3D.ProjectStructure.Parts.GetFirst();

                var partToolings = partToClone.GetToolings();
                if (partToolings == null || !partToolings.HaveHoles())
                {
                    part.DisposeManager();
                    continue;
                }

                var profileToClone = partCam3D.BaseData.Profiles.GetFirst();
                var profile = profileToClone.ToFnc(null);

                // The profile is converted on every pass, but it is added only the first time its
                // name appears.
                if (!profiles.Contains(profileToClone.Name))
                {
                    partFile.Profiles.Add(profile);
                    profiles.Add(profileToClone.Name);
                }

                // The counter is written in base 36, so parts 0 to 35 get one-character marks and
                // the 37th kept part (counter 36) gets a two-character mark.
                var partName = ConversionFunctions.ConvertToBase(partNumber, 36);

                PartDef partDef = new PartDef(partToClone.GetProject().Name, partToClone.Name);

                // Dictionary.Add throws on a duplicate key, and the marks stay unique only because
                // the counter grows after each kept part.
                partDefDictionary.Add(partName, partDef);

                var partClone = partToClone.ToFnc(
                    ConvertFncBlocks.Head | ConvertFncBlocks.Hole);

                ++partNumber;

                partClone.Head.Material = materialEntity.M;
                partClone.Head.Contract = ADR.Assemblies; // dummy contract
                partClone.Head.Drawing = ADR.Assemblies; // dummy drawing
                partClone.Head.Mark = partName;
                partClone.Head.Quantity = 1;
                partClone.Head.Unite = FncUnit.m;

                // For the CP_L category, SA and TA from the profile are copied onto the part head
                // here and onto the bar head below.
                if(profile.CP == FncConstants.CP_L)
                {
                    partClone.Head.Sa = profile.SA;
                    partClone.Head.Ta = profile.TA;
                }

                partFile.Parts.Add(partClone);

                BarEntity barEntity = new BarEntity();
                barEntity.Head.NestingType = NestingType.Standard;

                barEntity.Head.Material = partClone.Head.Material;
                barEntity.Head.Profile = profile.P;
                barEntity.Head.ProfileCategory = profile.CP;
                // The bar length equals the part length, so each bar carries exactly this one
                // part.
                barEntity.Head.Length = partClone.Head.Lp;
                barEntity.Head.Name = partClone.Head.Mark;
                barEntity.Head.Quantity = 1;
                barEntity.Head.Unit = partClone.Head.Unite;
                barEntity.Head.Process = ProcessType.DrillBase;

                if (profile.CP == FncConstants.CP_W)
                {
                    barEntity.Head.Uposition = UpositionType.WebOnRollsPlane;
                }

                if (profile.CP == FncConstants.CP_L)
                {
                    barEntity.Head.Sa = profile.SA;
                    barEntity.Head.Ta = profile.TA;
                }

                partFile.Bars.Add(barEntity);

                // The block uses the same drawing, contract and mark as the part head, which ties
                // the bar to its part.
                PartBlock pb = new PartBlock();
                pb.DrawingName = partClone.Head.Drawing;
                pb.ProjectName = partClone.Head.Contract;
                pb.PartName = partClone.Head.Mark;
                pb.Quantity = 1;

                barEntity.PartCollection.Add(pb);

                // The manager is disposed only after every value needed from the Cam3D data has
                // been copied.
                part.DisposeManager();
            }



            return partFile;
        }
    }
}
