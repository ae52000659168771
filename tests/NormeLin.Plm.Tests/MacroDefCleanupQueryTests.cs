using System;
using System.Linq;
using System.Text.RegularExpressions;
using NormeLin.Plm.WsMacro;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class MacroDefCleanupQueryTests
    {
        [Fact]
        public void Each_cleanup_statement_exposes_every_joined_table_under_its_own_name()
        {
            string query = MacroDef_Factory.GetDeleteUnusedMacroDefinitionsQueryString();
            string[] statements = query.Split(new[] { "delete FROM" }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(2, statements.Length);
            foreach (string statement in statements)
            {
                // A joined table is exposed under its alias, or under its own name when it has none.
                var exposedNames = Regex.Matches(statement, @"join\s+(\w+)(?:\s+(?!on\b)(\w+))?\s+on\b", RegexOptions.IgnoreCase)
                    .Cast<Match>()
                    .Select(m => m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value)
                    .ToList();

                Assert.Equal(2, exposedNames.Count);
                Assert.Equal(exposedNames.Count, exposedNames.Distinct(StringComparer.OrdinalIgnoreCase).Count());
            }
        }
    }
}
