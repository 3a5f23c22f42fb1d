/*
 * Extension helpers for right-to-left text that fix Persian letters for display and detect
 * Arabic-script characters.
 */
namespace UPersian.Utils
{
    public static class UPersianUtils
    {
        /// <summary>
        /// Two Persian letters are swapped for forms that ArabicFixer handles before it shapes the
        /// string, and afterwards one shaped form is mapped back.
        /// </summary>
        public static string RtlFix(this string str)
        {
            str = str.Replace('ی', 'ﻱ');
            str = str.Replace('ک', 'ﻙ');
            str = ArabicSupport.ArabicFixer.Fix(str, true, false);
            str = str.Replace('ﺃ', 'آ');
            return str;
        }

        /// <summary>
        /// Returns true if any character lies in the Arabic block or in Arabic Presentation
        /// Forms-B; an empty string gives false.
        /// </summary>
        public static bool IsRtl(this string str)
        {
            bool isRtl = false;
            foreach (var c in str)
            {
                if (c >= 0x600 && c <= 0x6FF || c >= 0xFE70 && c <= 0xFEFF)
                {
                    isRtl = true;
                    break;
                }
            }
            return isRtl;
        }
    }
}
