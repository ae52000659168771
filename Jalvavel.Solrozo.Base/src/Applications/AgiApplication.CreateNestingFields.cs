/*
 * Adds a fixed set of field definitions to a caller-supplied collection through dynamic calls:
 * three double fields, one long field, then four double fields whose names carry the numbers 1 to
 * 4.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using System;
using Microsoft.CSharp.RuntimeBinder;

namespace Jalvavel.Solrozo.Base.Applications;

internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
{
    /// <summary>
    /// Add is bound at run time, so an object without a matching five-argument Add throws
    /// RuntimeBinderException.
    /// </summary>
    protected void CreateNestingFields(object nestingFields)
    {
        // A null collection is ignored and nothing is added.
        if (nestingFields == null)
        {
            return;
        }

        ((dynamic)nestingFields).Add(bw.bbk(22459), string.Empty, SolrozoConstants.FieldType.agiDoubleField, 0, false);
        ((dynamic)nestingFields).Add(bw.bbk(22400), string.Empty, SolrozoConstants.FieldType.agiDoubleField, 0, false);
        ((dynamic)nestingFields).Add(bw.bbk(22422), string.Empty, SolrozoConstants.FieldType.agiDoubleField, 0, false);
        ((dynamic)nestingFields).Add(bw.bbk(22428), string.Empty, SolrozoConstants.FieldType.agiLongField, 0, false);

        for (int i = 1; i <= 4; i++)
        {
            // The loop index replaces the placeholder text in the name template, so i = 3 yields
            // the template with 3 in its place.
            string result = bw.bbk(22510).Replace(bw.bbk(22517), i.ToString());
            ((dynamic)nestingFields).Add(result, string.Empty, SolrozoConstants.FieldType.agiDoubleField, 0, false);
        }
    }
}
