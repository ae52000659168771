/*
 * Turns a plate part's bevel into a variable bevel. It fetches the row's Cam3D model through its
 * Cam3DRowManager at the UpToDef update level and takes the first part of the project structure.
 * It converts that part only if its profile is a plate. On success, the part is turned back into a
 * CCam and written into the row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Processes;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ConvertToVariableBevelPartAction
{
    public class ConvertToVariableBevelPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "Variabler Aufsatz"; }
        }

        public ConvertToVariableBevelPartAction(IPartActionContext partActionForm)
            : base(partActionForm)
        {

        }
        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            // An unsuitable row throws here instead of returning false. That covers a missing view
            // row, a complex row or a custom profile.
            if(partRow.PartViewRow == null || partRow.IsComplex || partRow.IsCustomProfile)
                throw new InvalidOperationException();

            bool result = false; 
            Cam3D cam3D = ((Cam3DRowManager)((Part_Base_Row)partRow.GetPartRow()).GetManager(false)).GetCam3D(NormeLin.Cam3DUpdateLevel.UpToDef);

            if (cam3D != null)
            {
                // Only the first part is considered; a null Cam3D, an empty structure or a
                // non-plate profile all leave the result false.
                var part = cam3D.ProjectStructure.Parts.FirstOrDefault();
                if (part != null && part.GetProfile().Type == SectionType.Plate)
                {
                    OnInvokeMethod(delegate
                    {
                        result = part.ConvertToVariableBevel();
                        if (result)
                        {
                            CCam cam = CamConverter.ToCam(part);
                            // The row is updated only after ConvertToVariableBevel succeeds, so a
                            // failed conversion leaves the row's Cam3D untouched.
                            partRow.UpdateCam3DWithCam(cam, false);
                        }
                    });
                }
            }
            

            return result;
        }

        protected override string GetDescription()
        {
            return "Automatisches Umformen von variablem Aufsatz";
        }
    }
}
