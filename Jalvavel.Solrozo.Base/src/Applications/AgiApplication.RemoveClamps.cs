/*
 * Removes clamps from a collection of nestings reached only through late binding. For each
 * nesting, it deletes the clamp attached to each child part, then drops eight numbered clamp
 * attributes from the nesting. Member names are resolved at runtime, so a misspelt member fails
 * only when it runs.
 */
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Single;
using System.Collections.Generic;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        protected void RemoveClamps(dynamic agiNestings)
        {
            foreach (dynamic nesting in agiNestings)
            {
                foreach (dynamic nestPart in nesting.Children)
                {
                    dynamic clamp = nestPart.Clamp;
                    // Parts with no clamp are skipped, since calling Delete on a null dynamic
                    // reference throws a runtime binding exception.
                    if (clamp != null)
                    {
                        clamp.Delete();
                    }
                }

                // Only the fixed names Clamp1 to Clamp8 are removed, so any higher-numbered clamp
                // attribute would stay on the nesting.
                nesting.Attributes.Remove("Clamp1");
                nesting.Attributes.Remove("Clamp2");
                nesting.Attributes.Remove("Clamp3");
                nesting.Attributes.Remove("Clamp4");
                nesting.Attributes.Remove("Clamp5");
                nesting.Attributes.Remove("Clamp6");
                nesting.Attributes.Remove("Clamp7");
                nesting.Attributes.Remove("Clamp8");
            }
        }
    }
}
