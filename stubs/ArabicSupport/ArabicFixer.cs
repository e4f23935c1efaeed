// Replacement for the ArabicSupport library (not the original), written from the game's callers
// and the Unicode tables: Arabic letters take their presentation forms (Arabic Presentation
// Forms-B) and the Arabic runs are reversed, so that a left-to-right text renderer shows them right.
using System.Collections.Generic;
using System.Linq;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Letters U+0621-U+063A and U+0641-U+064A with their joining: N joins neither side, R joins
        // only the letter before it, D both. In Forms-B each letter's forms follow one another from
        // U+FE80 in this order: isolated, final, and for D initial and medial.
        const string Letters = "\u0621\u0622\u0623\u0624\u0625\u0626\u0627\u0628\u0629\u062A\u062B\u062C\u062D\u062E\u062F\u0630\u0631\u0632\u0633\u0634\u0635\u0636\u0637\u0638\u0639\u063A"
            + "\u0641\u0642\u0643\u0644\u0645\u0646\u0647\u0648\u0649\u064A";
        const string Joining = "NRRRRDRDRDDDDDRRRRDDDDDDDD" + "DDDDDDDRRD";
        const char Lam = '\u0644', Tatweel = '\u0640';
        static readonly Dictionary<char, int> Isolated = new Dictionary<char, int>();
        // Lam followed by alef with madda, hamza above, hamza below or plain alef: isolated ligature, final after it.
        static readonly Dictionary<char, int> LamAlef = new Dictionary<char, int> { ['\u0622'] = 0xFEF5, ['\u0623'] = 0xFEF7, ['\u0625'] = 0xFEF9, ['\u0627'] = 0xFEFB };

        static ArabicFixer()
        {
            int code = 0xFE80;
            for (int i = 0; i < Letters.Length; i++)
            {
                Isolated[Letters[i]] = code;
                code += Joining[i] == 'N' ? 1 : Joining[i] == 'R' ? 2 : 4;
            }
        }

        public static string Fix(string str) => Fix(str, true, false);

        /// <summary>Text with no Arabic comes back unchanged; tashkeel is kept or dropped, and 0-9
        /// become Arabic-Indic digits when asked.</summary>
        public static string Fix(string text, bool showTashkeel, bool useHinduNumbers)
        {
            if (text == null || !text.Any(IsArabic)) return text;
            return string.Join("\n", text.Split('\n').Select(line => FixLine(line, showTashkeel, useHinduNumbers)));
        }

        static bool IsArabic(char c) => c >= '\u0600' && c <= '\u06FF' || c >= '\uFE70' && c <= '\uFEFF';
        static bool IsMark(char c) => c >= '\u064B' && c <= '\u0652' || c == '\u0670';
        static char Join(char c) => c == Tatweel ? 'D' : Isolated.ContainsKey(c) ? Joining[Letters.IndexOf(c)] : 'N';

        static int Neighbour(List<char> chars, int i, int step)
        {
            for (i += step; i >= 0 && i < chars.Count; i += step) if (!IsMark(chars[i])) return i;
            return -1;
        }

        static bool JoinsBefore(List<char> chars, int i)
        {
            int p = Neighbour(chars, i, -1);
            return Join(chars[i]) != 'N' && p >= 0 && Join(chars[p]) == 'D';
        }

        static bool JoinsAfter(List<char> chars, int i)
        {
            int n = Neighbour(chars, i, 1);
            return Join(chars[i]) == 'D' && n >= 0 && Join(chars[n]) != 'N';
        }

        static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
        {
            var chars = line.Where(c => showTashkeel || !IsMark(c))
                .Select(c => useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c).ToList();
            var clusters = new List<string>();
            for (int i = 0; i < chars.Count; i++)
            {
                char c = chars[i];
                int next = Neighbour(chars, i, 1);
                if (IsMark(c) && clusters.Count > 0) clusters[clusters.Count - 1] += c;
                else if (c == Lam && next >= 0 && LamAlef.TryGetValue(chars[next], out int ligature))
                {
                    clusters.Add(((char)(ligature + (JoinsBefore(chars, i) ? 1 : 0))).ToString() + new string(chars.Skip(i + 1).Take(next - i - 1).ToArray()));
                    i = next;
                }
                else if (Isolated.TryGetValue(c, out int form))
                {
                    bool before = JoinsBefore(chars, i), after = JoinsAfter(chars, i);
                    clusters.Add(((char)(form + (before && after ? 3 : after ? 2 : before ? 1 : 0))).ToString());
                }
                else clusters.Add(c.ToString());
            }
            return string.Concat(VisualOrder(clusters));
        }

        /// <summary>The line reads right to left: its runs come in reverse order, the Arabic ones
        /// reversed, the Latin letters and the numbers left as they are.</summary>
        static IEnumerable<string> VisualOrder(List<string> clusters)
        {
            var ltr = clusters.Select(c => char.IsDigit(c[0]) || char.IsLetter(c[0]) && !IsArabic(c[0])).ToArray();
            for (int i = 0; i < clusters.Count; i++)
            {
                if (ltr[i] || char.IsLetterOrDigit(clusters[i][0])) continue;
                int a = i - 1, b = i + 1;
                while (a >= 0 && !char.IsLetterOrDigit(clusters[a][0])) a--;
                while (b < clusters.Count && !char.IsLetterOrDigit(clusters[b][0])) b++;
                ltr[i] = a >= 0 && b < clusters.Count && ltr[a] && ltr[b];
            }
            var runs = new List<(bool ltr, List<string> items)>();
            for (int i = 0; i < clusters.Count; i++)
            {
                if (i == 0 || ltr[i] != ltr[i - 1]) runs.Add((ltr[i], new List<string>()));
                runs[runs.Count - 1].items.Add(clusters[i]);
            }
            runs.Reverse();
            return runs.SelectMany(r => r.ltr ? r.items : Enumerable.Reverse(r.items));
        }
    }
}
