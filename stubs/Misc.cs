// Stand-ins for the Infragistics group box, button, label, text editor and status bar
// (no registry serves them here), built on the Windows Forms controls they resemble.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		public bool SupportThemes { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UltraButton : Button
	{
	}

	public class UltraLabel : Label
	{
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class EditorButton : IKeyedItem
	{
		public EditorButton(string key) { this.Key = key; }
		public string Key { get; set; }
		public Appearance Appearance { get; set; }
	}

	public class EditorButtonEventArgs : EventArgs
	{
		public EditorButtonEventArgs(EditorButton button) { this.Button = button; }
		public EditorButton Button { get; private set; }
	}

	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	/// <summary>A text box with its editor buttons at the right.</summary>
	public class UltraTextEditor : UserControl, ISupportInitialize
	{
		private readonly TextBox _textBox = new TextBox();
		private readonly KeyedList<EditorButton> _buttonsRight = new KeyedList<EditorButton>();

		public event EventHandler ValueChanged;
		public event EditorButtonEventHandler EditorButtonClick;

		public UltraTextEditor()
		{
			_textBox.Dock = DockStyle.Fill;
			_textBox.TextChanged += delegate(object sender, EventArgs e) { if (this.ValueChanged != null) this.ValueChanged(this, e); };
			this.Controls.Add(_textBox);
		}

		public KeyedList<EditorButton> ButtonsRight { get { return _buttonsRight; } }
		public ImageList ImageList { get; set; }

		public override string Text
		{
			get { return _textBox.Text; }
			set { _textBox.Text = value; }
		}

		public void BeginInit() { }

		/// <summary>
		/// Editor buttons are built only here, from the ButtonsRight entries present at that
		/// moment, so in this stub a button added after EndInit never shows; the Infragistics
		/// editor draws whatever buttons its collection holds.
		/// </summary>
		public void EndInit()
		{
			foreach (EditorButton editorButton in _buttonsRight)
			{
				Button button = new Button();
				EditorButton clicked = editorButton;
				button.Name = editorButton.Key;
				button.Dock = DockStyle.Right;
				button.Width = 21;
				object index = editorButton.Appearance == null ? null : editorButton.Appearance.Image;
				if (index is int && this.ImageList != null && (int)index < this.ImageList.Images.Count)
					button.Image = this.ImageList.Images[(int)index];
				else
					button.Text = "...";
				button.Click += delegate { if (this.EditorButtonClick != null) this.EditorButtonClick(this, new EditorButtonEventArgs(clicked)); };
				this.Controls.Add(button);
			}
		}
	}
}

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum PanelSizingMode { Default, Fixed, Automatic, Spring }

	public enum PanelStyle { Text, AutoStatusText }

	public class UltraStatusPanel : IKeyedItem
	{
		internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel();

		public UltraStatusPanel()
		{
			this.Label.AutoSize = false;
			this.Label.Width = 100;
			this.Label.TextAlign = ContentAlignment.MiddleLeft;
			this.Label.BorderSides = ToolStripStatusLabelBorderSides.All;
		}

		public string Key { get; set; }
		public PanelStyle Style { get; set; }

		public PanelSizingMode SizingMode
		{
			// Fixed and Automatic are not kept in this stub and both read back as Default, whereas
			// in Infragistics the property returns the mode that was set.
			get { return this.Label.Spring ? PanelSizingMode.Spring : PanelSizingMode.Default; }
			set { this.Label.Spring = value == PanelSizingMode.Spring; }
		}

		public string Text
		{
			get { return this.Label.Text; }
			set { this.Label.Text = value; }
		}
	}

	public class StatusPanelsCollection : KeyedList<UltraStatusPanel>
	{
		private readonly StatusStrip _owner;

		internal StatusPanelsCollection(StatusStrip owner) { _owner = owner; }

		public void AddRange(UltraStatusPanel[] panels)
		{
			base.AddRange(panels);
			foreach (UltraStatusPanel panel in panels)
				_owner.Items.Add(panel.Label);
		}
	}

	/// <summary>A status bar whose panels stand side by side.</summary>
	public class UltraStatusBar : StatusStrip
	{
		private readonly StatusPanelsCollection _panels;

		public UltraStatusBar()
		{
			_panels = new StatusPanelsCollection(this);
			this.SizingGrip = false;
		}

		public StatusPanelsCollection Panels { get { return _panels; } }
	}
}
