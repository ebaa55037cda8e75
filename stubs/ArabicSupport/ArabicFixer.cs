// Stand-in for the ArabicSupport package (ArabicFixer): joins Arabic letters into their presentation forms (lam-alef ligatures included) and puts each line in right-to-left display order.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public class ArabicFixer
    {
        // Letter, isolated form, form count: 1 never joins, 2 joins right only (isolated, final),
        // 4 joins both ways (isolated, final, initial, medial).
        static readonly (char letter, int form, int count)[] Letters =
        {
            ('\u0621', 0xFE80, 1), ('\u0622', 0xFE81, 2), ('\u0623', 0xFE83, 2), ('\u0624', 0xFE85, 2),
            ('\u0625', 0xFE87, 2), ('\u0626', 0xFE89, 4), ('\u0627', 0xFE8D, 2), ('\u0628', 0xFE8F, 4),
            ('\u0629', 0xFE93, 2), ('\u062A', 0xFE95, 4), ('\u062B', 0xFE99, 4), ('\u062C', 0xFE9D, 4),
            ('\u062D', 0xFEA1, 4), ('\u062E', 0xFEA5, 4), ('\u062F', 0xFEA9, 2), ('\u0630', 0xFEAB, 2),
            ('\u0631', 0xFEAD, 2), ('\u0632', 0xFEAF, 2), ('\u0633', 0xFEB1, 4), ('\u0634', 0xFEB5, 4),
            ('\u0635', 0xFEB9, 4), ('\u0636', 0xFEBD, 4), ('\u0637', 0xFEC1, 4), ('\u0638', 0xFEC5, 4),
            ('\u0639', 0xFEC9, 4), ('\u063A', 0xFECD, 4), ('\u0641', 0xFED1, 4), ('\u0642', 0xFED5, 4),
            ('\u0643', 0xFED9, 4), ('\u0644', 0xFEDD, 4), ('\u0645', 0xFEE1, 4), ('\u0646', 0xFEE5, 4),
            ('\u0647', 0xFEE9, 4), ('\u0648', 0xFEED, 2), ('\u0649', 0xFEEF, 2), ('\u064A', 0xFEF1, 4),
        };
        /// <summary>
        /// Only letters U+0621 to U+064A are shaped in this stub, unlike the ArabicSupport package,
        /// which also shapes Persian letters such as U+067E and U+06AF.
        /// </summary>
        static readonly Dictionary<char, (int form, int count)> Table = new Dictionary<char, (int, int)>();
        // Lam followed by one of these alefs becomes the ligature (isolated; +1 = final).
        static readonly Dictionary<char, int> LamAlef = new Dictionary<char, int>
            { { '\u0622', 0xFEF5 }, { '\u0623', 0xFEF7 }, { '\u0625', 0xFEF9 }, { '\u0627', 0xFEFB } };
        const string Mirrors = "()[]{}<>«»";

        static ArabicFixer()
        {
            foreach (var l in Letters) Table[l.letter] = (l.form, l.count);
        }

        public static string Fix(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            bool arabic = false;
            foreach (char c in str) arabic |= Table.ContainsKey(c);
            if (!arabic) return str;
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string cr = lines[i].EndsWith("\r") ? "\r" : "";
                lines[i] = Reorder(Shape(lines[i].Substring(0, lines[i].Length - cr.Length))) + cr;
            }
            return string.Join("\n", lines);
        }

        static bool IsMark(char c) => (c >= '\u064B' && c <= '\u065F') || c == '\u0670' || (c >= '\u06D6' && c <= '\u06ED');
        static int Kind(char c) => c == '\u0640' ? 4 : Table.TryGetValue(c, out var t) ? t.count : 0;

        static int Neighbour(string s, int i, int step)
        {
            for (i += step; i >= 0 && i < s.Length; i += step)
                if (!IsMark(s[i])) return i;
            return -1;
        }

        static string Shape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\u0640' || !Table.TryGetValue(c, out var t)) { sb.Append(c); continue; }
                int p = Neighbour(s, i, -1), n = Neighbour(s, i, 1);
                bool joinPrev = t.count > 1 && p >= 0 && Kind(s[p]) == 4;
                if (c == '\u0644' && n >= 0 && LamAlef.TryGetValue(s[n], out int lig))
                {
                    sb.Append((char)(lig + (joinPrev ? 1 : 0))).Append(s, i + 1, n - i - 1);
                    i = n;
                    continue;
                }
                bool joinNext = t.count == 4 && n >= 0 && Kind(s[n]) > 1;
                int form = joinPrev ? (joinNext ? 3 : 1) : (joinNext ? 2 : 0);
                sb.Append((char)(t.form + form));
            }
            return sb.ToString();
        }

        // 'R' right-to-left, 'L' left-to-right (letters, digits), 'N' neutral.
        static char Dir(char c)
        {
            if (char.IsDigit(c)) return 'L';
            if ((c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF')) return 'R';
            return char.IsLetter(c) ? 'L' : 'N';
        }

        static string Reorder(string s)
        {
            // Units: a character plus its combining marks. Neutrals are LTR only between LTR text.
            var units = new List<string>();
            var dirs = new List<char>();
            for (int i = 0; i < s.Length; i++)
            {
                if (IsMark(s[i]) && units.Count > 0) { units[units.Count - 1] += s[i]; continue; }
                units.Add(s[i].ToString());
                dirs.Add(Dir(s[i]));
            }
            for (int i = 0; i < dirs.Count; i++)
            {
                if (dirs[i] != 'N') continue;
                int a = i - 1, b = i + 1;
                while (a >= 0 && dirs[a] == 'N') a--;
                while (b < dirs.Count && dirs[b] == 'N') b++;
                char d = a >= 0 && b < dirs.Count && dirs[a] == 'L' && dirs[b] == 'L' ? 'L' : 'R';
                for (int k = i; k < b; k++) dirs[k] = d;
            }
            // Runs in reverse order; RTL runs reversed (brackets mirrored), LTR runs kept as they are.
            var sb = new StringBuilder(s.Length);
            for (int end = units.Count; end > 0;)
            {
                int start = end - 1;
                while (start > 0 && dirs[start - 1] == dirs[end - 1]) start--;
                if (dirs[start] == 'L')
                    for (int k = start; k < end; k++) sb.Append(units[k]);
                else
                    for (int k = end - 1; k >= start; k--)
                    {
                        int m = units[k].Length == 1 ? Mirrors.IndexOf(units[k][0]) : -1;
                        sb.Append(m >= 0 ? Mirrors[m ^ 1].ToString() : units[k]);
                    }
                end = start;
            }
            return sb.ToString();
        }
    }
}
