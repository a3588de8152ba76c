// Stand-in for the Infragistics toolbars manager (no registry serves it here): the shared tool
// definitions in Tools are shown as Windows Forms menus and tool strips in the dock areas.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right, Floating }

	public enum RuntimeCustomizationOptions { Default, None }

	public class ToolAppearances
	{
		public Appearance Appearance { get; set; }
	}

	public class ToolInstanceProps
	{
		public bool IsFirstInGroup { get; set; }
	}

	/// <summary>Properties shared by every place a tool shows; a change shows at once everywhere.</summary>
	public class ToolSharedProps
	{
		private readonly ToolBase _tool;
		private string _caption = "";
		private string _toolTipText = "";
		private bool _enabled = true;

		internal ToolSharedProps(ToolBase tool) { _tool = tool; }

		public ToolAppearances AppearancesSmall { get; } = new ToolAppearances();
		public ToolAppearances AppearancesLarge { get; } = new ToolAppearances();
		public string Category { get; set; }
		public Shortcut Shortcut { get; set; }
		public bool ShowInCustomizer { get; set; }

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; _tool.RefreshItems(); }
		}

		public string ToolTipText
		{
			get { return _toolTipText; }
			set { _toolTipText = value; _tool.RefreshItems(); }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; _tool.RefreshItems(); }
		}
	}

	public abstract class ToolBase : IKeyedItem
	{
		internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();
		internal UltraToolbarsManager Manager;

		protected ToolBase(string key)
		{
			this.Key = key;
			this.SharedProps = new ToolSharedProps(this);
			this.InstanceProps = new ToolInstanceProps();
		}

		public string Key { get; private set; }
		public ToolSharedProps SharedProps { get; private set; }
		public ToolInstanceProps InstanceProps { get; private set; }

		/// <summary>Makes the item that shows this tool definition in a menu or a tool strip.</summary>
		internal virtual ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += delegate { this.Manager.ClickTool(this); };
			return item;
		}

		internal virtual void RefreshItems()
		{
			Image image = null;
			Appearance appearance = this.SharedProps.AppearancesSmall.Appearance;
			ImageList images = this.Manager == null ? null : this.Manager.ImageListSmall;
			if (appearance != null && appearance.Image is int && images != null && (int)appearance.Image < images.Images.Count)
				image = images.Images[(int)appearance.Image];
			foreach (ToolStripItem item in this.Items)
			{
				item.Text = this.SharedProps.Caption;
				item.Enabled = this.SharedProps.Enabled;
				item.Image = image;
				item.ToolTipText = this.SharedProps.ToolTipText.Length > 0 ? this.SharedProps.ToolTipText : this.SharedProps.Caption.Replace("&", "");
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem == null)
					item.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
				else if (this.SharedProps.Shortcut != Shortcut.None)
					menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString((Keys)this.SharedProps.Shortcut);
			}
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
	}

	public class StateButtonTool : ToolBase
	{
		private bool _checked;

		public StateButtonTool(string key, string optionSetKey) : base(key) { this.OptionSetKey = optionSetKey; }

		public string OptionSetKey { get; set; }

		/// <summary>Checking a tool of an option set whose AllowAllUp is false unchecks the others.</summary>
		public bool Checked
		{
			get { return _checked; }
			set
			{
				_checked = value;
				OptionSet optionSet = this.Manager == null ? null : this.Manager.OptionSets[this.OptionSetKey ?? ""];
				if (value && optionSet != null && !optionSet.AllowAllUp)
				{
					foreach (ToolBase tool in this.Manager.Tools)
					{
						StateButtonTool other = tool as StateButtonTool;
						if (other != null && other != this && other.OptionSetKey == this.OptionSetKey && other.Checked)
							other.Checked = false;
					}
				}
				this.RefreshItems();
			}
		}

		internal override void RefreshItems()
		{
			base.RefreshItems();
			foreach (ToolStripItem item in this.Items)
			{
				if (item is ToolStripButton)
					((ToolStripButton)item).Checked = _checked;
				else
					((ToolStripMenuItem)item).Checked = _checked;
			}
		}
	}

	public class PopupMenuTool : ToolBase
	{
		public PopupMenuTool(string key) : base(key) { }

		public List<ToolBase> Tools { get; } = new List<ToolBase>();

		/// <summary>
		/// Sub-items are built once, from Tools as they are at this call, so tools added to the
		/// popup later never appear in this stub; the Infragistics popup shows its current tools.
		/// </summary>
		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripMenuItem menuItem = new ToolStripMenuItem();
			this.Manager.AddTools(menuItem.DropDownItems, this.Tools, true);
			return menuItem;
		}
	}

	/// <summary>
	/// In this stub a task pane tool is only a plain button or menu item that raises ToolClick,
	/// unlike Infragistics, where it opens a task pane.
	/// </summary>
	public class TaskPaneTool : ToolBase
	{
		public TaskPaneTool(string key) : base(key) { }
	}

	public class OptionSet : IKeyedItem
	{
		public OptionSet(string key) { this.Key = key; this.AllowAllUp = true; }

		public string Key { get; private set; }
		public bool AllowAllUp { get; set; }
	}

	public class UltraToolbar : IKeyedItem
	{
		public UltraToolbar(string key) { this.Key = key; }

		public string Key { get; private set; }
		public string Text { get; set; }
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public DockedPosition DockedPosition { get; set; }
		public Point FloatingLocation { get; set; }
		public Size FloatingSize { get; set; }
		public bool IsMainMenuBar { get; set; }
		public List<ToolBase> Tools { get; } = new List<ToolBase>();
	}

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool) { this.Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly List<UltraToolbarsDockArea> _dockAreas = new List<UltraToolbarsDockArea>();
		private Control _dockWithinContainer;
		private bool _initializing;

		public event ToolClickEventHandler ToolClick;

		public UltraToolbarsManager(IContainer container) { container.Add(this); }

		public KeyedList<ToolBase> Tools { get; } = new KeyedList<ToolBase>();
		public KeyedList<UltraToolbar> Toolbars { get; } = new KeyedList<UltraToolbar>();
		public KeyedList<OptionSet> OptionSets { get; } = new KeyedList<OptionSet>();
		public ImageList ImageListSmall { get; set; }
		/// <summary>
		/// DesignerFlags, RuntimeCustomizationOptions, ShowFullMenusDelay and
		/// ShowQuickCustomizeButton are only stored in this stub: no quick customize button or
		/// delayed full menu follows from them, as it does in the Infragistics manager.
		/// </summary>
		public int DesignerFlags { get; set; }
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }

		/// <summary>The form whose keys run the tools' shortcuts.</summary>
		public Control DockWithinContainer
		{
			get { return _dockWithinContainer; }
			set
			{
				_dockWithinContainer = value;
				Form form = value as Form;
				if (form != null)
				{
					form.KeyPreview = true;
					form.KeyDown += this.OnContainerKeyDown;
				}
			}
		}

		public void BeginInit() { _initializing = true; }

		public void EndInit()
		{
			_initializing = false;
			foreach (ToolBase tool in this.Tools)
				tool.Manager = this;
			foreach (UltraToolbarsDockArea dockArea in _dockAreas)
				dockArea.Build();
		}

		internal void Register(UltraToolbarsDockArea dockArea)
		{
			_dockAreas.Add(dockArea);
			if (!_initializing)
				dockArea.Build();
		}

		/// <summary>Adds an item for each tool placed in a toolbar or menu; the item shows the shared definition.</summary>
		internal void AddTools(ToolStripItemCollection items, List<ToolBase> placed, bool inMenu)
		{
			foreach (ToolBase instance in placed)
			{
				ToolBase tool = this.Tools[instance.Key] ?? instance;
				tool.Manager = this;
				if (instance.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				ToolStripItem item = tool.CreateItem(inMenu);
				item.Name = tool.Key;
				tool.Items.Add(item);
				items.Add(item);
				tool.RefreshItems();
			}
		}

		internal void ClickTool(ToolBase tool)
		{
			StateButtonTool stateTool = tool as StateButtonTool;
			if (stateTool != null)
			{
				OptionSet optionSet = this.OptionSets[stateTool.OptionSetKey ?? ""];
				stateTool.Checked = !stateTool.Checked || (optionSet != null && !optionSet.AllowAllUp);
			}
			if (this.ToolClick != null)
				this.ToolClick(this, new ToolClickEventArgs(tool));
		}

		private void OnContainerKeyDown(object sender, KeyEventArgs e)
		{
			foreach (ToolBase tool in this.Tools)
			{
				if (tool.SharedProps.Shortcut != Shortcut.None && (Keys)tool.SharedProps.Shortcut == e.KeyData && tool.SharedProps.Enabled)
				{
					e.Handled = true;
					this.ClickTool(tool);
					return;
				}
			}
		}
	}

	/// <summary>Shows the toolbars docked at its position, by row and then by column.</summary>
	public class UltraToolbarsDockArea : Panel
	{
		private DockedPosition _dockedPosition;
		private UltraToolbarsManager _toolbarsManager;

		public DockedPosition DockedPosition
		{
			get { return _dockedPosition; }
			set
			{
				_dockedPosition = value;
				// A Floating dock area gets DockStyle.Right here and lays its toolbars out in a
				// row; Infragistics shows floating toolbars in their own windows, placed by
				// FloatingLocation and FloatingSize, which this stub ignores.
				this.Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return _toolbarsManager; }
			set { _toolbarsManager = value; value.Register(this); }
		}

		internal void Build()
		{
			Boolean vertical = _dockedPosition == DockedPosition.Left || _dockedPosition == DockedPosition.Right;
			List<UltraToolbar> toolbars = _toolbarsManager.Toolbars.FindAll(delegate(UltraToolbar t) { return t.DockedPosition == _dockedPosition; });
			toolbars.Sort(delegate(UltraToolbar a, UltraToolbar b) { return a.DockedRow != b.DockedRow ? a.DockedRow.CompareTo(b.DockedRow) : a.DockedColumn.CompareTo(b.DockedColumn); });
			this.Controls.Clear();
			int across = 0, along = 0, thickness = 0;
			for (int i = 0; i < toolbars.Count; i++)
			{
				UltraToolbar toolbar = toolbars[i];
				ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
				strip.Name = toolbar.Key;
				strip.Dock = DockStyle.None;
				strip.GripStyle = ToolStripGripStyle.Hidden;
				strip.ShowItemToolTips = !toolbar.IsMainMenuBar;
				if (vertical)
					strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
				_toolbarsManager.AddTools(strip.Items, toolbar.Tools, toolbar.IsMainMenuBar);
				Size size = strip.PreferredSize;
				if (toolbar.IsMainMenuBar)
				{
					size.Width = this.Width;
					strip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				}
				strip.AutoSize = false;
				strip.Size = size;
				strip.Location = vertical ? new Point(across, along) : new Point(along, across);
				this.Controls.Add(strip);
				along += vertical ? size.Height : size.Width;
				thickness = Math.Max(thickness, vertical ? size.Width : size.Height);
				if (i + 1 == toolbars.Count || toolbars[i + 1].DockedRow != toolbar.DockedRow)
				{
					across += thickness;
					along = thickness = 0;
				}
			}
			if (vertical)
				this.Width = across;
			else
				this.Height = across;
		}
	}
}
