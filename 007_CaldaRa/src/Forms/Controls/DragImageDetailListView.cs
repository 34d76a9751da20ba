using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CaldaRa.Forms.Controls
{
	/// <summary>
	/// 詳細表示のリストビュー。選択項目のドラッグによる並べ替えとファイルのドロップを受け付け、
	/// ドラッグ中は挿入位置に線を引く。
	/// The control sets the drag effect itself (Copy for a file drop, Move for its own rows), moves
	/// its own rows to TargetIndex before it raises DragDrop, and keeps TargetIndex valid while the
	/// DragDrop handlers run (-1 outside a drag).
	/// </summary>
	public class DragImageDetailListView : ListView
	{
		// 挿入位置の線の色
		private Color _lineColor = Color.Black;

		// ドラッグ中の挿入位置(-1 = 位置なし)
		private int _targetIndex = -1;

		// 挿入位置の線
		private Control _line;

		public DragImageDetailListView()
		{
			_line = new Control();
			_line.BackColor = _lineColor;
		}

		#region プロパティ

		/// <summary>
		/// ドラッグ中に挿入位置へ引く線の色
		/// </summary>
		public Color LineColor
		{
			get { return _lineColor; }
			set
			{
				_lineColor = value;
				_line.BackColor = value;
			}
		}

		/// <summary>
		/// ドラッグ中のカーソル位置に挿入するときのインデックス(0～Items.Count、-1 = 位置なし)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TargetIndex
		{
			get { return _targetIndex; }
		}

		#endregion

		#region ドラッグ&ドロップ

		// 選択項目のドラッグ開始
		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			if (this.SelectedItems.Count > 0)
			{
				this.DoDragDrop(new DataObject(typeof(DragImageDetailListView).FullName, this), DragDropEffects.Move);
			}
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);
			this.UpdateTarget(e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			this.UpdateTarget(e);
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			this.SetTarget(-1);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			try
			{
				// 自分の項目なら挿入位置へ移動してから DragDrop を発生させる
				if (this.IsOwnItems(e.Data) && _targetIndex >= 0)
				{
					this.MoveSelectedItems(_targetIndex);
				}
				base.OnDragDrop(e);
			}
			finally
			{
				this.SetTarget(-1);
			}
		}

		// ドラッグ効果と挿入位置の更新
		private void UpdateTarget(DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else if (this.IsOwnItems(e.Data))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
				this.SetTarget(-1);
				return;
			}

			// カーソルより下に中心がある最初の項目の前に挿入する。無ければ末尾
			Point pt = this.PointToClient(new Point(e.X, e.Y));
			int index = this.Items.Count;
			foreach (ListViewItem item in this.Items)
			{
				Rectangle bounds = item.Bounds;
				if (pt.Y < bounds.Top + bounds.Height / 2)
				{
					index = item.Index;
					break;
				}
			}
			this.SetTarget(index);
		}

		// 挿入位置を設定して線を引き直す
		private void SetTarget(int index)
		{
			_targetIndex = index;
			if (index < 0)
			{
				this.Controls.Remove(_line);
				return;
			}

			int y;
			if (this.Items.Count == 0)
			{
				y = 0;
			}
			else if (index < this.Items.Count)
			{
				y = this.Items[index].Bounds.Top - 1;
			}
			else
			{
				y = this.Items[this.Items.Count - 1].Bounds.Bottom - 1;
			}
			// The line is added on top of the list's own child windows while a drag is over it.
			_line.SetBounds(0, Math.Max(0, y), this.ClientSize.Width, 2);
			if (_line.Parent != this)
			{
				this.Controls.Add(_line);
			}
			_line.BringToFront();
		}

		// ドラッグされているのがこのリストの項目か
		private bool IsOwnItems(IDataObject data)
		{
			return data.GetData(typeof(DragImageDetailListView).FullName) == this;
		}

		// 選択項目を index の位置へ移動する
		private void MoveSelectedItems(int index)
		{
			var moving = new List<ListViewItem>();
			foreach (ListViewItem item in this.SelectedItems)
			{
				moving.Add(item);
				// 挿入位置より前の項目が抜けた分だけ位置が詰まる
				if (item.Index < index)
				{
					index--;
				}
			}

			this.BeginUpdate();
			try
			{
				foreach (ListViewItem item in moving)
				{
					this.Items.Remove(item);
				}
				foreach (ListViewItem item in moving)
				{
					this.Items.Insert(index++, item);
					item.Selected = true;
				}
				moving[0].Focused = true;
			}
			finally
			{
				this.EndUpdate();
			}
		}

		#endregion
	}
}
