// Stand-in for the Infragistics dock manager (no registry serves it here): it keeps the pane
// settings that src/ gives it, while the windows that host the panes stay plain docked panels
// where the designer code puts them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }

	public class DockablePaneSettings
	{
		public DefaultableBoolean AllowClose { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDragging { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowMaximize { get; set; }
		public DefaultableBoolean AllowMinimize { get; set; }
		public DefaultableBoolean AllowPin { get; set; }
		public DefaultableBoolean AllowResize { get; set; }
		public DefaultableBoolean ShowCaption { get; set; }
		public UIElementBorderStyle BorderStyleCaption { get; set; }
		public UIElementBorderStyle BorderStylePane { get; set; }
	}

	public abstract class DockablePaneBase
	{
		private readonly DockablePaneSettings _settings = new DockablePaneSettings();

		public DockablePaneSettings Settings { get { return _settings; } }
		public Size Size { get; set; }
		public string Text { get; set; }
	}

	public class DockableControlPane : DockablePaneBase
	{
		public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
		{
		}

		public Control Control { get; set; }
		public Rectangle OriginalControlBounds { get; set; }
	}

	public class DockAreaPane : DockablePaneBase
	{
		private readonly List<DockablePaneBase> _panes = new List<DockablePaneBase>();

		public DockAreaPane(DockedLocation location, Guid id) { this.DockedLocation = location; }

		public DockedLocation DockedLocation { get; private set; }
		public List<DockablePaneBase> Panes { get { return _panes; } }
	}

	public class UltraDockManager : Component, ISupportInitialize
	{
		private readonly List<DockAreaPane> _dockAreas = new List<DockAreaPane>();

		public UltraDockManager(IContainer container) { container.Add(this); }

		public List<DockAreaPane> DockAreas { get { return _dockAreas; } }
		public Control HostControl { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UnpinnedTabArea : Control
	{
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>Shows unpinned panes; none is ever unpinned here, so it stays hidden.</summary>
	public class AutoHideControl : Control
	{
		public AutoHideControl() { this.Visible = false; }
		public UltraDockManager Owner { get; set; }
	}

	public class WindowDockingArea : Panel
	{
		public UltraDockManager Owner { get; set; }
	}

	public class DockableWindow : Panel
	{
		public UltraDockManager Owner { get; set; }
	}
}
