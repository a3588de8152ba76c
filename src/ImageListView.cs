#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion // Using directives

namespace TileDesigner
{
	/// <summary>
	/// Arguments of the tiles list events: the index of a tile, -1 for none
	/// </summary>
	public class ImageListViewEventArgs : EventArgs
	{
		private Int32 _selectedItem;

		public ImageListViewEventArgs(Int32 selectedItem)
		{
			_selectedItem = selectedItem;
		}

		public Int32 SelectedItem
		{
			get { return _selectedItem; }
		}
	}

	public delegate void ImageListViewEventHandler(object sender, ImageListViewEventArgs e);

	/// <summary>
	/// Shows the tiles of an image list in a grid, magnified to fit the control's width
	/// </summary>
	public class ImageListView : System.Windows.Forms.UserControl
	{
		#region Private Vars

		private Bitmap[]	_tiles = new Bitmap[0];
		private Size		_tileSize;
		private Int32		_columns = 1;
		private Int32		_rows;
		private Int32		_magnification = 1;
		private Int32		_selectedItem;
		private Int32		_overItem = -1;

		#endregion // Private Vars

		#region Events

		public event ImageListViewEventHandler ItemClicked;
		public event ImageListViewEventHandler OverItem;

		#endregion // Events

		#region Constructor

		public ImageListView()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
		}

		#endregion // Constructor

		#region SelectedItem

		/// <summary>
		/// Index of the tile marked as selected
		/// </summary>
		public Int32 SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				_selectedItem = value;
				this.Invalidate();
			}
		}

		#endregion // SelectedItem

		#region Init(ImageList imageList, Int32 tileWidth, Int32 tileHeight, Int32 columns, Int32 rows)

		/// <summary>
		/// Shows the tiles of imageList in a grid of columns by rows
		/// </summary>
		public void Init(ImageList imageList, Int32 tileWidth, Int32 tileHeight, Int32 columns, Int32 rows)
		{
			Int32 width;

			_tiles = new Bitmap[imageList.Images.Count];
			for (Int32 i = 0; i < _tiles.Length; i++)
			{
				_tiles[i] = (Bitmap)imageList.Images[i];
			}
			_tileSize = new Size(tileWidth, tileHeight);
			_columns = Math.Max(columns, 1);
			_rows = rows;
			// The tiles fill the width; a vertical scroll bar takes its part when the rows do not fit.
			width = this.ClientSize.Width - this.AutoScrollMargin.Width;
			_magnification = Math.Max(1, width / (_columns * tileWidth));
			if (_rows * tileHeight * _magnification > this.ClientSize.Height - this.AutoScrollMargin.Height)
			{
				width -= SystemInformation.VerticalScrollBarWidth;
				_magnification = Math.Max(1, width / (_columns * tileWidth));
			}
			this.AutoScrollMinSize = new Size(_columns * tileWidth * _magnification, _rows * tileHeight * _magnification);
			this.Invalidate();
		}

		#endregion // Init

		#region ItemAt(Point location)

		/// <summary>
		/// Index of the tile at a point of the control, -1 where there is none
		/// </summary>
		private Int32 ItemAt(Point location)
		{
			Int32 column = (location.X - this.AutoScrollPosition.X) / (_tileSize.Width * _magnification);
			Int32 row = (location.Y - this.AutoScrollPosition.Y) / (_tileSize.Height * _magnification);
			Int32 index = row * _columns + column;

			if (_tileSize.IsEmpty || location.X < 0 || location.Y < 0 || column >= _columns || index >= _tiles.Length)
			{
				return -1;
			}
			return index;
		}

		#endregion // ItemAt

		#region Mouse

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Int32 index = this.ItemAt(e.Location);

			base.OnMouseDown(e);
			if (index != -1 && this.ItemClicked != null)
			{
				this.ItemClicked(this, new ImageListViewEventArgs(index));
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this.SetOverItem(this.ItemAt(e.Location));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.SetOverItem(-1);
		}

		private void SetOverItem(Int32 index)
		{
			if (index != _overItem)
			{
				_overItem = index;
				if (this.OverItem != null)
				{
					this.OverItem(this, new ImageListViewEventArgs(index));
				}
			}
		}

		#endregion // Mouse

		#region OnPaint

		protected override void OnPaint(PaintEventArgs e)
		{
			Int32 width = _tileSize.Width * _magnification;
			Int32 height = _tileSize.Height * _magnification;

			base.OnPaint(e);
			e.Graphics.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
			for (Int32 i = 0; i < _tiles.Length; i++)
			{
				Int32 left = (i % _columns) * width;
				Int32 top = (i / _columns) * height;

				for (Int32 y = 0; y < _tileSize.Height; y++)
				{
					for (Int32 x = 0; x < _tileSize.Width; x++)
					{
						using (SolidBrush brush = new SolidBrush(_tiles[i].GetPixel(x, y)))
						{
							e.Graphics.FillRectangle(brush, left + x * _magnification, top + y * _magnification, _magnification, _magnification);
						}
					}
				}
				if (i == _selectedItem)
				{
					using (Pen pen = new Pen(SystemColors.Highlight, 2))
					{
						e.Graphics.DrawRectangle(pen, left + 1, top + 1, width - 2, height - 2);
					}
				}
			}
		}

		#endregion // OnPaint
	}
}
