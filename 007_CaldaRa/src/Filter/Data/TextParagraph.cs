/*
 * Holds one paragraph as an ordered list of text and command items, and tidies its commands in
 * place before it is written out. Clean walks the items once. For each visible command start it
 * finds the matching end and merges that span with a directly following span of the same name and
 * attributes, by flagging the end and the next start with DisOutput; nested duplicates inside a
 * span are flagged the same way. The private search helpers skip items that are already flagged,
 * so every flag set earlier in the pass changes what later searches match. ChangeLineAttrOrder
 * moves a leading J item in front of a G item, and ToString and ToB2String write the style name
 * followed by each item.
 */
using System;
using System.Collections.Generic;

namespace CaldaRa.Filter.Data
{
    /// <summary>
    /// テキスト項目のコレクションを保持するクラス
    /// </summary>
    public class TextParagraph
    {
        /// <summary>
        /// スタイル名を取得する<br/>
        /// 行にSTYLE属性(Word標準スタイルのh1-h5)が無い場合、
        /// および 表スタイルでない場合は 空文字列を返す
        /// </summary>
        private string _styleName;

        /// <summary>
        /// TextItemのコレクションを取得する
        /// </summary>
        private List<TextItem> _children = new List<TextItem>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="lineText">文字列</param>
        public TextParagraph(String lineText)
        {
        }
        /// <summary>
        /// 既定コンストラクタ
        /// </summary>
        public TextParagraph() : this("") { }

        /// <summary>
        /// クリーニング　
        /// </summary>
        public void Clean()
        {
            // 数式判定
            bool isMath = false;

            // isMath stays true from a MATH start until the MATH end test at the top of the loop
            // clears it. Every command start met in between is left untouched.
            for (int ii = 0; ii < this._children.Count; ii++)
            {
                // 数式終了
                if (this._children[ii].Type == ItemType.CommandEnd && this._children[ii].Name == "MATH")
                {
                    isMath = false;
                    continue;
                }

                // Only visible command starts take part. G, RUB2, KG, KD, KP and RUB starts are
                // never merged, and ends and text items are passed over here.
                if (this._children[ii].Type == ItemType.CommandStart &&
                    !this._children[ii].DisOutput && 
                    this._children[ii].Name != "G" &&
                     this._children[ii].Name != "RUB2" && 
                     this._children[ii].Name != "KG" && 
                     this._children[ii].Name != "KD" && 
                     this._children[ii].Name != "KP" &&
                     this._children[ii].Name != "RUB" )
                {
                    // 数式判定
                    if (this._children[ii].Name == "MATH")
                    {
                        // This branch is always true under the outer CommandStart test; isMath
                        // is cleared by the MATH end check at the top of the loop.
                        if (this._children[ii].Type == ItemType.CommandStart)
                        {
                            // Back-to-back formulas are joined: when this MATH start directly
                            // follows a MATH end, both are flagged. For example, with a MATH end
                            // at 4 and a MATH start at 5, both get flagged when ii is 5.
                            if (ii != 0 && this._children[ii - 1].Type == ItemType.CommandEnd && this._children[ii - 1].Name == "MATH")
                            {
                                this._children[ii].DisOutput = true;
                                this._children[ii - 1].DisOutput = true;
                            }
                            isMath = true;
                            continue;
                        }
                        else if (this._children[ii].Type == ItemType.CommandEnd)
                        {
                            isMath = false;
                            continue;
                        }
                    }

                    // 数式内は何もしない
                    if (isMath)
                        continue;

                    // A C start whose attribute text begins with a slash acts as a switch point.
                    // If it is the last item, Clean returns and the pass ends. If the next item is
                    // a C without a leading slash, and the nearest earlier visible C start has the
                    // same attribute text as that next item, the slash item and the next item are
                    // both flagged. When the attributes differ, the slash item goes on to the
                    // general merge below.
                    if (this._children[ii].Name == "C")
                    {
                        // C属性で「/」から開始しない場合
                        if (!this._children[ii].AttrText.StartsWith("/"))
                        {
                            continue;
                        }

                        // 最後の範囲のC属性終了はループを抜ける
                        if ((ii + 1) > this._children.Count - 1)
                        {
                            // ループ終了
                            return;
                        }

                        // 次がC属性開始ではない場合
                        if (this._children[ii + 1].Name != "C" || this._children[ii + 1].AttrText.StartsWith("/"))
                        {
                            continue;
                        }

                        // C属性の開始を遡る
                        int cStartIdx = this.GetPrevStartCommandIndex(0, ii - 1, this._children[ii].Name);
                        // The backward search runs from index 0 up to just before the slash item.
                        // Since it compares only type, name and the flag, it may also land on an
                        // earlier slash-prefixed C start.
                        if (cStartIdx == -1)
                        {
                            continue;
                        }

                        // C属性開始が直前にあるなら
                        if (this._children[cStartIdx].AttrText == this._children[ii + 1].AttrText)
                        {
                            // 切り替えCの終了コマンドと開始直前Cの開始コマンドを削除
                            this._children[ii].DisOutput = true;
                            this._children[ii + 1].DisOutput = true;
                            continue;
                        }
                    }

                    // コマンド終了箇所を取得する
                    int idx = ii + 1;
                    // Each round of this loop finds the end of the current span, flags nested
                    // duplicates inside it, and then looks past that end for a continuing start.
                    // For example, with items [X a][t1][/X][X a][t2][/X] at 0..5, the first round
                    // gives endIdx 2 and nextIdx 3, so 2 and 3 are flagged. The next round resumes
                    // at 4, finds end 5 and stops when nothing follows.
                    while (true)
                    {
                        int endIdx = 0;
                        int nextIdx = 0;
                        // GetEndCommandIndex ignores flagged items, so an end flagged in an
                        // earlier round is stepped over and the next visible end of the same name
                        // is found.
                        if ((endIdx = this.GetEndCommandIndex(idx, this._children[ii].Name)) == -1)
                        {
                            break;
                        }

                        // コマンド開始終了の間のコマンドを削除する
                        this.CleanRange(idx, endIdx, this._children[ii].Name, this._children[ii].AttrText);
                        // A text item between the end and the next start stops the merge, because
                        // the continuing search returns -1 at the first text item. Other commands
                        // in between are stepped over.
                        int nextStartIdx = this.GetContinuingCommandIndex(endIdx + 1, this._children[ii].Name, this._children[ii].AttrText);
                        nextIdx = nextStartIdx;
                        // The merge is refused in two cases. One is when joining would leave a
                        // protected command cut across the range from ii to the next span's end.
                        // The other applies to UL, IDX, SFX, TAYO and WARI spans, when a KG start
                        // lies in that range. When nextStartIdx is -1, the short-circuit keeps the
                        // other two tests from running.
                        if (nextStartIdx == -1 || 
                            this.IsExistCommandFragment(ii, this.GetEndCommandIndex(nextIdx + 1, this._children[ii].Name)) ||
                            this.IsExistKGCommand(ii, this.GetEndCommandIndex(nextIdx + 1, this._children[ii].Name), this._children[ii].Name))
                        {
                            break;
                        }
                        this._children[endIdx].DisOutput = true;
                        this._children[nextIdx].DisOutput = true;
                        idx = nextIdx + 1;
                    }
                }
            }
        }

        /// <summary>
        /// 途中にコマンド欠落が無いか確認する
        /// </summary>
        /// <param name="sIdx">開始番号</param>
        /// <param name="eIdx">最終番号</param>
        /// <returns>有無</returns>
        private bool IsExistCommandFragment(int sIdx, int eIdx)
        {
            // An empty or reversed range, including an eIdx of -1 from a failed end search, counts
            // as having no fragment.
            if (sIdx < 0 || eIdx < 0 || sIdx > eIdx)
            { 
                return false;
            }

            // These are the start indexes already claimed by ends seen during the backward walk.
            // If a second end resolves to the same start, the ends outnumber the starts in the
            // range.
            List<int> verCoList = new List<int>();

            // 末尾から遡る
            for (int i = eIdx; i >= sIdx; i--)
            {
                // コマンド終了アイテムで未出力の場合
                if (this._children[i].Type == ItemType.CommandEnd &&
                    !this._children[i].DisOutput &&
                    IsFragmentIllegalTagName(this._children[i].Name))
                {
                    // コマンド開始箇所を取得する
                    int startIdx = this.GetPrevStartCommandIndex(sIdx, i - 1, this._children[i].Name);
                    // An end with no visible start between sIdx and itself has its start outside
                    // the range, so merging would split it.
                    if (startIdx == -1 || verCoList.Contains(startIdx))
                    {
                        return true;
                    }
                    verCoList.Add(startIdx);
                    continue;
                }

                // コマンド開始アイテムで未出力の場合
                if (this._children[i].Type == ItemType.CommandStart &&
                    !this._children[i].DisOutput &&
                    this.IsFragmentIllegalTagName(this._children[i].Name))
                {
                    // コマンド終了箇所を取得する
                    int endIdx = this.GetEndCommandIndex(i + 1, this._children[i].Name);
                    // A start whose end lies past eIdx would be split by the merge. A start with
                    // no end anywhere gets -1 and is not counted here.
                    if (endIdx > eIdx)
                    {
                        return true;
                    }
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// 削除範囲に「KG」があるか確認する
        /// </summary>
        /// <param name="sIdx">開始番号</param>
        /// <param name="eIdx">最終番号</param>
        /// <param name="name">コマンド名「UL」「IDX」「SFX1(2)」「TAYO」「WARI」</param>
        /// <returns>有無</returns>
        private bool IsExistKGCommand(int sIdx, int eIdx,string name)
        {
            // An empty, reversed or -1-ended range reports no KG.
            if (sIdx < 0 || eIdx < 0 || sIdx > eIdx)
            {
                return false;
            }

            //指定外のコマンドなら
            if (!name.StartsWith("UL") && 
                !name.StartsWith("IDX") && 
                !name.StartsWith("SFX") &&
                name  != "TAYO" &&
                name  != "WARI" )
            {
                // Spans with any other command name may be merged across a KG.
                return false;
            }

            // 末尾から遡る
            for (int i = eIdx; i >= sIdx; i--)
            {
                // コマンド開始アイテムがあった場合は true を返す
                if (this._children[i].Type == ItemType.CommandStart &&
                    this._children[i].Name == "KG" )
                {
                    // Unlike the other searches, this one counts KG starts even when they are
                    // already flagged with DisOutput.
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 欠落してはいけない「終了/開始コマンド」を確認する
        /// </summary>
        /// <param name="name">タグ名</param>
        /// <returns>欠落してはいけない「終了/開始コマンド」なら「true」</returns>
        private bool IsFragmentIllegalTagName(string name)
        {
            // The prefix tests accept any name starting with IDX or SFX1, while TAYO, WARI, RUB
            // and S must match exactly. These names are the ones IsExistCommandFragment checks for
            // split pairs.
            if (name.StartsWith("IDX") ||
                name.StartsWith("SFX1") ||
                name == "TAYO" ||
                name == "WARI" ||
                name == "RUB" ||
                name == "S" )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定範囲から逆方向に対象項目の開始コマンドを探す
        /// </summary>
        /// <param name="sIdx">開始番号</param>
        /// <param name="eIdx">最終番号</param>
        /// <param name="name">名前</param>
        /// <returns>番号</returns>
        private int GetPrevStartCommandIndex(int sIdx, int eIdx, string name)
        {
            // 末尾から遡る
            for (int i = eIdx; i >= sIdx; i--)
            {
                // 開始アイテムが見つかった場合、そのインデックスを返す
                if (this._children[i].Type == ItemType.CommandStart &&
                    this._children[i].Name == name &&
                    !this._children[i].DisOutput)
                {
                    // The nearest match wins because the scan runs from eIdx down to sIdx. An eIdx
                    // below sIdx, such as -1 when the caller sits at index 0, skips the loop and
                    // gives -1.
                    return i;
                }
            }
            // 見つからなかった場合は -1 を返却する
            return -1;
        }

        /// <summary>
        /// 指定位置から対象項目の終了コマンドのインデックスを取得する
        /// </summary>
        /// <param name="idx">番号</param>
        /// <param name="name">名前</param>
        /// <returns>番号</returns>
        private int GetEndCommandIndex(int idx, string name)
        {
            // 開始アイテムの数をカウントする
            int stCount = 0;

            // This counts depth for nested spans of the same name. For example, from idx the items
            // [X start][X end][X end] raise the count to 1, lower it back to 0, and then return
            // the index of the second end. An idx at or past the list's end returns -1.
            for (int i = idx; i < this._children.Count; i++)
            {
                // 終了コマンドアイテムが存在した場合
                // コマンド開始アイテム数が 0 であれば、そのインデックスを返却する
                // 0 でなければ、カウントを一つ減算する
                if (this._children[i].Type == ItemType.CommandEnd &&
                    this._children[i].Name == name &&
                    !this._children[i].DisOutput)
                {
                    if (stCount > 0)
                    {
                        stCount--;
                    }
                    else
                    {
                        return i;
                    }
                }

                // コマンド開始アイテムが存在した場合
                // コマンド開始アイテム数に 1 を加算する
                if (this._children[i].Type == ItemType.CommandStart &&
                    this._children[i].Name == name &&
                    !this._children[i].DisOutput)
                {
                    stCount++;
                }
            }

            // 見つからなかった場合は -1 を返却する
            return -1;
        }

        /// <summary>
        /// 指定位置から対象項目で、開始終了の間のコマンドのアイテムを解除する
        /// </summary>
        /// <param name="sIdx">開始番号</param>
        /// <param name="eIdx">最終番号</param>
        /// <param name="name">名前</param>
        /// <param name="attrText">属性文字列</param>
        private void CleanRange(int sIdx, int eIdx, string name, string attrText)
        {
            // 指定された末尾まで繰り返す
            for (int i = sIdx; i < eIdx; i++)
            {
                // 対象項目のコマンド開始アイテムが未出力で見つかった場合
                if (this._children[i].Type == ItemType.CommandStart &&
                    this._children[i].Name == name &&
                    this._children[i].AttrText == attrText &&
                    !this._children[i].DisOutput)
                {
                    // 対応する終了コマンドがあれば開始と終了を出力しない
                    int clsEdIdx = 0;
                    // eIdx is exclusive, so the span's own end is never touched here. Because eIdx
                    // is the first end at depth zero, a nested start inside the span pairs with an
                    // end before eIdx, and both are flagged together.
                    if ((clsEdIdx = this.GetEndCommandIndex(i + 1, name)) != -1)
                    {
                        this._children[i].DisOutput = true;
                        this._children[clsEdIdx].DisOutput = true;
                    }
                }
            }
        }

        /// <summary>
        /// 指定位置から対象項目のコマンドが出るか検索
        /// </summary>
        /// <param name="idx">開始番号</param>
        /// <param name="name">名前</param>
        /// <param name="attrText">属性文字列</param>
        /// <returns>対象項目のコマンド</returns>
        private int GetContinuingCommandIndex(int idx, string name, string attrText)
        {
            // 指定位置からアイテム末尾まで繰り返す
            for (int i = idx; i < this._children.Count; i++)
            {
                // テキストアイテムがあった場合は -1 を返却する
                if (this._children[i].Type == ItemType.Text)
                {
                    return -1;
                }

                // 対象項目のコマンド開始アイテムが未出力の場合、そのインデックスを返却する
                if (this._children[i].Type == ItemType.CommandStart &&
                    !this._children[i].DisOutput &&
                    this._children[i].Name == name &&
                    this._children[i].AttrText == attrText)
                {
                    // The attribute text must match exactly, so a start of the same name with
                    // other attributes is stepped over and the scan continues.
                    return i;
                }
            }
            // 見つからなかった場合は -1 を返却する
            return -1;
        }

        /// <summary>
        /// テキスト項目を追加する
        /// </summary>
        /// <param name="child">テキスト項目</param>
        public void AddChild(TextItem child)
        {
            // Items are appended in order, and Clean and the index-based helpers rely on that
            // order.
            this._children.Add(child);
        }

        /// <summary>
        /// 行頭の行属性を移動する
        /// </summary>
        public void ChangeLineAttrOrder()
        {
            // Childrenがnullである or 要素が1以下の場合は処理不要とみなす
            if (this._children == null || this._children.Count <= 1)
            {
                // The null test matters because the Children setter can replace the list with
                // null.
                return;
            }

            // 1番目のコマンドがG属性ではない場合は処理不要とみなす
            if (this._children[0].Name != "G")
            {
                return;
            }

            // 2番目のコマンドがJ属性ではない場合は処理不要とみなす
            if (this._children[1].Name != "J")
            {
                return;
            }
            // This swaps the first two items. For example, [G, J, T] becomes [J, G, J, T] after
            // the insert, and removing index 2 leaves [J, G, T].
            this._children.Insert(0, this._children[1]);
            this._children.RemoveAt(2);
        }

        /// <summary>
        /// スタイル名を取得する
        /// </summary>
        public string StyleName
        {
            get
            {
                return this._styleName;
            }
            set
            {
                this._styleName = value;
            }
        }

        /// <summary>
        /// テキスト項目コレクションを取得する
        /// </summary>
        public List<TextItem> Children
        {
            get
            {
                return this._children;
            }
            set
            {
                this._children = value;
            }
        }

        /// <summary>
        /// このインスタンスの値を文字列に変換する
        /// </summary>
        /// <returns>このインスタンスと等価の文字列</returns>
        override public string ToString()
        {
            string ret = "";
            ret += "StyleName : " + this._styleName + "\r\n";
            // Each item's own ToString text is appended directly, with no separator between items.
            // A null style name prints as nothing.
            this._children.ForEach(item => ret += item.ToString());
            return ret;
        }

        /// <summary>
        /// Bunkei2仕様書の表記でこのインスタンスの値を文字列に変換する
        /// </summary>
        /// <returns>このインスタンスと等価のBunkei2仕様書の表記の文字列</returns>
        public string ToB2String()
        {
            string ret = "";
            // The style wrapper is written only for a non-empty name, so null and "" both give
            // just the items' B2 text.
            if (!String.IsNullOrEmpty(this._styleName))
            {
                ret += "<\"" + this._styleName + "\">";
            }
            this._children.ForEach(item => ret += item.ToB2String());
            return ret;
        }
    }
}
