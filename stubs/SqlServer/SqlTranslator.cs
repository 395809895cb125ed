// Part of the SQL Server stand-in (see Program.cs): the T-SQL that SQLite lacks.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// Turns the T-SQL that this project uses and SQLite lacks into SQLite's dialect: GETDATE(),
    /// LEFT(), CONVERT(varchar[(n|max)], x[, style]), '+' joining text beside a string literal, and
    /// "int identity(1,1)" and "(max)" in CREATE TABLE.
    /// </summary>
    public static class SqlTranslator
    {
        private static readonly Regex FunctionCall = new Regex(@"\b(convert|left)\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex GetDate = new Regex(@"\bgetdate\s*\(\s*\)", RegexOptions.IgnoreCase);
        /// <summary>
        /// The seed and increment are dropped, so keys always start at 1 and rise by 1, unlike SQL
        /// Server, which honours the numbers given in identity.
        /// </summary>
        private static readonly Regex Identity = new Regex(@"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+not\s+null)?(\s+primary\s+key)?", RegexOptions.IgnoreCase);
        private static readonly Regex Max = new Regex(@"\(\s*max\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex VarcharType = new Regex(@"^n?(var)?char\s*(\(\s*(\d+)\s*\))?$", RegexOptions.IgnoreCase);

        public static string Translate(string sql)
        {
            sql = TranslateFunctions(sql);
            List<string> parts = Split(sql);
            for (int i = 0; i < parts.Count; i++)
            {
                if (IsLiteralOrComment(parts[i]))
                {
                    continue;
                }
                string part = Max.Replace(Identity.Replace(GetDate.Replace(parts[i], "datetime('now','localtime')"), "INTEGER PRIMARY KEY AUTOINCREMENT"), "");
                if (i + 1 < parts.Count && parts[i + 1].StartsWith("'"))
                {
                    // The '+' becomes '||' only when it stands next to a string literal; SQL
                    // Server also joins two string columns with '+', and that case stays numeric
                    // addition in SQLite.
                    part = Regex.Replace(part, @"\+\s*$", "|| ");
                }
                if (i > 0 && parts[i - 1].StartsWith("'"))
                {
                    part = Regex.Replace(part, @"^\s*\+", " ||");
                }
                parts[i] = part;
            }
            return string.Concat(parts);
        }

        private static string TranslateFunctions(string sql)
        {
            var result = new StringBuilder();
            List<string> parts = Split(sql);
            int position = 0;
            while (true)
            {
                Match match = NextOutsideLiterals(FunctionCall, sql, parts, position);
                if (match == null)
                {
                    return result.Append(sql, position, sql.Length - position).ToString();
                }
                int open = match.Index + match.Length - 1;
                int close = MatchingParenthesis(sql, open, out List<string> args);
                if (close < 0)
                {
                    return result.Append(sql, position, sql.Length - position).ToString();
                }
                result.Append(sql, position, match.Index - position);
                // A third CONVERT argument, the style, is ignored here, whereas SQL Server uses it
                // to format dates and numbers.
                result.Append(match.Groups[1].Value.ToLowerInvariant() == "left"
                    ? $"substr({TranslateFunctions(args[0])}, 1, {TranslateFunctions(args[1])})"
                    : Convert(args[0].Trim(), TranslateFunctions(args[1])));
                position = close + 1;
            }
        }

        private static string Convert(string type, string expression)
        {
            Match varchar = VarcharType.Match(Max.Replace(type, ""));
            if (!varchar.Success)
            {
                return $"CAST({expression} AS {type})";
            }
            string length = varchar.Groups[3].Success ? varchar.Groups[3].Value : Max.IsMatch(type) ? null : "30";
            return length == null ? $"CAST({expression} AS TEXT)" : $"substr(CAST({expression} AS TEXT), 1, {length})";
        }

        private static Match NextOutsideLiterals(Regex regex, string sql, List<string> parts, int start)
        {
            for (Match match = regex.Match(sql, start); match.Success; match = match.NextMatch())
            {
                if (!InsideLiteral(parts, match.Index))
                {
                    return match;
                }
            }
            return null;
        }

        private static bool InsideLiteral(List<string> parts, int index)
        {
            int position = 0;
            foreach (string part in parts)
            {
                if (index < position + part.Length)
                {
                    return IsLiteralOrComment(part);
                }
                position += part.Length;
            }
            return false;
        }

        private static int MatchingParenthesis(string sql, int open, out List<string> args)
        {
            args = new List<string>();
            int depth = 0, argStart = open + 1;
            for (int i = open; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    i = sql.IndexOf('\'', i + 1);
                    if (i < 0) return -1;
                    continue;
                }
                if (c == '(') depth++;
                else if (c == ')' && --depth == 0)
                {
                    args.Add(sql.Substring(argStart, i - argStart));
                    return args.Count >= 2 ? i : -1;
                }
                else if (c == ',' && depth == 1)
                {
                    args.Add(sql.Substring(argStart, i - argStart));
                    argStart = i + 1;
                }
            }
            return -1;
        }

        private static bool IsLiteralOrComment(string part)
        {
            return part.StartsWith("'") || part.StartsWith("--") || part.StartsWith("/*");
        }

        /// <summary>Splits SQL into string literals, comments and the text between them.</summary>
        private static List<string> Split(string sql)
        {
            var parts = new List<string>();
            int start = 0, i = 0;
            while (i < sql.Length)
            {
                int end = -1;
                if (sql[i] == '\'')
                {
                    end = i + 1;
                    while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\''))) end += sql[end] == '\'' ? 2 : 1;
                    end = System.Math.Min(end + 1, sql.Length);
                }
                else if (string.CompareOrdinal(sql, i, "--", 0, 2) == 0)
                {
                    end = sql.IndexOf('\n', i);
                    end = end < 0 ? sql.Length : end;
                }
                else if (string.CompareOrdinal(sql, i, "/*", 0, 2) == 0)
                {
                    end = sql.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    end = end < 0 ? sql.Length : end + 2;
                }
                if (end < 0)
                {
                    i++;
                    continue;
                }
                if (i > start) parts.Add(sql.Substring(start, i - start));
                parts.Add(sql.Substring(i, end - i));
                start = i = end;
            }
            if (start < sql.Length) parts.Add(sql.Substring(start));
            return parts;
        }
    }
}
