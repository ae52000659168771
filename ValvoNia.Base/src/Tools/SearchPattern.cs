/*
 * Parses a search term whose first and last character may be a wildcard, then tests strings
 * against it with Match or turns it into a SQL condition with GetSqlFilter. FromString is the only
 * way to create an instance: it strips the wildcards and keeps them as head and tail markers.
 * Match and GetSqlFilter both branch on the same four head and tail cases, so their results agree.
 * A '?' end accepts any text on that side, including none. A '#' end also demands that the value
 * not sit at that edge.
 */
using System;

namespace ValvoNia.Base.Tools
{
	/// <summary>
	/// Search pattern. This class is immutable
	/// </summary>
	public class SearchPattern
	{
		/// <summary>
		/// Standard wildcard character
		/// </summary>
		public const char StdChar = '?';

		/// <summary>
		/// Sharp wildcard character
		/// </summary>
		public const char SharpChar = '#';

		/// <summary>
		/// Get a search pattern from string
		/// </summary>
		/// <param name="patternValue">Pattern values</param>
		/// <returns>Search pattern, null if not able to parse</returns>
		public static SearchPattern FromString(string patternValue)
		{
			// A null or blank input yields null rather than a pattern.
			if (patternValue == null)
			{
				return null;
			}

			patternValue = patternValue.Trim();

			if (patternValue.Length == 0)
			{
				return null;
			}

            // A single character is a plain literal unless it is itself a wildcard, which leaves
            // nothing to search for, so the result is null.
            if (patternValue.Length == 1)
            {
                if (GetPatternChar(patternValue[0]) == PatternChar.Null)
                {
                    return new SearchPattern(patternValue[0].ToString(), PatternChar.Null, PatternChar.Null);
                }
                else
                {
                    return null;
                }
            }

            if (patternValue.Length >= 2)
			{
				var head = GetPatternChar(patternValue[0]);

				var tail = GetPatternChar(patternValue[patternValue.Length - 1]);

				if (head == PatternChar.Null && tail == PatternChar.Null)
				{
                    return new SearchPattern(patternValue, PatternChar.Null, PatternChar.Null);
                }

				if (head != PatternChar.Null && tail == PatternChar.Null)
				{
					return new SearchPattern(patternValue.Substring(1, patternValue.Length - 1), head, PatternChar.Null);
				}

				if (head == PatternChar.Null && tail != PatternChar.Null)
				{
					return new SearchPattern(patternValue.Substring(0, patternValue.Length - 1), PatternChar.Null, tail);
				}

				// A pattern made only of two wildcards, such as "??", has no text between them and
				// is rejected. "#abc?" becomes the value "abc" with a Sharp head and a Std tail.
				if (head != PatternChar.Null && tail != PatternChar.Null)
				{
					if (patternValue.Length == 2)
					{
						return null;
					}

					return new SearchPattern(patternValue.Substring(1, patternValue.Length - 2), head, tail);
				}
			}

			return null;
		}

        /// <summary>
        /// A wildcard character inside the text is compared literally; only the stored head and
        /// tail markers change the test.
        /// </summary>
        public bool Match(string value)
        {
            if (mHeadChar == PatternChar.Null && mTailChar == PatternChar.Null)
                return mValue == value;
            
            else if (mHeadChar != PatternChar.Null && mTailChar != PatternChar.Null)
            {
                if (!value.Contains(mValue))
                    return false;

                // This check and the next both reject a value that starts with the text when the
                // head is Sharp; a Std head never rejects it.
                if (mHeadChar == PatternChar.Sharp && value.StartsWith(mValue))
                    return false;

                if (mHeadChar != PatternChar.Std && value.StartsWith(mValue))
                    return false;

                if (mTailChar == PatternChar.Sharp && value.EndsWith(mValue))
                    return false;

                return true;
            }
            else if (mHeadChar != PatternChar.Null)
            {
                // Example: "#lyon" matches "saint-lyon" but not "lyon", since "lyon" also starts
                // with the text, while "?lyon" matches both.
                if (!value.EndsWith(mValue))
                    return false;

                return mHeadChar == PatternChar.Std || (mHeadChar == PatternChar.Sharp && !value.StartsWith(mValue));
            }
            else if (mTailChar != PatternChar.Null)
            {
                if (!value.StartsWith(mValue))
                    return false;

                return mTailChar == PatternChar.Std || (mTailChar == PatternChar.Sharp && !value.EndsWith(mValue));
            }
            return true;
        }


        /// <summary>
        /// Apostrophes in the text are doubled. The LIKE forms also bracket %, _ and [ so that they
        /// match literally, while the equality form needs only the doubled apostrophes. fieldName
        /// is inserted unchanged. Example: "#ab?" on Name gives Name LIKE '%ab%' AND NOT Name LIKE
        /// 'ab%'.
        /// </summary>
        public string GetSqlFilter(string fieldName)
        {
            string quotedValue = mValue == null ? null : mValue.Replace("'", "''");
            string sqlValue = quotedValue == null ? null : EscapeLike(quotedValue);

            if (mHeadChar == PatternChar.Null && mTailChar == PatternChar.Null)
                return fieldName + " = '" + quotedValue + "'";

            else if (mHeadChar != PatternChar.Null && mTailChar != PatternChar.Null)
            {
                var sql = fieldName + " LIKE '%" + sqlValue + "%' ";

                if (mHeadChar == PatternChar.Sharp)
                    sql += " AND NOT " + fieldName + " LIKE '" + sqlValue + "%'";

                if (mTailChar == PatternChar.Sharp)
                    sql += " AND NOT " + fieldName + " LIKE '%" + sqlValue + "' ";

                return sql;
            }
            else if (mHeadChar != PatternChar.Null)
            {
                // ('Std' Or 'Sharp' And Not '*TEXT')
                string head = fieldName + " LIKE '%" + sqlValue + "' ";

                if (mHeadChar == PatternChar.Sharp)
                    head += " AND NOT " + fieldName + " LIKE '" + sqlValue + "%'";

                return head;
            }
            else if (mTailChar != PatternChar.Null)
            {
                // ('Std' Or 'Sharp' And Not 'TEXT*')
                string tail = fieldName + " LIKE '" + sqlValue + "%' ";

                if (mTailChar == PatternChar.Sharp)
                    tail += " AND NOT " + fieldName + " LIKE '%" + sqlValue + "' ";

                return tail;
            }
            return "1=1";
        }

        #region private

        /// <summary>
        /// Null marks an end without a wildcard; Std comes from '?' and Sharp from '#'.
        /// </summary>
        private enum PatternChar { Null, Std, Sharp };

        private string mValue;
        private PatternChar mHeadChar;
        private PatternChar mTailChar;

        private SearchPattern(string val, PatternChar head, PatternChar tail)
		{
			this.mValue = val;
			this.mHeadChar = head;
			this.mTailChar = tail;
		}

        /// <summary>
        /// Wraps each LIKE metacharacter in brackets, so "50%" becomes "50[%]", the bracket escape
        /// that SQL Server's LIKE accepts.
        /// </summary>
        private static string EscapeLike(string text)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char ch in text)
            {
                if (ch == '%' || ch == '_' || ch == '[')
                    sb.Append('[').Append(ch).Append(']');
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private static PatternChar GetPatternChar(char ch)        {
            if (ch == SharpChar)
            {
                return PatternChar.Sharp;
            }

            if (ch == StdChar)
            {
                return PatternChar.Std;
            }

            return PatternChar.Null;
        }

		#endregion
	}
}
