/*
 * Wraps XmlSerializer for saving and loading one object. Serialize writes the target to a UTF-8
 * file, replacing any existing content. Deserialize reads a file into a new object of the target's
 * runtime type, so when loading, the target only supplies the type. The using blocks close the
 * stream even if serialization throws.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace CaldaRa
{
	/// <summary>
	/// オブジェクトを XmlSerializer で XML ファイルに保存・読み込みするクラス
	/// (変換設定 .b2w ファイル、環境設定ファイル)
	/// </summary>
	public class ObjectSerializer
	{
		private object _target;

		/// <param name="target">保存するオブジェクト。読み込みではその型だけを使う</param>
		public ObjectSerializer(object target)
		{
			_target = target;
		}

		/// <summary>
		/// 対象オブジェクトをファイルに書き出す
		/// </summary>
		public void Serialize(string fileName)
		{
			XmlSerializer serializer = new XmlSerializer(_target.GetType());
			// The false argument means overwrite, not append, so the file holds only this object
			// afterwards.
			using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8))
			{
				serializer.Serialize(sw, _target);
			}
		}

		/// <summary>
		/// ファイルから対象オブジェクトと同じ型のオブジェクトを読み込む
		/// </summary>
		public object Deserialize(string fileName)
		{
			XmlSerializer serializer = new XmlSerializer(_target.GetType());
			using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8))
			{
				// A new object is returned and the target is not changed; the caller casts the
				// result.
				return serializer.Deserialize(sr);
			}
		}
	}
}
