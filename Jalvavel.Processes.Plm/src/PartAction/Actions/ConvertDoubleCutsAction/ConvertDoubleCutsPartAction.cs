/*
 * Converts the double cuts on a part row into either a coping macro or a saw macro, chosen by the
 * macro type fixed at construction. Sub-assembly rows are skipped. The conversion runs inside
 * OnInvokeMethod, and any exception that reaches the try block is logged and reported as false.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.PartAction.Actions;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ConvertDoubleCutsAction
{
    class ConvertDoubleCutsPartAction : PartActionBase
    {
        /// <summary>
        /// Only Cope and Saw1 trigger a conversion; any other value leaves the result false without
        /// touching the row.
        /// </summary>
        private PartMacroType macroType;

        public ConvertDoubleCutsPartAction(IPartActionContext partActionForm, PartMacroType macroType)
            : base(partActionForm)
        {
            this.macroType = macroType;
        }

        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            if (partRow.PartViewRow != null && partRow.PartViewRow.RowIsSubAssembly)
                return false;

            bool result = false;

            try
            {
                OnInvokeMethod(delegate
                {
                    if (this.macroType == PartMacroType.Cope)
                    {
                        result = partRow.ConvertDoubleCutsToCopingMacro();
                    }
                    else if (this.macroType == PartMacroType.Saw1)
                    {
                        result = partRow.ConvertDoubleCutsToSawMacro();
                    }
                });

                return result;
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed, so the caller sees the same false as for
                // an unconverted row.
                ValvoNia.Base.Log.WriteLog(ex);
            }

            return false;
        }

        protected override string GetDescription()
        {
            return "Converion de double coupes";
        }
    }
}
