/*
 * Holds one named B2 macro style, made of a parameter map, a code body and two flags, and renders
 * it as a MACRO block for B2 output. ToB2String builds the text, and it returns an empty string
 * when NonOutput is set or the name is empty. Equality and hashing look only at the parameter map
 * and the code. They ignore the name, IsUsed and NonOutput.
 */
using System;
using System.Collections.Generic;

namespace CaldaRa.B2.Data
{
    /// <summary>B2マクロ用スタイル格納クラス</summary>
    public class B2MacroStyle
    {
        /// <summary>スタイル名</summary>
        private string _name = "";
        /// <summary>好きなパラメータ</summary>
        private Dictionary<string, string> _paramList = new Dictionary<string, string>();
        /// <summary>コード部が使われたかどうか</summary>
        private bool _isUsed;
        /// <summary>出力しないかどうか</summary>
        private bool _nonOutput;
        /// <summary>コード部</summary>
        private string _code = null;
        /// <summary>コンストラクタ</summary>
        /// <param name="styleName">スタイル名</param>
        public B2MacroStyle(string styleName)
        {
            // Only the name is set here; the parameter map starts empty, the code stays null and
            // both flags are false.
            this._name = styleName;
        }
        /// <summary>コンストラクタ</summary>
        public B2MacroStyle()
        { }

        public string Name {
            get { return this._name; }
            set { this._name = value; }
        }
        public bool IsUsed {
            get { return this._isUsed; }
            set { this._isUsed = value; }
        }
        public bool NonOutput {
            get { return this._nonOutput; }
            set { this._nonOutput = value; }
        }
        public Dictionary<string, string> ParamList {
            get { return this._paramList; }
            set { this._paramList = value; }
        }
        public string Code {
            get { return this._code; }
            set { this._code = value; }
        }
        /// <summary>B2に記述するクラス文字列表記を出力する</summary>
        /// <returns>クラス文字列表記</returns>
        public string ToB2String()
        {
            //出力しない設定(スタイルが使われていないとき等)はなにも返さない
            if (this._nonOutput || string.IsNullOrEmpty(this._name)) { return ""; }
            // Example: name "S", one parameter k→"v", null code gives "MACRO S(k=\"v\")
            // {\r\n<J></J>\r\n}\r\n".
            string text = "";
            //■マクロ名
            text += "MACRO " + this._name + "(";
            // Each pair is appended as Key="Value" with nothing between consecutive pairs, in the
            // dictionary's enumeration order.
            foreach (KeyValuePair<string, string> set in this._paramList)
            {
                text += set.Key + "=\"" + set.Value + "\"";
            }
            text += ") {";
            text += "\r\n";
            // A null or empty code body is written as the placeholder "<J></J>", so the macro body
            // is never blank.
            if (string.IsNullOrEmpty(this._code))
            {
                text += "<J></J>\r\n";
            }
            else
            {
                text += this._code + "\r\n";
            }
            text += "}\r\n";
            return text;
        }
        //等値
        public static bool operator ==(B2MacroStyle x, B2MacroStyle y)
        {
            //----------------------------------
            //両方ともnullならtrue
            //どちらかがnull値ならfalse
            //値なら等価演算
            //----------------------------------
            bool xNull, yNull;
            // ReferenceEquals is used so the null checks do not call this operator again and
            // recurse.
            xNull = object.ReferenceEquals(x, null);
            yNull = object.ReferenceEquals(y, null);
            if (xNull && yNull) return true;
            if (xNull || yNull) return false;
            return x.Equals(y);
        }
        //不等値
        public static bool operator !=(B2MacroStyle x, B2MacroStyle y)
        {
            //----------------------------------
            //両方ともnullならfalse
            //どちらかがnull値ならtrue
            //値なら不等価演算
            //----------------------------------
            bool xNull, yNull;
            xNull = object.ReferenceEquals(x, null);
            yNull = object.ReferenceEquals(y, null);
            if (xNull && yNull) return false;
            if (xNull || yNull) return true;
            return !x.Equals(y);
        }
        //Equals
        public override bool Equals(object obj)
        {
            // Only objects of exactly this runtime type can be equal; a derived type never
            // matches.
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            B2MacroStyle p = (B2MacroStyle)obj;
            //パラメータリスト数が違う
            if (this._paramList.Count != p._paramList.Count) { return false; }
            //全要素の列挙子
            IEnumerator<KeyValuePair<string, string>> thisNum = this._paramList.GetEnumerator();
            // The two maps are walked in step, so pairs are compared position by position in
            // enumeration order, not by key lookup.
            IEnumerator<KeyValuePair<string, string>> objNum = p._paramList.GetEnumerator();
            ////全件捜査ループ
            while (thisNum.MoveNext())
            {
                //objの要素がない時は異常
                if (!objNum.MoveNext()) { return false; }
                //要素が違ったら異常
                if (!thisNum.Current.Equals(objNum.Current)) { return false; }
            }
            // String == compares by value; two null codes are equal, but null and "" are not.
            return this._code == p._code;
        }
        //ハッシュコード
        public override int GetHashCode()
        {
            // This hashes the parameter entries and the code by value, matching Equals.
            int hash = this._code == null ? 0 : this._code.GetHashCode();
            // XOR makes the hash independent of the order in which pairs are enumerated.
            foreach (KeyValuePair<string, string> set in this._paramList)
            {
                hash ^= set.Key.GetHashCode() ^ (set.Value == null ? 0 : set.Value.GetHashCode());
            }
            return hash;
        }
        //文字列で返す
        public override string ToString()
        {
            // Gives a multi-line dump of the name, each parameter and the code. The flags are left
            // out.
            string text = "";
            text += "Name : " + this._name + "\r\n";
            text += "ParamList\r\n";
            foreach (KeyValuePair<string, string> set in this._paramList)
            {
                text += "Key : " + set.Key + " Value : " + set.Value + "\r\n";
            }
            text += "Code : " + this._code + "\r\n";
            return text;
        }
    }
}
