// A small working replacement of the Arabic Support library's ArabicFixer, not the library itself,
// written from Unicode's Arabic presentation-form tables.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Letters that join only the letter before: they have an isolated and a final form.
        const string RightJoining = "آأؤإاةدذرزوىژ";
        // The alefs that follow lam in the lam-alef ligatures U+FEF5..U+FEFC, in their order.
        const string Alefs = "آأإا";
        // Each letter's isolated form; its final, initial and medial forms follow it.
        static readonly Dictionary<char, char> Isolated = new Dictionary<char, char>();
        static readonly Dictionary<char, char> Letters = new Dictionary<char, char>();

        static ArabicFixer()
        {
            int form = 0xFE80;
            for (char c = '\u0621'; c <= '\u064A'; c++)
            {
                if (c <= '\u063A' || c >= '\u0641')
                {
                    Add(c, form);
                    form += c == 'ء' ? 1 : RightJoining.IndexOf(c) >= 0 ? 2 : 4;
                }
            }
            Add('پ', 0xFB56);
            Add('چ', 0xFB7A);
            Add('ژ', 0xFB8A);
            Add('گ', 0xFB92);
        }

        static void Add(char letter, int isolated)
        {
            Isolated[letter] = (char)isolated;
            Letters[(char)isolated] = letter;
        }

        /// <summary>Shapes each line and turns it into left-to-right display order.</summary>
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            return string.Join("\n", str.Split('\n').Select(line => FixLine(line, showTashkeel, useHinduNumbers)));
        }

        static bool IsHaraka(char c) => c >= '\u064B' && c <= '\u0652';
        static bool JoinsBefore(char c) => Isolated.ContainsKey(c) && c != 'ء';
        static bool JoinsAfter(char c) => JoinsBefore(c) && RightJoining.IndexOf(c) < 0;

        // The index of the nearest character that is not a haraka, one step at a time.
        static int Neighbour(string s, int i, int step)
        {
            do i += step; while (i >= 0 && i < s.Length && IsHaraka(s[i]));
            return i;
        }

        static char At(string s, int i) => i >= 0 && i < s.Length ? s[i] : ' ';

        static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
        {
            string s = new string(line.Where(c => showTashkeel || !IsHaraka(c)).Select(c => Letters.TryGetValue(c, out char l) ? l : c).ToArray());
            var shaped = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                int next = Neighbour(s, i, 1);
                bool before = JoinsBefore(s[i]) && JoinsAfter(At(s, Neighbour(s, i, -1)));
                int alef = s[i] == 'ل' ? Alefs.IndexOf(At(s, next)) : -1;
                if (alef >= 0)
                {
                    shaped.Append((char)(0xFEF5 + 2 * alef + (before ? 1 : 0))).Append(s, i + 1, next - i - 1);
                    i = next;
                }
                else if (Isolated.TryGetValue(s[i], out char isolated))
                {
                    bool after = JoinsAfter(s[i]) && JoinsBefore(At(s, next));
                    shaped.Append((char)(isolated + (before ? 1 : 0) + (after ? 2 : 0)));
                }
                else
                {
                    shaped.Append(s[i]);
                }
            }
            char[] display = shaped.ToString().Reverse().ToArray();
            for (int i = 0; i < display.Length; i++)
            {
                // A run of Latin letters and digits keeps its own order, with what stands inside it.
                if (display[i] >= '\u0600' || !char.IsLetterOrDigit(display[i])) continue;
                int end = i;
                for (int j = i; j < display.Length && display[j] < '\u0600'; j++)
                {
                    if (char.IsLetterOrDigit(display[j])) end = j;
                }
                Array.Reverse(display, i, end - i + 1);
                i = end;
            }
            if (useHinduNumbers)
            {
                for (int i = 0; i < display.Length; i++)
                {
                    if (display[i] >= '0' && display[i] <= '9') display[i] = (char)(display[i] - '0' + 0x660);
                }
            }
            return new string(display);
        }
    }
}
