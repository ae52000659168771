/*
 * Selects from a sequence of nestings, read through dynamic members, those whose format key
 * matches and, optionally, whose name matches.
 */
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication
        : ActcutBaseApplication, IAgiApplication
    {
        protected System.Collections.IEnumerable FindNestings(string formatKey, System.Collections.IEnumerable agiNestings, string nestingName = null)
        {
            List<dynamic> mittelStues = null;
            foreach (dynamic current in agiNestings)
            {
                // The nesting names its format by the format's key.
                dynamic formatMatches = current.FormatKey == formatKey;

                // A null or empty nestingName turns off the name filter, so every nesting with the
                // matching format key is kept.
                if (formatMatches && (string.IsNullOrEmpty(nestingName) || current.Name == nestingName))
                {
                    if (mittelStues == null)
                    {
                        mittelStues = new List<dynamic>();
                    }
                    mittelStues.Add(current);
                }
            }

            // Returns null rather than an empty list when agiNestings is empty or nothing matches,
            // so callers must check for null.
            return mittelStues;
        }
    }
}
