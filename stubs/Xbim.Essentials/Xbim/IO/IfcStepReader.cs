// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using Xbim.XbimExtensions;

    /// <summary>
    /// Reads an IFC file (ISO 10303-21 text: HEADER and DATA sections, one entity instance per statement) into a model.
    /// Entities this stand-in does not hold are skipped; attributes are set as the schema orders them.
    /// </summary>
    internal static class IfcStepReader
    {
        private static readonly Dictionary<string, Type> EntityTypes = typeof(IfcStepReader).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && typeof(PersistIfcEntity).IsAssignableFrom(t))
            .ToDictionary(t => t.Name.ToUpperInvariant(), t => t);

        private static readonly Dictionary<string, Type> ValueTypes = typeof(IfcStepReader).Assembly.GetTypes()
            .Where(t => t.IsValueType && !t.IsEnum && t.Namespace != null && t.Namespace.StartsWith("Xbim.Ifc2x3", StringComparison.Ordinal))
            .ToDictionary(t => t.Name.ToUpperInvariant(), t => t);

        private sealed class Ref
        {
            public int Label;
        }

        private sealed class EnumValue
        {
            public string Name;
        }

        private sealed class Typed
        {
            public string Name;
            public object Value;
        }

        private sealed class Derived
        {
        }

        internal static IfcFileHeader Read(string text, XbimModel model, ReportProgressDelegate progress)
        {
            IfcFileHeader header = new IfcFileHeader();
            List<string> statements = SplitStatements(text);
            Dictionary<int, PersistIfcEntity> byLabel = new Dictionary<int, PersistIfcEntity>();
            List<KeyValuePair<PersistIfcEntity, List<object>>> pending = new List<KeyValuePair<PersistIfcEntity, List<object>>>();
            bool inData = false;
            int done = 0;
            int count = 0;
            foreach (string statement in statements)
            {
                done++;
                if (progress != null && statements.Count > 0 && done % 1000 == 0)
                {
                    progress(done * 50 / statements.Count, null);
                }

                string s = statement.Trim();
                if (s.Length == 0)
                {
                    continue;
                }

                if (s == "DATA")
                {
                    inData = true;
                    continue;
                }

                if (s == "ENDSEC")
                {
                    inData = false;
                    continue;
                }

                if (!inData)
                {
                    ReadHeaderStatement(s, header);
                    continue;
                }

                if (s[0] != '#')
                {
                    continue;
                }

                int eq = s.IndexOf('=');
                int open = s.IndexOf('(', eq + 1);
                if (eq < 0 || open < 0)
                {
                    continue;
                }

                count++;
                int label = int.Parse(s.Substring(1, eq - 1).Trim(), CultureInfo.InvariantCulture);
                string name = s.Substring(eq + 1, open - eq - 1).Trim().ToUpperInvariant();
                Type type;
                if (!EntityTypes.TryGetValue(name, out type))
                {
                    continue;
                }

                int pos = open;
                List<object> args = (List<object>)ParseValue(s, ref pos);
                PersistIfcEntity entity = (PersistIfcEntity)Activator.CreateInstance(type);
                model.Add(entity, label);
                byLabel[label] = entity;
                pending.Add(new KeyValuePair<PersistIfcEntity, List<object>>(entity, args));
            }

            done = 0;
            foreach (KeyValuePair<PersistIfcEntity, List<object>> item in pending)
            {
                done++;
                if (progress != null && done % 1000 == 0)
                {
                    progress(50 + (done * 50 / pending.Count), null);
                }

                SetAttributes(item.Key, item.Value, byLabel);
            }

            header.FileDescription.EntityCount = count;
            if (progress != null)
            {
                progress(100, null);
            }

            return header;
        }

        private static void ReadHeaderStatement(string s, IfcFileHeader header)
        {
            int open = s.IndexOf('(');
            if (open < 0)
            {
                return;
            }

            string name = s.Substring(0, open).Trim().ToUpperInvariant();
            int pos = open;
            List<object> args = ParseValue(s, ref pos) as List<object>;
            if (args == null)
            {
                return;
            }

            if (name == "FILE_DESCRIPTION")
            {
                header.FileDescription.Description = Strings(Arg(args, 0));
                header.FileDescription.ImplementationLevel = Arg(args, 1) as string;
            }
            else if (name == "FILE_NAME")
            {
                header.FileName.Name = Arg(args, 0) as string;
                header.FileName.TimeStamp = Arg(args, 1) as string;
                header.FileName.AuthorName = Strings(Arg(args, 2));
                header.FileName.Organization = Strings(Arg(args, 3));
                header.FileName.PreprocessorVersion = Arg(args, 4) as string;
                header.FileName.OriginatingSystem = Arg(args, 5) as string;
                header.FileName.AuthorizationName = Arg(args, 6) as string;
            }
            else if (name == "FILE_SCHEMA")
            {
                header.FileSchema.Schemas = Strings(Arg(args, 0));
            }
        }

        private static object Arg(List<object> args, int i)
        {
            return i < args.Count ? args[i] : null;
        }

        private static List<string> Strings(object value)
        {
            List<object> list = value as List<object>;
            return list == null ? new List<string>() : list.OfType<string>().ToList();
        }

        private static void SetAttributes(PersistIfcEntity entity, List<object> args, Dictionary<int, PersistIfcEntity> byLabel)
        {
            List<string> names = new List<string>();
            Stack<Type> chain = new Stack<Type>();
            for (Type t = entity.GetType(); t != null && t != typeof(PersistIfcEntity); t = t.BaseType)
            {
                chain.Push(t);
            }

            foreach (Type t in chain)
            {
                string[] own;
                if (IfcSchemaAttributes.Own.TryGetValue(t.Name, out own))
                {
                    names.AddRange(own);
                }
            }

            for (int i = 0; i < names.Count && i < args.Count; i++)
            {
                if (names[i] == "-" || args[i] == null || args[i] is Derived)
                {
                    continue;
                }

                PropertyInfo property = entity.GetType().GetProperty(names[i], BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }

                object value;
                try
                {
                    value = Convert(args[i], property.PropertyType, byLabel);
                }
                catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
                {
                    // A value of another kind than the attribute holds is left unset.
                    continue;
                }

                if (value != null)
                {
                    property.SetValue(entity, value, null);
                }
            }
        }

        private static object Convert(object value, Type target, Dictionary<int, PersistIfcEntity> byLabel)
        {
            Type inner = Nullable.GetUnderlyingType(target);
            if (inner != null)
            {
                target = inner;
            }

            if (value == null || value is Derived)
            {
                return null;
            }

            Ref reference = value as Ref;
            if (reference != null)
            {
                PersistIfcEntity entity;
                return byLabel.TryGetValue(reference.Label, out entity) && target.IsInstanceOfType(entity) ? entity : null;
            }

            Typed typed = value as Typed;
            if (typed != null)
            {
                Type valueType;
                if (!ValueTypes.TryGetValue(typed.Name, out valueType))
                {
                    return null;
                }

                EnumValue flag = typed.Value as EnumValue;
                object raw = flag == null ? typed.Value : flag.Name == "T" ? (object)true : flag.Name == "F" ? (object)false : null;
                object made = MakeValue(raw, valueType);
                return made != null && target.IsInstanceOfType(made) ? made : null;
            }

            List<object> list = value as List<object>;
            if (list != null)
            {
                // A named list type (CartesianPointList) derives from XbimList<T>: its T is taken from that base.
                Type listType = target;
                while (listType != null && !(listType.IsGenericType && listType.GetGenericTypeDefinition() == typeof(XbimList<>)))
                {
                    listType = listType.BaseType;
                }

                if (listType == null)
                {
                    return null;
                }

                Type element = listType.GetGenericArguments()[0];
                IList result = (IList)Activator.CreateInstance(target);
                foreach (object item in list)
                {
                    object converted = Convert(item, element, byLabel);
                    if (converted != null)
                    {
                        result.Add(converted);
                    }
                }

                return result;
            }

            EnumValue enumValue = value as EnumValue;
            if (enumValue != null)
            {
                if (target.IsEnum)
                {
                    try
                    {
                        return Enum.Parse(target, enumValue.Name, true);
                    }
                    catch (ArgumentException)
                    {
                        return null;
                    }
                }

                bool? logical = enumValue.Name == "T" ? true : enumValue.Name == "F" ? (bool?)false : null;
                if (target == typeof(bool))
                {
                    return logical;
                }

                return MakeValue(logical, target);
            }

            if (target.IsInterface)
            {
                return null;
            }

            return MakeValue(value, target);
        }

        private static object MakeValue(object raw, Type target)
        {
            if (target == typeof(string) || target == typeof(double) || target == typeof(int) || target == typeof(long) || target == typeof(bool))
            {
                return raw == null ? null : System.Convert.ChangeType(raw, target, CultureInfo.InvariantCulture);
            }

            foreach (ConstructorInfo ctor in target.GetConstructors())
            {
                ParameterInfo[] parameters = ctor.GetParameters();
                if (parameters.Length != 1)
                {
                    continue;
                }

                Type p = parameters[0].ParameterType;
                Type pInner = Nullable.GetUnderlyingType(p) ?? p;
                if (raw == null)
                {
                    return p != pInner ? ctor.Invoke(new object[] { null }) : null;
                }

                if (raw is bool && pInner != typeof(bool))
                {
                    continue;
                }

                return ctor.Invoke(new[] { System.Convert.ChangeType(raw, pInner, CultureInfo.InvariantCulture) });
            }

            return null;
        }

        private static List<string> SplitStatements(string text)
        {
            List<string> result = new List<string>();
            StringBuilder current = new StringBuilder();
            bool inString = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (inString)
                {
                    current.Append(c);
                    if (c == '\'')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '\'')
                        {
                            current.Append('\'');
                            i++;
                        }
                        else
                        {
                            inString = false;
                        }
                    }

                    continue;
                }

                if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? text.Length : end + 1;
                    continue;
                }

                if (c == '\'')
                {
                    inString = true;
                    current.Append(c);
                }
                else if (c == ';')
                {
                    result.Add(current.ToString());
                    current.Clear();
                }
                else if (c != '\r' && c != '\n')
                {
                    current.Append(c);
                }
            }

            if (current.Length > 0)
            {
                result.Add(current.ToString());
            }

            return result;
        }

        private static object ParseValue(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
            {
                pos++;
            }

            if (pos >= s.Length)
            {
                return null;
            }

            char c = s[pos];
            if (c == '(')
            {
                pos++;
                List<object> list = new List<object>();
                while (true)
                {
                    while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                    {
                        pos++;
                    }

                    if (pos >= s.Length)
                    {
                        return list;
                    }

                    if (s[pos] == ')')
                    {
                        pos++;
                        return list;
                    }

                    list.Add(ParseValue(s, ref pos));
                    while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                    {
                        pos++;
                    }

                    if (pos < s.Length && s[pos] == ',')
                    {
                        pos++;
                    }
                }
            }

            if (c == '\'')
            {
                StringBuilder sb = new StringBuilder();
                pos++;
                while (pos < s.Length)
                {
                    if (s[pos] == '\'')
                    {
                        if (pos + 1 < s.Length && s[pos + 1] == '\'')
                        {
                            sb.Append('\'');
                            pos += 2;
                            continue;
                        }

                        pos++;
                        break;
                    }

                    sb.Append(s[pos]);
                    pos++;
                }

                return DecodeString(sb.ToString());
            }

            if (c == '$')
            {
                pos++;
                return null;
            }

            if (c == '*')
            {
                pos++;
                return new Derived();
            }

            if (c == '#')
            {
                int start = ++pos;
                while (pos < s.Length && char.IsDigit(s[pos]))
                {
                    pos++;
                }

                return new Ref { Label = int.Parse(s.Substring(start, pos - start), CultureInfo.InvariantCulture) };
            }

            if (c == '.')
            {
                int end = s.IndexOf('.', pos + 1);
                string name = s.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return new EnumValue { Name = name };
            }

            if (char.IsLetter(c))
            {
                int start = pos;
                while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_'))
                {
                    pos++;
                }

                string name = s.Substring(start, pos - start).ToUpperInvariant();
                List<object> inner = ParseValue(s, ref pos) as List<object>;
                return new Typed { Name = name, Value = inner != null && inner.Count > 0 ? inner[0] : null };
            }

            int numberStart = pos;
            while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0)
            {
                pos++;
            }

            string number = s.Substring(numberStart, pos - numberStart);
            if (number.Length == 0)
            {
                pos++;
                return null;
            }

            long integer;
            if (number.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && long.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
            {
                return integer;
            }

            return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>Decodes the \X2\...\X0\ (UTF-16) and \X\hh (ISO 8859-1) escapes of STEP strings.</summary>
        private static string DecodeString(string value)
        {
            if (value.IndexOf('\\') < 0)
            {
                return value;
            }

            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < value.Length)
            {
                if (string.CompareOrdinal(value, i, "\\X2\\", 0, 4) == 0)
                {
                    int end = value.IndexOf("\\X0\\", i + 4, StringComparison.Ordinal);
                    if (end > 0)
                    {
                        string hex = value.Substring(i + 4, end - i - 4);
                        for (int h = 0; h + 4 <= hex.Length; h += 4)
                        {
                            sb.Append((char)int.Parse(hex.Substring(h, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        }

                        i = end + 4;
                        continue;
                    }
                }

                if (string.CompareOrdinal(value, i, "\\X\\", 0, 3) == 0 && i + 5 <= value.Length)
                {
                    sb.Append((char)int.Parse(value.Substring(i + 3, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    i += 5;
                    continue;
                }

                sb.Append(value[i]);
                i++;
            }

            return sb.ToString();
        }
    }
}
