namespace PelneRen.Common.Model
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// A cloud record whose contract members can be written out as a summary (to hash or compare it).
    /// </summary>
    public interface ISummarizable
    {
    }

    public static class SummarizableExtension
    {
        /// <summary>
        /// Writes one "Name=Value" line per contract member, in declaration order; summarizable
        /// members and lists of them are written in turn, byte arrays as Base64.
        /// </summary>
        public static void Summarize(this ISummarizable item, TextWriter writer)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties()
                .Where(p => p.IsDefined(typeof(DataMemberAttribute), true)).OrderBy(p => p.MetadataToken))
            {
                object value = property.GetValue(item);
                if (value is ISummarizable child)
                    child.Summarize(writer);
                else if (value is IEnumerable list && !(value is string) && !(value is byte[]))
                    foreach (ISummarizable element in list.OfType<ISummarizable>())
                        element.Summarize(writer);
                else
                    writer.WriteLine($"{property.Name}={(value is byte[] bytes ? Convert.ToBase64String(bytes) : value)}");
            }
        }
    }
}
