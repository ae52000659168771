/*
 * Reads STEP text and returns one StepUserDefinedAttribute per TYPE_DESCRIPTION instance, filling
 * its UserDefinedAttributes with name/value pairs found through property entities. The text is cut
 * into ';'-terminated statements, and each '#id = TYPE(...)' statement becomes an Instance keyed
 * by id, with its parameters split at top-level commas. Three lookup tables are built from that
 * one instance map: results by TYPE_DESCRIPTION id, 'DESIGN' PROPERTY_DEFINITION ids to the id
 * they reference, and property definitions to representations. Parse then follows those links,
 * taking the name from the property definition and the value from the representation's first
 * descriptive item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ValvoNia.Cad.Step
{
    public static class StepUserDefinedAttributeParser
    {
        /// <summary>
        /// Throws ArgumentNullException on null, and empty text yields an empty list. Every
        /// TYPE_DESCRIPTION with at least two parameters is returned, even when no value ends up
        /// attached to it.
        /// </summary>
        public static List<StepUserDefinedAttribute> Parse(string stepContent)
        {
            if (stepContent == null)
            {
                throw new ArgumentNullException(nameof(stepContent));
            }

            var instances = ParseInstances(stepContent);
            var attributes = BuildAttributeDefinitions(instances);
            var definitions = BuildDefinitionMap(instances);
            var flags = BuildFlagMap(instances);

            // Example: #10=TYPE_DESCRIPTION('A','B');
            // #20=PROPERTY_DEFINITION('Weight','design',#10);
            // #30=DESCRIPTIVE_REPRESENTATION_ITEM('w','12'); #40=REPRESENTATION('r',(#30),#5);
            // #50=PROPERTY_DEFINITION_REPRESENTATION(#20,#40). The flag maps 20 to 40, and the
            // definition map sends 20 to result 10. Representation 40 leads to item 30, so result
            // 10 gets Weight = 12.
            foreach (var flag in flags)
            {
                if (!definitions.TryGetValue(flag.Key, out int definitionId))
                {
                    continue;
                }

                if (!attributes.TryGetValue(definitionId, out StepUserDefinedAttribute attribute))
                {
                    continue;
                }

                if (!instances.TryGetValue(flag.Value, out Instance valueInstance))
                {
                    continue;
                }

                if (!instances.TryGetValue(flag.Key, out Instance flagInstance))
                {
                    continue;
                }

                string fieldValue = ResolveFieldValue(valueInstance, instances);
                if (fieldValue == null)
                {
                    continue;
                }

                // The key is the PROPERTY_DEFINITION's first parameter with its quotes removed, so
                // two links that give the same name to one attribute write to the same key.
                attribute.UserDefinedAttributes[ParseString(flagInstance.Parameters[0])] = fieldValue;
            }

            return attributes.Values.ToList();
        }

        private static Dictionary<int, Instance> ParseInstances(string stepContent)
        {
            var instances = new Dictionary<int, Instance>();
            foreach (string statement in GetStatements(stepContent))
            {
                // Statements that do not have the form '#id = TYPE(...)' fail the regex and are
                // dropped. This includes header entries without an id and type names with
                // lowercase letters.
                Match match = InstanceRegex.Match(statement);
                if (!match.Success)
                {
                    continue;
                }

                // int.Parse throws OverflowException for an id beyond int range, which aborts the
                // whole Parse. A repeated id keeps the last statement.
                int id = int.Parse(match.Groups["id"].Value, CultureInfo.InvariantCulture);
                instances[id] = new Instance(match.Groups["type"].Value.ToUpperInvariant(), SplitParameters(match.Groups["parameters"].Value));
            }

            return instances;
        }

        private static Dictionary<int, StepUserDefinedAttribute> BuildAttributeDefinitions(Dictionary<int, Instance> instances)
        {
            var definitions = new Dictionary<int, StepUserDefinedAttribute>();
            foreach (KeyValuePair<int, Instance> entry in instances)
            {
                if (entry.Value.Type != "TYPE_DESCRIPTION")
                {
                    continue;
                }

                if (entry.Value.Parameters.Count < 2)
                {
                    continue;
                }

                definitions.Add(entry.Key, new StepUserDefinedAttribute(entry.Key, ParseString(entry.Value.Parameters[0]), ParseString(entry.Value.Parameters[1])));
            }

            return definitions;
        }

        private static Dictionary<int, int> BuildDefinitionMap(Dictionary<int, Instance> instances)
        {
            var map = new Dictionary<int, int>();
            foreach (KeyValuePair<int, Instance> entry in instances)
            {
                if (entry.Value.Type != "PROPERTY_DEFINITION")
                {
                    continue;
                }

                if (entry.Value.Parameters.Count < 3)
                {
                    continue;
                }

                // A definition is linked only when its second parameter unquotes to DESIGN in any
                // letter case. Its third parameter must hold a reference.
                if (!string.Equals(ParseString(entry.Value.Parameters[1]), "DESIGN", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (!TryParseReference(entry.Value.Parameters[2], out int definitionId))
                {
                    continue;
                }

                map.Add(entry.Key, definitionId);
            }

            return map;
        }

        private static Dictionary<int, int> BuildFlagMap(Dictionary<int, Instance> instances)
        {
            var map = new Dictionary<int, int>();
            foreach (KeyValuePair<int, Instance> entry in instances)
            {
                if (entry.Value.Type != "PROPERTY_DEFINITION_REPRESENTATION")
                {
                    continue;
                }

                if (entry.Value.Parameters.Count < 2)
                {
                    continue;
                }

                // TryParseReference is not anchored, so a parameter such as (#5,#6) counts as a
                // reference to 5.
                if (!TryParseReference(entry.Value.Parameters[0], out int definitionRef))
                {
                    continue;
                }

                if (!TryParseReference(entry.Value.Parameters[1], out int representationRef))
                {
                    continue;
                }

                // Indexer assignment means that when several representations point at one property
                // definition, only the last one enumerated is kept.
                map[definitionRef] = representationRef;
            }

            return map;
        }

        /// <summary>
        /// Joins all parameters and scans every #id reference in them in order. It returns the
        /// second parameter of the first referenced DESCRIPTIVE_REPRESENTATION_ITEM, or null if
        /// there is none.
        /// </summary>
        private static string ResolveFieldValue(Instance representation, Dictionary<int, Instance> instances)
        {
            // Joining with commas lets references inside nested lists be scanned too. Parameters
            // 'x', (#7,#8) and #9 become "'x',(#7,#8),#9", which yields 7, 8 and 9 in that order.
            foreach (int itemId in EnumerateReferences(string.Join(",", representation.Parameters)))
            {
                if (!instances.TryGetValue(itemId, out Instance item))
                {
                    continue;
                }

                if (item.Type != "DESCRIPTIVE_REPRESENTATION_ITEM")
                {
                    continue;
                }

                if (item.Parameters.Count < 2)
                {
                    continue;
                }

                return ParseString(item.Parameters[1]);
            }

            return null;
        }

        /// <summary>
        /// Yields each statement without its ';' and ignores semicolons inside quoted strings. Any
        /// text after the last ';' is never yielded. Inside a string, a doubled quote is copied as
        /// a pair and does not close the string, so 'it''s;' stays one string.
        /// </summary>
        private static IEnumerable<string> GetStatements(string content)
        {
            var builder = new StringBuilder();
            bool inString = false;

            for (int index = 0; index < content.Length; index++)
            {
                char current = content[index];
                builder.Append(current);

                if (current == '\'')
                {
                    if (inString && index + 1 < content.Length && content[index + 1] == '\'')
                    {
                        builder.Append(content[++index]);
                        continue;
                    }

                    inString = !inString;
                    continue;
                }

                if (!inString && current == ';')
                {
                    // The ';' was already appended above, so it is cut off here.
                    yield return builder.ToString(0, builder.Length - 1);
                    builder.Length = 0;
                }
            }
        }

        /// <summary>
        /// Splits at commas that are outside both quotes and parentheses, and trims each piece. For
        /// example, "'a', (#1,#2) ,#3" gives "'a'", "(#1,#2)" and "#3". Empty text yields one empty
        /// parameter, because the last piece is always added.
        /// </summary>
        private static List<string> SplitParameters(string text)
        {
            var parameters = new List<string>();
            var current = new StringBuilder();
            int depth = 0;
            bool inString = false;

            for (int index = 0; index < text.Length; index++)
            {
                char current_char = text[index];

                if (current_char == '\'')
                {
                    current.Append(current_char);
                    if (inString && index + 1 < text.Length && text[index + 1] == '\'')
                    {
                        current.Append(text[++index]);
                        continue;
                    }

                    inString = !inString;
                    continue;
                }

                if (!inString && current_char == '(')
                {
                    depth++;
                    current.Append(current_char);
                    continue;
                }

                if (!inString && current_char == ')')
                {
                    depth--;
                    current.Append(current_char);
                    continue;
                }

                if (!inString && current_char == ',' && depth == 0)
                {
                    parameters.Add(current.ToString().Trim());
                    current.Length = 0;
                    continue;
                }

                current.Append(current_char);
            }

            parameters.Add(current.ToString().Trim());
            return parameters;
        }

        /// <summary>
        /// Strips one pair of enclosing quotes and turns doubled quotes back into single ones, so
        /// 'it''s' becomes it's. Unquoted text such as #5 or $ comes back trimmed but otherwise
        /// unchanged.
        /// </summary>
        private static string ParseString(string text)
        {
            text = text.Trim();

            if (text.Length < 2)
            {
                return text;
            }

            if (text[0] != '\'' || text[text.Length - 1] != '\'')
            {
                return text;
            }

            return text.Substring(1, text.Length - 2).Replace("''", "'");
        }

        /// <summary>
        /// Succeeds on the first #digits found anywhere in the text, and sets id to 0 when none is
        /// found.
        /// </summary>
        private static bool TryParseReference(string text, out int id)
        {
            Match match = ReferenceRegex.Match(text);
            if (match.Success)
            {
                id = int.Parse(match.Groups["id"].Value, CultureInfo.InvariantCulture);
                return true;
            }

            id = 0;
            return false;
        }

        private static IEnumerable<int> EnumerateReferences(string text)
        {
            foreach (Match match in ReferenceRegex.Matches(text))
            {
                yield return int.Parse(match.Groups["id"].Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The parameters group is greedy and Singleline, so it runs to the last ')' of the
        /// statement across line breaks.
        /// </summary>
        private static readonly Regex InstanceRegex = new Regex(@"#(?<id>\d+)\s*=\s*(?<type>[A-Z0-9_]+)\s*\((?<parameters>.*)\)", RegexOptions.Compiled | RegexOptions.Singleline);
        private static readonly Regex ReferenceRegex = new Regex(@"#(?<id>\d+)", RegexOptions.Compiled);

        /// <summary>
        /// Holds one parsed statement: its entity type and its top-level parameters, still quoted.
        /// </summary>
        private class Instance
        {
            public Instance(string type, List<string> parameters)
            {
                Type = type;
                Parameters = parameters;
            }

            public string Type { get; private set; }

            public List<string> Parameters { get; private set; }
        }
    }
}
