using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using NetFwTypeLib;

namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// Represents a firewall rule collection.
    /// </summary>
    public class Rules : ReadOnlyCollection<Rule>
    {
        /// <summary>
        /// Creates a new <see cref="Rules"/> collection
        /// using the specified backing list of <see cref="Rule"/> objects.
        /// </summary>
        /// <param name="list"></param>
        internal Rules(IList<Rule> list)
            : base(list)
        {
        }

        /// <summary>
        /// Creates a new <see cref="Rules"/> collection from
        /// the specified rules object.
        /// </summary>
        /// <param name="rules"></param>
        internal Rules(INetFwRules rules)
            : base(GetList(rules))
        {
        }

        /// <summary>
        /// Gets a list of rules.
        /// </summary>
        /// <param name="fwRules"></param>
        /// <returns></returns>
        private static IList<Rule> GetList(INetFwRules fwRules)
        {
            // Sized from Count up front. The list is a snapshot, so rules added to the firewall
            // later do not appear in it.
            List<Rule> list = new List<Rule>(fwRules.Count);
            foreach (INetFwRule rule in fwRules)
            {
                // Each wrapper still points at the live native rule, so edits through it change
                // the firewall even though the collection is read-only.
                list.Add(new Rule(rule));
            }

            // The snapshot becomes the backing list of the read-only collection.
            return list;
        }
    }
}
