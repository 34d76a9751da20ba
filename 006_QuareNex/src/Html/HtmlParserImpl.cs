/*
 * Reads an HTML file as Shift_JIS and splits it into a tree of Tag nodes under a synthetic #root
 * node, caching whichever node ends up first under that root. Setting HtmlFilePath clears the
 * cached text, tree and count, so GetHtmlTag must follow it; later calls return the cached tag
 * without reading again. Parse recurses once per opening tag that may hold content and returns the
 * index where its caller should resume. Each comment, declaration, element and text node added
 * raises TagCount.
 */
using System;
using System.IO;
using System.Text;
using QuareNex.Exception;

namespace QuareNex.Html
{
    public class HtmlParserImpl : HtmlParserIF
    {
        private string _htmlFilePath, _htmlText;
        private Tag _htmlTag;
        private int _tagCount;

        public string HtmlFilePath
        {
            set
            {
                // Clearing everything here is what forces the next GetHtmlTag call to read and
                // parse the new file.
                _htmlFilePath = value;
                _htmlText = null;
                _htmlTag = null;
                _tagCount = 0;
            }
        }

        public int TagCount
        {
            get
            {
                return _tagCount;
            }
        }

        /// <summary>
        /// HTMLのルートタグを作成する
        /// </summary>
        /// <returns></returns>
        public Tag GetHtmlTag()
        {
            if (_htmlTag != null)
            {
                return _htmlTag;
            }

            // An unset path is reported as NullReferenceException, thrown explicitly before any
            // file access.
            if (_htmlFilePath == null)
            {
                throw new NullReferenceException();
            }

            if (!File.Exists(_htmlFilePath))
            {
                throw new FileNotFoundException();
            }

            _htmlText = File.ReadAllText(_htmlFilePath, Encoding.GetEncoding("Shift_JIS"));
            // The root gets empty text and the name "#root" and is never returned; it only gathers
            // the top-level nodes.
            Tag root = new Tag("", "#root");
            Parse(root, 0);

            // A file with no '<' at all produces no child here, because the text branch adds no
            // node when no later '<' exists.
            if (root.Children.Count == 0)
            {
                throw new ConversionException("該当ファイルにはhtmlタグが存在しません。");
            }

            // The first child is taken as is, so a leading comment, declaration or text node is
            // returned instead of an html element.
            _htmlTag = root.Children[0];
            return _htmlTag;
        }

        /// <summary>
        /// HTMLを解析しタグ構造に分解する
        /// </summary>
        /// <returns></returns>
        public int Parse(Tag tag, int idx)
        {
            // Appends nodes to tag starting at idx until a closing tag ends this level or the text
            // runs out.
            bool doLoop = true;

            // An idx of -1 means trailing text was reached; it is returned up the recursion, so
            // every caller's loop also stops.
            while (doLoop && idx != -1 && idx < _htmlText.Length)
            {
                int nextIndex;
                string s;
                Tag sTag;

                char thisChar = _htmlText[idx];
                if (thisChar == '<')
                {
                    //タグ開始
                    char nextChar = _htmlText[idx + 1];
                    // Both branches read characters ahead of idx, so the text is expected to
                    // continue after the '<'.
                    if (nextChar == '!')
                    {
                        if (_htmlText[idx + 2] == '-')
                        {
                            //コメント開始
                            nextIndex = _htmlText.IndexOf("-->", idx) + 3;
                            // IndexOf finds the start of "-->", and adding 3 moves past it; "<!--
                            // a -->" at idx 0 gives nextIndex 10.
                            s = _htmlText.Substring(idx, nextIndex - idx);
                            sTag = new Tag(s, "#comment");
                            _tagCount++;
                            tag.AddChild(sTag);

                            //idxをコメントの後ろに移動
                            idx = nextIndex;
                        }
                        else
                        {
                            //"]>"までをひとつのタグとして取得
                            nextIndex = _htmlText.IndexOf("]>", idx);
                            // When no "]>" occurs anywhere after idx, the node ends at the next
                            // '>' inclusive; otherwise it runs through the first "]>" found.
                            nextIndex = nextIndex < 0 ? _htmlText.IndexOf('>', idx) + 1 : nextIndex + 2;
                            s = _htmlText.Substring(idx, nextIndex - idx);
                            sTag = new Tag(s, "#office");
                            _tagCount++;
                            tag.AddChild(sTag);
                            idx = nextIndex;
                        }
                    }
                    else if (nextChar == '/')
                    {
                        //このタグの終了。ループを抜ける
                        doLoop = false;
                        // The closing tag's name is not compared with the open tag; any closing
                        // tag ends this level, and idx moves past its '>' for the caller.
                        nextIndex = _htmlText.IndexOf('>', idx) + 1;
                        idx = nextIndex;
                    }
                    else
                    {
                        //タグ行全体を取ってタグを作る
                        nextIndex = _htmlText.IndexOf('>', idx);
                        // The length includes the '>', so s holds the whole opening tag, for
                        // example "<div class=\"a\">".
                        s = _htmlText.Substring(idx, nextIndex - idx + 1);
                        sTag = new Tag(s, null); //Tag名は内部で解決
                        _tagCount++;
                        tag.AddChild(sTag);
                        idx = nextIndex + 1;

                        // Self-closed tags and meta, link, br, img, hr and input tags (any case) get
                        // no children; other tags parse until a closing tag.
                        string ls = s.ToLowerInvariant();
                        // The checks search the lowercased tag text, so "<BR>" and "<br>" both
                        // match and get no children, while "<div>" recurses.
                        if (!s.EndsWith("/>")
                            && ls.IndexOf("<meta") < 0
                            && ls.IndexOf("<link") < 0
                            && ls.IndexOf("<br") < 0
                            && ls.IndexOf("<img") < 0
                            && ls.IndexOf("<hr") < 0
                            && ls.IndexOf("<input") < 0)
                        {
                            // The recursive call returns the index past this child's closing tag,
                            // or -1, and this loop continues from there.
                            idx = Parse(sTag, idx);
                        }
                        else
                        {
                            //再帰的なparse対象外のタグ(要素を持たないタグ)
                            sTag.IsEmpty = true;
                        }
                    }
                }
                else
                {
                    //text部
                    //次のタグ開始位置まで取ってタグにする
                    nextIndex = _htmlText.IndexOf('<', idx);
                    // Text after the last tag has no following '<', so IndexOf returns -1 and that
                    // text is dropped instead of becoming a node.
                    if (nextIndex > 0)
                    {
                        s = _htmlText.Substring(idx, nextIndex - idx);
                        sTag = new Tag(s, "#text");
                        _tagCount++;
                        tag.AddChild(sTag);
                        idx = nextIndex;

                        //直前のタグを登録
                        int chdCnt = tag.Children.Count;
                        // PreviousTag links the text to the sibling just before it, which exists
                        // only when this text is not the first child.
                        if (chdCnt > 1)
                        {
                            sTag.PreviousTag = tag.Children[chdCnt - 2];
                        }
                    }
                    else
                    {
                        //これ以上階層要素が取得できない
                        idx = -1;
                        doLoop = false;
                    }
                }
            }

            return idx;
        }
    }
}
