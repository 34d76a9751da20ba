using System;
using System.Collections.Generic;
using QuareNex.Exception;

namespace QuareNex.Html
{
	/// <summary>
	/// One node of the parsed HTML tree. Text, comment and office nodes use the MARK_ names.
	/// Element names are read from the tag text.
	/// </summary>
	public class Tag
	{
		public const String MARK_TEXT = "#text";
		public const String MARK_COMMENT = "#comment";
		public const String MARK_OFFICE = "#office";

		private String _name;
		private String _tagText;
		private bool _isEmpty;
		private int _descendantCount = -1;
		private Tag _previousTag;

		private List<Tag> _children = new List<Tag>();
		private List<Attribute> _attributes = new List<Attribute>();

		/// <summary>
		/// When tagName is null, the name is parsed from tagText. It ends at the first space, tab,
		/// CR or LF if one is present, otherwise at '&gt;' or the '/' of an empty tag.
		/// </summary>
		public Tag(String tagText, String tagName)
		{
			_tagText = tagText;
			_name = tagName;

			
			if( tagName == null ) {
				int idx = tagText.IndexOfAny(TAG_DELIM);
				// Only in this branch are attributes parsed, starting at the delimiter that ended
				// the name.
				if( idx > 0 ) {
					_name = tagText.Substring(1, idx - 1);
					ParseAttributeString(idx);
				}
				else {
					_name = tagText.Substring(1, tagText.IndexOf('>') - 1).TrimEnd('/');
				}		
			}
		}

		private Tag()
		{
		}

		public String Name {
			get {return _name;}
		}

		public bool IsEmpty {
			get {return _isEmpty;}
			set {_isEmpty = value;}
		}

		/// <summary>
		/// 子孫ノードの数を返します。
		/// </summary>
		public int DescendantCount {
			get {
				if( _descendantCount == -1 ) {
					_descendantCount = 1;
					foreach(Tag tag in _children) {
						_descendantCount += tag.DescendantCount;
					}
				}
				return _descendantCount;
			}
		}

		public List<Tag> Children {
			get {return _children;}
		}

		public List<Attribute> Attributes {
			get {return _attributes;}
		}

		public String TagText {
			get {return _tagText;}
		}

		public Tag PreviousTag {
			get {return _previousTag;}
			set {_previousTag = value;}
		}
	

		/// <summary>
		/// The name ends at a space, tab, CR or LF. Attribute tokens also end at '&gt;'.
		/// </summary>
		private static char[] TAG_DELIM = new char[]{' ', '\r', '\n', '\t'};
		private static char[] ATTR_DELIM = new char[]{' ', '>', '\r', '\n', '\t'};


		/// <summary>
		/// Reads name=value pairs until '&gt;'. Any index that runs past the text surfaces as
		/// ConversionException.
		/// </summary>
		private void ParseAttributeString(int idx) {
			bool stop = false;
			while(!stop) {
				switch( _tagText[idx] ) {
					// '/' is skipped so that the closing "/>" of an empty tag is not read as an
					// attribute.
					case '/':
					case ' ':
					case '\r':
					case '\n':
					case '\t':
						idx++;
						break;
					case '>':
						stop = true;
						break;
					default:
						Attribute attr;

						String name;
						String value;
						try {
							int equalIndex = _tagText.IndexOf('=', idx);
							if( equalIndex == -1 ) {
								// バランスを崩して値無し、name切れの場合の処置
								equalIndex = _tagText.IndexOfAny(ATTR_DELIM, idx);
								name = _tagText.Substring(idx, equalIndex - idx);

								if( _tagText[equalIndex] == '>' ) {
									idx = equalIndex;
								}
								else {
									idx = equalIndex + 1;
								}

								// A valueless attribute gets its own name as its value, because
								// XML requires a value. For example, nowrap becomes
								// nowrap="nowrap".
								value = name;
							}
							else {
								int nameIndex = _tagText.IndexOfAny(ATTR_DELIM, idx, equalIndex - idx);
								if( nameIndex != -1 && nameIndex < equalIndex ) {
									// 値無し、name切れの場合の処置
									// ex. <div align nowrap>
									name = _tagText.Substring(idx, nameIndex - idx);
									idx = nameIndex + 1;
									value = name;
								}
								else {
									// 正常な属性
									name = _tagText.Substring(idx, equalIndex - idx);
									idx = equalIndex + 1;


									switch( _tagText[idx] ) {
										case '\"':
											idx++;
											equalIndex = _tagText.IndexOf('\"', idx);
											value = _tagText.Substring(idx, equalIndex - idx);
											idx = equalIndex + 1;
											break;
										case '\'':
											idx++;
											equalIndex = _tagText.IndexOf('\'', idx);

											// A single quote that is not followed by space, tab, '>',
											// CR or LF is treated as part of the value. The scan looks
											// for a later quote that is followed by one of these.
											// If none is found, the first quote is used.
											if( _tagText[equalIndex+1].ToString().IndexOfAny(ATTR_DELIM) < 0 ) {
												int origIndex = equalIndex;
												int previousIndex = equalIndex + 1;
												equalIndex = _tagText.IndexOf('\'', previousIndex);
												while(equalIndex != -1) {
													if( _tagText[equalIndex+1].ToString().IndexOfAny(ATTR_DELIM) >= 0 ) {
														break;
													}
													
													previousIndex = equalIndex + 1;
													equalIndex = _tagText.IndexOf('\'', previousIndex);
												}

												if( equalIndex == -1 ) {
													equalIndex = origIndex;
												}
											}

											value = _tagText.Substring(idx, equalIndex - idx);
											idx = equalIndex + 1;
											break;
										default:
											// An unquoted value ends at the next space, tab, '>', CR or LF.
											// A '>' is not consumed, so the loop can stop on it.
											equalIndex = _tagText.IndexOfAny(ATTR_DELIM, idx);
											
											value = _tagText.Substring(idx, equalIndex - idx);
											if( _tagText[equalIndex] == '>' ) {
												idx = equalIndex;
											}
											else {
												idx = equalIndex + 1;
											}
											break;
									}
								}
							}

						}
							catch(ArgumentOutOfRangeException e) {
								throw new ConversionException("タグ名、属性名、もしくは属性値に誤りがあります。tagText=[" + _tagText + "]", e);
							}

						try {
							attr = new Attribute(name, value);
						}
						catch(ConversionException e) {
							throw new ConversionException("タグ名、属性名、もしくは属性値に誤りがあります。message=[" + e.Message + "], tagText=[" + _tagText + "]", e);
						}
						AddAttribute(attr);
						break;
				}
			}
		}

		public void AddChild(Tag child) {
			_children.Add(child);
		}

		/// <summary>
		/// Duplicate attribute names are ignored, so the first occurrence wins.
		/// </summary>
		public void AddAttribute(Attribute attribute) {
			int index = _attributes.FindIndex(delegate(Attribute attr){
												  return attr.Name == attribute.Name;
											});
			if( index < 0 ) {
				_attributes.Add(attribute);
			}
		}

		/// <summary>
		/// The name and value must both match. If no attribute matches, the index is -1 and
		/// RemoveAt throws.
		/// </summary>
		public void RemoveAttribute(String attrName, String attrValue) {
			int index = _attributes.FindIndex(
				delegate(Attribute attr){
					return attr.Name == attrName && attr.Value == attrValue;
				});

			_attributes.RemoveAt(index);
		}

		public override string ToString() {
			return "Tag:name = [" + (_name==null ? "null":_name) + "], " + _children.Count + " childlen, " + _attributes.Count + " attributes.";
		}
	}

}
