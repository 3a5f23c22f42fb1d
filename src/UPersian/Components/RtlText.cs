using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UPersian.Utils;

namespace UPersian.Components
{
    /// <summary>
    /// RtlText class for Rtl text support in unity
    /// </summary>
    [AddComponentMenu("UI/RtlText")]
    public class RtlText : Text
    {
        /// <summary>
        /// Original text without RTL support applied on it
        /// </summary>
        public string BaseText
        {
            get { return base.text; }
        }

        protected char LineEnding = '\n';

        /// <summary>
        /// Supported text with applied RtlFix on it
        /// </summary>
        public override string text
        {
            // Each read lays the text out again at the current rect size, so the result changes
            // when the rect is resized.
            get
            {
                string strText = base.text;
                cachedTextGenerator.Populate(strText, GetGenerationSettings(rectTransform.rect.size));
                // Returns null if the generator's lines are not a List.
                var lines = (cachedTextGenerator.lines as List<UILineInfo>);
                if (lines == null) return null;

                var finalText = "";
                for (var i = 0; i < lines.Count; i++)
                {
                    if (i < lines.Count - 1)
                    {
                        var start = lines[i].startCharIdx;
                        // The slice runs to the next line's start. For example, starts of 0 and 12
                        // give 12 characters.
                        var length = lines[i + 1].startCharIdx - lines[i].startCharIdx;
                        finalText += strText.Substring(start, length);
                        // Unity's wrap points become explicit breaks before RtlFix, unless the
                        // line already ends with one.
                        if (finalText.Length > 0 && finalText[finalText.Length - 1] != '\n' && finalText[finalText.Length - 1] != '\r')
                            finalText += LineEnding;
                    }
                    else
                    {
                        // line is either the last one, or single line if text has no, or altogether is no \n char
                        finalText += strText.Substring(lines[i].startCharIdx);
                    }
                }
                return finalText.RtlFix();
            }
            set
            {
                // Stores the raw string; RtlFix is only applied when the text is read.
                base.text = value;
            }
        }
    }
}
