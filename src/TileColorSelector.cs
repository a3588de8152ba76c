#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

#endregion // Using directives

namespace TileDesigner
{
	/// <summary>
	/// Shows the palette's colours as boxes: a left click chooses the fore colour, a right click
	/// the back colour
	/// </summary>
	public class TileColorSelector : System.Windows.Forms.UserControl
	{
		#region Private Vars

		private Boolean					_includeKnownColors;
		private CustomColorCollection	_userDefinedColors = new CustomColorCollection();
		private CustomColorCollection	_colorPalette = new CustomColorCollection();
		private Color					_selectedForeColor = Color.Black;
		private Color					_selectedBackColor = Color.White;

		#endregion // Private Vars

		public event ColorSelectedEventHandler ColorSelected;

		#region Properties

		public Boolean IncludeKnownColors
		{
			get { return _includeKnownColors; }
			set { _includeKnownColors = value; }
		}

		public CustomColorCollection UserDefinedColors
		{
			get { return _userDefinedColors; }
		}

		public CustomColorCollection ColorPalette
		{
			get { return _colorPalette; }
			set
			{
				_colorPalette = value;
				this.Invalidate();
			}
		}

		public Color SelectedForeColor
		{
			get { return _selectedForeColor; }
			set
			{
				_selectedForeColor = value;
				this.Invalidate();
			}
		}

		public Color SelectedBackColor
		{
			get { return _selectedBackColor; }
			set
			{
				_selectedBackColor = value;
				this.Invalidate();
			}
		}

		#endregion // Properties

		#region Colors

		/// <summary>
		/// The palette's colours, or the user defined ones while the palette is empty
		/// </summary>
		private CustomColorCollection Colors
		{
			get { return _colorPalette.Count > 0 ? _colorPalette : _userDefinedColors; }
		}

		private Int32 BoxSize
		{
			get { return this.Height - 1; }
		}

		#endregion // Colors

		#region OnMouseDown

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Int32 index = e.X / this.BoxSize;
			ImageEditColorType type = e.Button == MouseButtons.Right ? ImageEditColorType.Background : ImageEditColorType.Foreground;

			base.OnMouseDown(e);
			if (index >= this.Colors.Count || (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right))
			{
				return;
			}
			if (type == ImageEditColorType.Foreground)
			{
				this.SelectedForeColor = this.Colors[index];
			}
			else
			{
				this.SelectedBackColor = this.Colors[index];
			}
			if (this.ColorSelected != null)
			{
				this.ColorSelected(this, new ColorSelectedEventArgs(this.Colors[index], type));
			}
		}

		#endregion // OnMouseDown

		#region OnPaint

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (Int32 i = 0; i < this.Colors.Count; i++)
			{
				Rectangle box = new Rectangle(i * this.BoxSize, 0, this.BoxSize - 1, this.BoxSize - 1);

				using (SolidBrush brush = new SolidBrush(this.Colors[i]))
				{
					e.Graphics.FillRectangle(brush, box);
				}
				e.Graphics.DrawRectangle(this.Colors[i] == _selectedForeColor ? Pens.Red : Pens.Gray, box);
			}
		}

		#endregion // OnPaint
	}
}
