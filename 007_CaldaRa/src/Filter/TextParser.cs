/*
 * Splits a paragraph's raw text into a flat run of TextItem children: text runs, command start
 * tags with their attribute text, command end tags, and a paragraph style name. ParaText must be
 * set before Parse is called. Parse walks the text with a single index, and the two private
 * scanners find the next '<' or '>' that has no backslash before it, so a backslash keeps either
 * character as text. Items are appended to the paragraph in the order they appear.
 */
using CaldaRa.Filter.Data;

namespace CaldaRa.Filter
{
    /// <summary>
    /// Line / Command ™∫¿º…‰
    /// </summary>
    public class TextParser
    {
        // ™∫§iºœÒÜ
        private string _paraText;

        public TextParser()
        {
        }

        /// <summary>
        /// ÀÕ∫uµÿ¿÷P
        /// </summary>
        /// <returns></returns>
        public bool Parse(TextParagraph para)
        {
            // isRemain turns false once the last text run is consumed; idx becomes -1 when the
            // scan after a BOM finds no more tags, which also ends the loop. An empty ParaText
            // adds nothing and returns true.
            bool isRemain = true;
            int idx = 0;
            while (isRemain && (idx != -1 && idx <= _paraText.Length - 1))
            {
                char ch = _paraText[idx];
                if (ch == '<')
                {
                    // A '<' as the last character cannot start a tag, so parsing fails; items
                    // already added to para stay there.
                    if (idx + 1 >= _paraText.Length)
                    {
                        return false;
                    }
                    // ¶∆§¿¶§§Î
                    switch (_paraText[idx + 1])
                    {
                        case '"':
                            // Style tag of the form <"Name">: for <"Body"> at idx 0, end is 7,
                            // start is 2 and length is 7-0-3 = 4, giving Body. With no '>' left,
                            // end is -1 and the length goes negative, so parsing fails.
                            int end = GetNextEndTagIndex(_paraText, idx);
                            int startPos = idx + 2;
                            int length = end - idx - 3;
                            if (startPos < 0 || length <= 0)
                            {
                                return false;
                            }
                            string styleName = _paraText.Substring(startPos, length);
                            // Only the first style tag sets the paragraph style, and only if para
                            // has none yet; later style tags are consumed and dropped.
                            if (para.StyleName == null || para.StyleName.Length <= 0)
                            {
                                para.StyleName = styleName;
                            }
                            idx = end + 1;
                            break;

                        case '/':
                            // <//Command> ¿ΩÄ¸•É•Î•…Ω‡§Î•⁄°º•∏ ––ΩÕÊ°ˆ
                            end = GetNextEndTagIndex(_paraText, idx);
                            // For </Cmd> at idx 0, end is 5, so the name starts at 2 and runs
                            // 5-0-2 = 3 characters: Cmd.
                            startPos = idx + 2;
                            length = end - idx - 2;        // '>'§œ§Ë§Î
                            if (startPos < 0 || length <= 0)
                            {
                                return false;
                            }
                            string commandName = _paraText.Substring(startPos, length);
                            TextItem item = new TextItem(ItemType.CommandEnd);
                            item.Name = commandName;
                            para.AddChild(item);
                            idx = end + 1;
                            break;

                        default:
                            // <Command param="value"> §‰ <Command>
                            // ¿ΩÄ¸•É•Î•…Ω‡§Î•⁄°º•∏ ––ΩÕÊ°ˆ
                            end = GetNextEndTagIndex(_paraText, idx);
                            // For <Font size="3"> at idx 0, end is 14, so the 13 characters from
                            // index 1 give Font size="3", which is split below.
                            startPos = idx + 1;
                            length = end - idx - 1;        // '>'§œ§Ë§Î
                            if (startPos < 0 || length <= 0)
                            {
                                return false;
                            }
                            commandName = _paraText.Substring(startPos, length);

                            // ΩÈœÕµÿ§À§œ§Î∞˙§Íª—≤Ú
                            string name = "";
                            string attr = "";
                            // Splits at the first space only: everything after it, further spaces
                            // included, goes unparsed into AttrText, and a tag with no space gets
                            // an empty AttrText.
                            if (commandName.Contains(" "))
                            {
                                int spaceIdx = commandName.IndexOf(" ");
                                name = commandName.Substring(0, spaceIdx);
                                attr = commandName.Substring(spaceIdx + 1);
                            }
                            else
                            {
                                name = commandName;
                            }

                            TextItem item2 = new TextItem(ItemType.CommandStart);
                            item2.Name = name;
                            item2.AttrText = attr;
                            para.AddChild(item2);

                            // end §œ≤˘√‹ﬂˆ§∑§∆§§§Î§Ú≈Ú§π§ø§·"<Command>"§Àª—≤Ú§µ§Ï§ø
                            idx = end + 1;             // '>'§◊§ﬂ
                            break;
                    }
                }
                else if (_paraText[idx] == '\ufeff')
                {
                    // ø‚Ω ±£»÷°ˆ§Ú°ÒOP§À@Remark rm28a §—-1□U5□U1Ê°Ò§À§Ì§ø§ØÊ°ˆØ@
                    // Text
                    int start = GetNextStartTagIndex(_paraText, idx);
                    // The U+FEFF character itself is dropped. The text after it, up to the next
                    // tag, becomes one Text item; when no tag is left, the rest of the string does
                    // and parsing stops.
                    if (start < 0 && _paraText.Length > idx + 1)
                    {
                        string text = _paraText.Substring(idx + 1, _paraText.Length - idx - 1);
                        TextItem item = new TextItem(ItemType.Text);
                        item.Text = text;
                        para.AddChild(item);
                        isRemain = false;
                    }
                    else
                    {
                        // Nothing is added when a tag follows the BOM directly; when the BOM is
                        // the last character, start is -1, and assigning it to idx ends the loop.
                        if (start - idx > 1)
                        {
                            string text = _paraText.Substring(idx + 1, start - idx - 1);
                            TextItem item = new TextItem(ItemType.Text);
                            item.Text = text;
                            para.AddChild(item);
                        }
                        idx = start;
                    }
                }
                else
                {
                    // Text
                    int start = GetNextStartTagIndex(_paraText, idx);
                    // start cannot be 0 here, since text[idx] is not '<', so a positive start is a
                    // tag after idx; e.g. in ab<X> from idx 0, start is 2 and the Text item is ab.
                    if (start > 0)
                    {
                        string text = _paraText.Substring(idx, start - idx);
                        TextItem item = new TextItem(ItemType.Text);
                        item.Text = text;
                        para.AddChild(item);
                        idx = start;
                    }
                    else
                    {
                        string text = _paraText.Substring(idx, _paraText.Length - idx);
                        TextItem item = new TextItem(ItemType.Text);
                        item.Text = text;
                        para.AddChild(item);
                        isRemain = false;
                        continue;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// §±§Œ¿ƒ◊§À§Ú§Î°»’≤°…§Ë§Íº⁄§ØªººÎπ ´ ¿ª—≤Ú°…√÷∂Ú°Ò§Œª—≤Ú§Úª˛Ø∂§π§Î°Ô∑Òª‹ ‡
        /// </summary>
        /// <param name="text"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        private int GetNextStartTagIndex(string text, int idx)
        {
            // Searches forward from idx for a '<' whose previous character is not a backslash,
            // returning its index or -1. E.g. in a\<b<c from 0, the '<' at 2 is skipped and 4 is
            // returned.
            int curIdx = idx;
            int start;
            while ((start = text.IndexOf('<', curIdx)) >= 0)
            {
                if (start < 0)
                {
                    return -1;
                }

                if (text[start - 1] == '\\')
                {
                    curIdx = start + 1;
                    continue;
                }
                else
                {
                    return start;
                }
            }
            return -1;
        }

        /// <summary>
        /// §±§Œ¿ƒ◊§À§Ú§Î°»æ˝ª˛±‹§»ºÈœÍ∫˜¿ƒ °…¿Ω§Øª—≤Ú§ÀΩ–æ˙§π§Î°Ô
        /// </summary>
        /// <param name="text"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        private int GetNextEndTagIndex(string text, int idx)
        {
            // Does the same for '>': returns the first '>' at or after idx without a backslash
            // before it, or -1. The backslash stays in the tag text, because the callers take
            // substrings directly.
            int curIdx = idx;
            int end;

            while ((end = text.IndexOf('>', curIdx)) >= 0)
            {
                if (end < 0)
                {
                    return -1;
                }

                if (text[end - 1] == '\\')
                {
                    curIdx = end + 1;
                    continue;
                }
                else
                {
                    return end;
                }
            }
            return -1;
        }

        #region ---------------∏Ì¿ÍªºÎπ ---------------------

        /// <summary>
        /// The parser keeps no other state, so assigning new text lets the same instance parse
        /// another paragraph.
        /// </summary>
        public string ParaText
        {
            get
            {
                return _paraText;
            }
            set
            {
                _paraText = value;
            }
        }

        #endregion
    }
}
