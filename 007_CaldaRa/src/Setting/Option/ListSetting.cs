/*
 * Stores the table (list) conversion options: cell style unit, importing tables separately,
 * reference and empty-cell sizes, and related switches. A new instance leaves the string fields
 * null and the flags false. Init fills in the working defaults. Equality and hashing cover every
 * option except ListStartID. That same field is also kept out of XML serialization.
 */
using System;
using CaldaRa.Configuration;
using System.Xml.Serialization;

namespace CaldaRa.Setting.Option
{
    public class ListSetting : ICloneable
    {
        /// <summary>
        /// The XmlIgnore on the ListStartID property keeps this value out of XmlSerializer output,
        /// so a deserialized instance holds whatever the constructor left, which is null.
        /// </summary>
        [NonSerialized()]
        private string _listStartID;
        private ListCellStyleUnit _styleUnit;
        private bool _impListAnother;
        private string _listB2Doc;
        private bool _cellSizeToNum;
        private string _refCharSize;
        private ListEmpty _empty;
        private string _emptySize;
        private bool _reduceList;
        private bool _specifyListStyleName;

        /// <summary>
        /// Fields stay at their type defaults until Init runs, so the string options are null here.
        /// </summary>
        public ListSetting()
        {

        }
        /// <summary>
        /// The defaults are start ID "AA", styling per cell, reference and empty sizes of "10.5
        /// pt", and reducing tables on; every other switch is off and the B2 document path is
        /// empty.
        /// </summary>
        public void Init()
        {
            _listStartID = "AA";
            _styleUnit = ListCellStyleUnit.Cell;
            _impListAnother = false;
            _listB2Doc = "";
            _cellSizeToNum = false;
            _refCharSize = "10.5 pt";
            _empty = ListEmpty.None;
            _emptySize = "10.5 pt";
            _reduceList = true;
            _specifyListStyleName = false;
        }

        //等値
        public static bool operator ==(ListSetting x, ListSetting y)
        {
            bool xNull, yNull;
            xNull = object.ReferenceEquals(x, null);
            yNull = object.ReferenceEquals(y, null);
            if (xNull && yNull) return true;
            if (xNull || yNull) return false;
            return x.Equals(y);
        }
        //不等値
        public static bool operator !=(ListSetting x, ListSetting y)
        {
            bool xNull,yNull;
            xNull = object.ReferenceEquals(x, null);
            yNull = object.ReferenceEquals(y, null);
            if (xNull && yNull) return false;
            if (xNull || yNull) return true;
            return !x.Equals(y);
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            ListSetting p = (ListSetting)obj;
            // ListStartID is the only field left out, so two settings that differ only in start ID
            // compare equal.
            return _styleUnit == p._styleUnit && _impListAnother == p._impListAnother && _listB2Doc == p._listB2Doc && _cellSizeToNum == p._cellSizeToNum && _refCharSize == p._refCharSize && _empty == p._empty && _emptySize == p._emptySize && _reduceList == p._reduceList && _specifyListStyleName == p._specifyListStyleName;
        }
        public override int GetHashCode()
        {
            // This hash combines the same fields Equals compares, so equal objects hash alike.
            // _listB2Doc, _refCharSize and _emptySize are null before Init and hash as "" then.
            return _styleUnit.GetHashCode() ^ _impListAnother.GetHashCode() ^ (_listB2Doc ?? "").GetHashCode() ^ _cellSizeToNum.GetHashCode() ^ (_refCharSize ?? "").GetHashCode() ^ _empty.GetHashCode() ^ (_emptySize ?? "").GetHashCode() ^ _reduceList.GetHashCode() ^_specifyListStyleName.GetHashCode();
        }
        /// <summary>
        /// This calls ToString on _listB2Doc, _refCharSize and _emptySize, so those fields must be
        /// non-null, as they are after Init.
        /// </summary>
        public override string ToString()
        {
            string text = "[ListSetting]\r\n";
            text += "ListStartID : " + this._listStartID + "\r\n";
            // The type converter turns the value into its name text, e.g. "Cell" after Init.
            text += "StyleUnit : " + System.ComponentModel.TypeDescriptor.GetConverter(_styleUnit).ConvertToString(_styleUnit) + "\r\n";
            text += "ImpListAnother : " + this._impListAnother.ToString() + "\r\n";
            text += "ListB2Doc : " + this._listB2Doc.ToString() + "\r\n";
            text += "CellSizeToNum : " + this._cellSizeToNum.ToString() + "\r\n";
            text += "RefCharSize : " + this._refCharSize.ToString() + "\r\n";
            text += "Empty : " + System.ComponentModel.TypeDescriptor.GetConverter(_empty).ConvertToString(_empty) + "\r\n";
            text += "EmptySize : " + this._emptySize.ToString() + "\r\n";
            text += "ReduceList : " + this._reduceList.ToString() + "\r\n";
            text += "SpecifyListStyleName : " + this._specifyListStyleName.ToString() + "\r\n";
            return text;
        }

        [XmlIgnore()]
        public string ListStartID {
            get { return this._listStartID; }
            set { this._listStartID = value; }
        }
        public ListCellStyleUnit StyleUnit {
            get { return this._styleUnit; }
            set { this._styleUnit = value; }
        }
        public bool ImpListAnother {
            get { return this._impListAnother; }
            set { this._impListAnother = value; }
        }
        public string ListB2Doc {
            get { return this._listB2Doc; }
            set { this._listB2Doc = value; }
        }
        public bool CellSizeToNum {
            get { return this._cellSizeToNum; }
            set { this._cellSizeToNum = value; }
        }
        public string RefCharSize {
            get { return this._refCharSize; }
            set { this._refCharSize = value; }
        }
        public ListEmpty Empty {
            get { return this._empty; }
            set { this._empty = value; }
        }
        public string EmptySize {
            get { return this._emptySize; }
            set { this._emptySize = value; }
        }
        public bool ReduceList {
            get { return this._reduceList; }
            set { this._reduceList = value; }
        }
        public bool SpecifyListStyleName {
            get { return this._specifyListStyleName; }
            set { this._specifyListStyleName = value; }
        }
        /// <summary>
        /// MemberwiseClone copies every field as it is; the strings and bools need no further
        /// copying because strings are immutable and bools are values.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
