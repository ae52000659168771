/*
 * Collects archiving errors and renders them as text grouped first by severity, then by entity, in
 * enum declaration order. Each entity line joins its distinct messages with commas; severities and
 * entities without errors produce no output.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;

namespace NormeLin.Plm.Archiving
{
    public class ArchErrorList : List<ArchError>
    {

        public ArchErrorList() : base()
        {

        }

        public void AddError(ArchEntity entity, ArchSeverity severity, string message)
        {
            Add( new ArchError(entity, severity, message));
        }

        public override string ToString()
        {
            string result = "";

            // Every severity and entity pair rescans the whole list, so cost grows with severities
            // times entities times errors.
            foreach (ArchSeverity severity in Enum.GetValues(typeof(ArchSeverity))) {
                string severityTitle = Traduction.TradWord(Traduction.GetTradEnumKeyWord(typeof(ArchSeverity), severity));
                string buffer = "";
                foreach (ArchEntity entity in Enum.GetValues(typeof(ArchEntity))) {
                    string entTitle = Traduction.TradWord(Traduction.GetTradEnumKeyWord(typeof(ArchEntity), entity));
                    List<string> list = new List<string>();
                    foreach (ArchError error in this) {
                        // Duplicates are dropped per pair, keeping first-seen order: messages a,
                        // b, a give the line "a, b".
                        if (error.Severity == severity && error.Entity == entity)
                            if (list.Contains(error.Message) == false)
                                list.Add(error.Message);
                    }

                    if (list.Count > 0) {
                        string line = "";
                        string virg = "";
                        foreach (string message in list) {
                            line += virg + message;
                            virg = ", ";
                        }
                        buffer += entTitle + " : " + line + Environment.NewLine;
                    }

                }
                // A severity with no matching errors adds nothing, so an empty list yields an
                // empty string.
                if (buffer.Length > 0)
                    result += severityTitle + Environment.NewLine + buffer + Environment.NewLine;
            }
            return result;
        }
    }
}
