/*
 * Supplies the fixes for the part macro error type. GetFixList returns a new array holding one
 * fix, which converts a part row's toolings through LeadCutConverter. Its Fix builds the
 * conversion options, loads the converter, runs the update through OnInvokeMethod, logs any
 * exception and disposes the converter.
 */
using ValvoNia.Base.TradCombos;
using PartErrorTypeValue = ValvoNia.Cad.Cam3D.ProjectStructure.PartErrorTypeValue;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Linq;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
    public abstract class FixErrorMacro : FixErrorBase<FixErrorMacroType>
    {
        public override PartErrorTypeValue ErrorType => PartErrorTypeValue.PartMacroProblem;

        protected FixErrorMacro(FixErrorMacroType fixType, string name) : base(fixType, name)
        {

        }


        public static FixErrorMacro[] GetFixList()
        {
            return new List<FixErrorMacro>
            {
                new FixErrorMacroConvertScribingToLeadcut()
            }.ToArray();
        }

        private class FixErrorMacroConvertScribingToLeadcut : FixErrorMacro
        {
            public FixErrorMacroConvertScribingToLeadcut() 
                : base(FixErrorMacroType.ConvertToScribing, "Leadcut Converter")
            {

            }

            /// <summary>
            /// Returns the value reported by UpdatePartWithScribings. It stays false when Load or
            /// the update throws, because the exception is only logged and never rethrown.
            /// </summary>
            public override bool Fix(Part_Row partRow)
            {
                // The options limit the conversion to toolings that carry an error and include
                // macros in the conversion.
                ScribingConversionOptions options = new ScribingConversionOptions();

                options.OnlyToolingWithError = true;
                options.ConvertMacros = true;

                bool result = false;

                var converter = new LeadCutConverter(partRow, options);
                try
                {
                    converter.Load();

                    OnInvokeMethod(() => {

                        result = converter.UpdatePartWithScribings();

                    });
                }
                catch (Exception ex)
                {
                    Core.Base.Log.WriteLog(ex, "Fix Leadcut ", "", false);
                }
                finally
                {
                    // Runs on success and on failure alike, so the converter is released even
                    // after a logged exception.
                    converter?.Dispose();
                }

                return result;
            }
        }
    }
}
