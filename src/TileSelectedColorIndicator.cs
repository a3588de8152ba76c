#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion // Using directives

namespace TileDesigner
{
	/// <summary>
	/// Shows the chosen fore colour's box over the back colour's box
	/// </summary>
	public class TileSelectedColorIndicator : System.Windows.Forms.UserControl
	{
		#region Private Vars

		private Color	_selectedForeColor = Color.Black;
		private Color	_selectedBackColor = Color.White;
		private Int32	_maximumBoxSize = 16;

		#endregion // Private Vars

		#region Events

		public event EventHandler SelectedForeColorChanged;
		public event EventHandler SelectedBackColorChanged;

		#endregion // Events

		#region Properties

		public Color SelectedForeColor
		{
			get { return _selectedForeColor; }
			set
			{
				if (value == _selectedForeColor)
				{
					return;
				}
				_selectedForeColor = value;
				this.Invalidate();
				if (this.SelectedForeColorChanged != null)
				{
					this.SelectedForeColorChanged(this, EventArgs.Empty);
				}
			}
		}

		public Color SelectedBackColor
		{
			get { return _selectedBackColor; }
			set
			{
				if (value == _selectedBackColor)
				{
					return;
				}
				_selectedBackColor = value;
				this.Invalidate();
				if (this.SelectedBackColorChanged != null)
				{
					this.SelectedBackColorChanged(this, EventArgs.Empty);
				}
			}
		}

		public Int32 MaximumBoxSize
		{
			get { return _maximumBoxSize; }
			set
			{
				_maximumBoxSize = value;
				this.Invalidate();
			}
		}

		#endregion // Properties

		#region OnPaint

		protected override void OnPaint(PaintEventArgs e)
		{
			Int32 size = Math.Min(_maximumBoxSize, Math.Min(this.Width, this.Height) * 2 / 3);
			Rectangle back = new Rectangle(size / 2, size / 2, size, size);
			Rectangle fore = new Rectangle(0, 0, size, size);

			base.OnPaint(e);
			using (SolidBrush brush = new SolidBrush(_selectedBackColor))
			{
				e.Graphics.FillRectangle(brush, back);
			}
			e.Graphics.DrawRectangle(Pens.Gray, back);
			using (SolidBrush brush = new SolidBrush(_selectedForeColor))
			{
				e.Graphics.FillRectangle(brush, fore);
			}
			e.Graphics.DrawRectangle(Pens.Gray, fore);
		}

		#endregion // OnPaint
	}
}
