// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    /// <summary>
    /// A filter: an expression saved to a file. The host's filter files are its own format; here the
    /// file holds the expression's text and the model keeps the expression under the file's name, so
    /// the model's selector finds it by that name.
    /// </summary>
    public class Filter
    {
        public FilterExpression FilterExpression { get; set; }

        public Filter(FilterExpression FilterExpression) { this.FilterExpression = FilterExpression; }

        public Filter(string FullFileName, IFormatProvider Provider = null)
        {
            FilterExpression expression;
            if (ModelStore.Current != null && ModelStore.Current.Filters.TryGetValue(System.IO.Path.GetFileNameWithoutExtension(FullFileName), out expression))
                FilterExpression = expression;
        }

        public string CreateFile(FilterExpressionFileType FilterExpressionFileType, string FullFileName)
        {
            string text = ToString();
            System.IO.File.WriteAllText(FullFileName, text);
            ModelStore.Open.Filters[System.IO.Path.GetFileNameWithoutExtension(FullFileName)] = FilterExpression;
            return FullFileName;
        }

        public override string ToString() { return FilterExpression == null ? string.Empty : FilterExpression.ToString(); }
    }
}
