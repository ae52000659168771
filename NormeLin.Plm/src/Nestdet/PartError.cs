/*
 * PartError gathers a part's machining errors: tooling messages keyed by an integer, plus
 * DrillingError entries that each describe a diameter, unit and tool type. Instances can be merged
 * with UnionWith, which keeps existing entries and skips duplicates. GetMessage then renders
 * everything as one translated, multi-line text. DrillingError compares by value, so the merge can
 * detect duplicates.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using Core = ValvoNia;

namespace NormeLin.Plm.Nestdet
{
    public class PartError
    {
        /// <summary>
        /// The DrillingError property returns this same list, so callers can add entries to it
        /// directly.
        /// </summary>
        private List<DrillingError> drillingError;
        public Dictionary<int, string> ToolingErrors { get;  }
        public List<DrillingError> DrillingError { get => drillingError; }

        public PartError() { 
            ToolingErrors = new Dictionary<int, string>();
            drillingError = new List<DrillingError>();
        }
        /// <summary>
        /// An existing key keeps its own text rather than taking the incoming one. List.Contains
        /// uses the overridden Equals, so a drilling error equal in diameter, process and unit is
        /// skipped. A null argument throws NullReferenceException at the HaveError call.
        /// </summary>
        public void UnionWith(PartError partError) {
            if (partError.HaveError()) {
                foreach (var TE in partError.ToolingErrors) {
                    if (!ToolingErrors.ContainsKey(TE.Key)) {
                        ToolingErrors.Add(TE.Key, TE.Value);
                    }
                }
                foreach (var TE in partError.DrillingError) {
                    if (!DrillingError.Contains(TE)) {
                        DrillingError.Add(TE);
                    }
                }
            }
        }

        public bool HaveError() {
            return ToolingErrors.Count > 0 || drillingError.Count > 0;
        }

        /// <summary>
        /// Returns null when there are no errors. Otherwise, with one tooling error "X" and one
        /// drilling error, the result is "Usinages", "&gt; X", "Perçages" and "&gt; tool - Ø
        /// value", each on its own line, with the headings translated.
        /// </summary>
        public string GetMessage() {
            if (HaveError()) {
                string message = null;
                
                UnitConverter unitConverter = new UnitConverter { SP_Type = MeasurementType.Lineaire };
                if (ToolingErrors.Count > 0)
                {
                    if (message == null) {
                        message += string.Format("{0}", Traduction.TradWord("Usinages"));
                    }
                    else
                    {
                        message+= string.Format("{0}", Traduction.TradWord("Usinages"));
                    }
                              
                    foreach (var TE in ToolingErrors)
                    {
                        if (message != null)
                        {
                            message += Environment.NewLine;
                        }
                        message += string.Format("> {0}", TE.Value);
                    }

                    // This newline puts the drilling heading on its own line, because the heading
                    // is appended without one.
                    if (DrillingError.Count > 0) {
                        message += Environment.NewLine;
                    }
                }

                if (DrillingError.Count > 0)
                {
                    if (message == null)
                    {
                        message += string.Format("{0}", Traduction.TradWord("Perçages"));
                    }
                    else {
                        message += string.Format("{0}", Traduction.TradWord("Perçages"));
                    }

                    foreach (var TE in DrillingError)
                    {
                        if (message != null)
                        {
                            message += Environment.NewLine;
                        }
                        // The tool type is first mapped to a translation key, and that key is then
                        // translated at the format call.
                        var tool = Traduction.GetTradEnumKeyWord(TE.Process);
                        unitConverter.SP_Unite = TE.Unit;
                        // Diameters show 1 decimal in millimetres and 3 in inches. Any other unit
                        // throws, so no message is returned at all.
                        if (TE.Unit == Unite.millimeter)
                        {
                            unitConverter.SP_Nb_Decimale = 1;
                        }
                        else if (TE.Unit == Unite.inch)
                        {
                            unitConverter.SP_Nb_Decimale = 3;
                        }
                        else { throw new InvalidOperationException(); }
                        message += string.Format("> {0} - Ø {1}", Traduction.TradWord(tool), unitConverter.SetVal(TE.Diameter));
                    }
                }
                return message;
            }
            return null;
        }
    }

    public class DrillingError
    {
        public Unite Unit { get; set; }
        public double Diameter { get; set; }
        public Core.Base.Enums.ToolType Process { get; set; }

        /// <summary>
        /// The hash uses only Unit, so objects that are equal always hash alike. Errors differing
        /// only in diameter or process share a hash.
        /// </summary>
        public override int GetHashCode()
        {
           return (int)Unit;
        }
        public override bool Equals(object obj)
        {
            var o = obj as DrillingError;
            if (o == null)
            {
                return false;
            }
            return o.Diameter == this.Diameter && o.Process == this.Process && o.Unit == this.Unit;
        }

        /// <summary>
        /// Casting to object makes the null checks compare references without re-entering this
        /// operator. Two nulls are equal, and one null is unequal.
        /// </summary>
        public static bool operator ==(DrillingError left, DrillingError right)
        {
            if ((object)left == null && (object)right == null)
            { return true; }
            else if ((object)left == null)
            { return false; }
            else if ((object)right == null)
            { return false; }
            else { return left.Equals(right); }

        }
        public static bool operator !=(DrillingError left, DrillingError right)
        {
            return !(left == right);
        }
    }
}
