/*
 * Defines an assembly action that refuses to start unless its parameter is a valid
 * ScribingComputationOptions. It accepts only assembly rows whose check state marks them as an
 * assembly or a part assembly. The instance CheckAssembly and the static CheckAssemblyRow share
 * one test, so code without an action instance can filter rows the same way.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Services.Cad.Scribing;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class AddScribingAssemblyAction : AssemblyActionBase
    {
        public override string Name => "Traçage des pièces";

        public override bool CheckMultiAssemly => true;

        public override bool DisplayNotUpdatedAssemblies => true;

        public AddScribingAssemblyAction(IAssemblyActionContext assemblyActionForm, object parameter) : base(
            assemblyActionForm, parameter)
        {
        }

        protected override void OnProcessStarting(object param)
        {
            base.OnProcessStarting(param);

            // This runs after the base start-up. A parameter of another type, a null parameter, or
            // options whose Validate returns false all stop the start with
            // ScribingComputationOptionsException.
            if (!(param is ScribingComputationOptions options) || !options.Validate())
            {
                throw new ScribingComputationOptionsException();
            }
        }

        protected override string GetDescription()
        {
            return "Ajoute les traçages à la pièce";
        }

        public override bool CheckAssembly(Assembly_Row assemblyRow)
        {
            return CheckAssemblyRow(assemblyRow);
        }

        public static bool CheckAssemblyRow(Assembly_Row assemblyRow)
        {
            PartCheckState partCheckState = assemblyRow.ASS_CHK.ToEnumType<PartCheckState>();

            return partCheckState == PartCheckState.Assembly || partCheckState == PartCheckState.PartAssembly;
        }
    }
}
