/*
 * Runs passes over a Word document's floating shapes: drawing canvases are handed to the per-shape
 * DeleteDrawCanvas, groups are ungrouped down through any nesting, text boxes holding text become
 * ordinary text before their anchor, and embedded OLE objects go to ConvertMathShapeToInlineShape.
 * Each pass first takes a snapshot of one shape type with GetShapes and only then changes the
 * document, because deleting, ungrouping or converting alters doc.Shapes.
 */
using System.Collections.Generic;
using Office = Microsoft.Office;

namespace WordProcTool.Word
{
	public partial class WordDocumentProcessor
	{
		#region "非公開メソッド"

		/// <summary>
		/// DrawCanvasを削除し、中の図形を段落に移します。
		/// </summary>
		/// <param name="doc">対象Wordドキュメント</param>
		private void DeleteDrawCanvas(Office.Interop.Word._Document doc)
		{
			foreach (Office.Interop.Word.Shape shape in GetShapes(doc, Office.Core.MsoShapeType.msoCanvas))
			{
				DeleteDrawCanvas(shape);
			}
		}

		/// <summary>
		/// グループ化を解除します。入れ子のグループも解除します。
		/// </summary>
		/// <param name="doc">対象Wordドキュメント</param>
		private void ReleaseObjectGroup(Office.Interop.Word._Document doc)
		{
			List<Office.Interop.Word.Shape> groups = GetShapes(doc, Office.Core.MsoShapeType.msoGroup);
			// Each scan ungroups every group at the current level, and the loop ends only when a
			// fresh scan finds none, so a group nested two deep takes three scans.
			while (groups.Count > 0)
			{
				foreach (Office.Interop.Word.Shape shape in groups)
				{
					shape.Ungroup();
				}
				// 解除で現れた内側のグループ
				groups = GetShapes(doc, Office.Core.MsoShapeType.msoGroup);
			}
		}

		/// <summary>
		/// テキストボックスのテキストを、アンカーの段落の前に通常段落として移し、テキストボックスを削除します。
		/// </summary>
		/// <param name="doc">対象Wordドキュメント</param>
		private void ConvertTextBoxToParagraph(Office.Interop.Word._Document doc)
		{
			// HasText is an integer tri-state in the interop, where true is -1, so the test is
			// against 0 rather than 1.
			foreach (Office.Interop.Word.Shape shape in GetShapes(doc, Office.Core.MsoShapeType.msoTextBox))
			{
				// 空のテキストボックスは図形として残す
				if (shape.TextFrame.HasText != 0)
				{
					// テキストは最後の段落記号まで含む
					shape.Anchor.InsertBefore(shape.TextFrame.TextRange.Text);
					shape.Delete();
				}
			}
		}

		/// <summary>
		/// 数式の埋め込みオブジェクトを行内のオブジェクトに変換します。
		/// </summary>
		/// <param name="doc">対象Wordドキュメント</param>
		private void ConvertToInlineShape(Office.Interop.Word._Document doc)
		{
			// OLEFormat の無い図形は ConvertMathShapeToInlineShape が例外にするため、埋め込みオブジェクトだけを渡す
			foreach (Office.Interop.Word.Shape shape in GetShapes(doc, Office.Core.MsoShapeType.msoEmbeddedOLEObject))
			{
				ConvertMathShapeToInlineShape(ref doc, shape);
			}
		}

		/// <summary>
		/// 指定した種類の図形を集めます(処理中に Shapes が変わるため、先に集める)。
		/// </summary>
		/// <param name="doc">対象Wordドキュメント</param>
		/// <param name="type">図形の種類</param>
		/// <returns>図形のリスト</returns>
		private List<Office.Interop.Word.Shape> GetShapes(Office.Interop.Word._Document doc, Office.Core.MsoShapeType type)
		{
			List<Office.Interop.Word.Shape> shapes = new List<Office.Interop.Word.Shape>();
			// Only the document's top-level floating shapes are listed, not those inside a group
			// or canvas.
			foreach (Office.Interop.Word.Shape shape in doc.Shapes)
			{
				if (shape.Type == type)
				{
					shapes.Add(shape);
				}
			}
			// An empty list ends ReleaseObjectGroup's loop and leaves the other passes with
			// nothing to do.
			return shapes;
		}

		#endregion
	}
}
