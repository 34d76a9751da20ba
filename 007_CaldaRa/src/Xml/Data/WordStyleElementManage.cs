/*
 * Turns a comma-separated selector such as "p,h1,p.note" into a list of WordStyleElement entries,
 * each with an XPath and an element type. The selector constructor parses at once, while the
 * parameterless one leaves the list empty.
 */
using System;
using System.Collections.Generic;

namespace CaldaRa.Xml.Data
{
	public class WordStyleElementManage
	{
		string _selector;
		
		public WordStyleElementManage ()
		{
		}
		/// <summary>
		/// Throws ArgumentException for a null or empty selector. Field initializers run before
		/// this body, so _elementList already exists when parsing adds to it.
		/// </summary>
		public WordStyleElementManage (string selector)
		{
			_selector = selector;
			CreateElementsFromSelector ();
		}
		
		/// <summary>
		/// Any empty or dotted-empty part is skipped, and parsing goes on with the parts after
		/// it.
		/// </summary>
		void CreateElementsFromSelector()
		{
			if (_selector == null) {
				throw new ArgumentException("セレクタが null です。");
			}
			if (_selector.Length == 0) {
				throw new ArgumentException("セレクタが空です。");
			}
			
			//複合指定に対応(,)
			string[] sArray = _selector.Split(new char[] {','});
			foreach (string itemselector in sArray) {
				//スタイル設定するルール(*.class)か要素指定(p)
				if (itemselector.Length == 0) {
					continue;
				}
				string[] array = itemselector.Split(new char[] {'.'});
				if (array.Length < 1) {
					return ;
				}
				for (int i = 0; i < array.Length; i++) {
					array[i] = Utils.StringUtil.CleanText(array[i]);
				}
				if (array[0].Length == 0) {
					continue;
				}
				
				WordStyleElement newElement = null;
				// With pieces "p" and "note" after cleaning, the XPath is "p[@class='note']" with
				// type "tag:class"; only the second piece is used, so "p.a.b" matches class "a"
				// alone.
				if (array.Length >= 2) {
					newElement = new WordStyleElement(array[0]);
					newElement.XPath = array[0] + "[@class='" + array[1] + "']";
					newElement.ElementType = "tag:class";
				} else if(array.Length < 1) {
					return ;
					
				} else {
					// A single piece that still holds a colon after cleaning, such as a
					// pseudo-class like "a:hover", adds no element.
					if (array[0].Split(new char[] {':'}).Length >= 2) {
						continue;
					}
					// A bare "p" becomes "p[not(@class)]", matching only paragraphs without a
					// class, while a name such as "h1" stays the plain XPath "h1" with type "tag".
					if (array[0] != "p") {
						newElement = new WordStyleElement(array[0]);
						newElement.XPath = array[0];
						newElement.ElementType = "tag";
					} else {
						newElement = new WordStyleElement(array[0]);
						newElement.XPath = array[0] + "[not(@class)]";
						newElement.ElementType = "tag:class";
					}
				}
				if (newElement != null) {
					_elementList.Add (newElement);
				}
			}
			return ;
		}
		
		List<WordStyleElement> _elementList = new List<WordStyleElement>();
		public List<WordStyleElement> ElementList {
			get {
				return _elementList;
			}
			set {
				_elementList = value;
			}
		}
	}
}
