/*
 * Keeps a table of small same-size tile bitmaps in an ImageList, edits one tile at a time in an
 * UltraImageEditor, and saves and opens tables as binary-serialized image list streams. Toolbar
 * clicks arrive in _toolbarsManager_ToolClick and go to the File, Edit and tile navigation
 * methods. Each of those methods keeps _ilTiles, _currentIndex, _currentTile, _columns and _rows
 * in step, re-initializes the thumbnail view, and then calls SynchronizeUI to refresh tool states,
 * colors and the title. Edits come back from the editor through _imageEditor_AfterImageEdited,
 * which copies the edited image into the current slot, and switching tiles first writes the editor
 * image back and clears the undo stack. Saving writes the stream bytes through
 * TableStreamSurrogate, and opening admits only ImageListStreamer through TableStreamBinder.
 */
#region Using directives

using System;
using System.Drawing;
using Infragistics.Shared;
using System.Resources;
using System.ComponentModel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win.UltraImageEditor;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;

#endregion // Using directives

namespace TileDesigner
{
	/// <summary>
	/// Main form for tile designer
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		#region Constants

		/// <summary>
		/// SetBrushSize applies these sizes in pixels to both the brush and the eraser, and uses
		/// the small size when the key matches none of the three brush tools.
		/// </summary>
		private const Int32 BRUSH_SIZE_SMALL				= 1; // Brush size when small brush is chosen
		private const Int32 BRUSH_SIZE_MEDIUM				= 3; // Brush size when medium brush is chosen
		private const Int32 BRUSH_SIZE_LARGE				= 5; // Brush size when large brush is chosen
		
		#endregion // Constants

		#region Private Vars

		/// <summary>
		/// Set to true once Open or Save As gives the table a file path; while it is false,
		/// FileSave asks for a path instead of writing.
		/// </summary>
		private Boolean						_tableHasName;
		/// <summary>
		/// Set while FileNewTile and EditDelete replace the editor image, so an edit event raised
		/// during the swap does not make _imageEditor_AfterImageEdited write the editor image into
		/// _ilTiles.
		/// </summary>
		private Boolean						_initializingImage;
		/// <summary>
		/// Reentry guard for SynchronizeColors, because setting a color on one of the three color
		/// controls can raise that control's change handler, which calls back into it.
		/// </summary>
		private Boolean						_isSynchronizingColors;
		/// <summary>
		/// Reentry guard for SynchronizeUI, which many handlers call and whose own property changes
		/// may raise events that call it again.
		/// </summary>
		private Boolean						_isSynchronizingUI;
		/// <summary>
		/// Bitmap of the tile at _currentIndex; SynchronizeUI reloads it from the editor every time
		/// it runs.
		/// </summary>
		private Bitmap						_currentTile;
		/// <summary>
		/// Zero-based index of the edited tile in _ilTiles; the navigation and delete methods rely
		/// on SynchronizeUI having disabled the tools that would move it out of 0..Count-1.
		/// </summary>
		private Int32						_currentIndex;
		/// <summary>
		/// Column count passed to _imageList.Init; it grows with the tile count until it reaches
		/// _maxColumns.
		/// </summary>
		private Int32						_columns;
		/// <summary>
		/// Widest thumbnail grid; it is readonly and set to 4 in the constructor.
		/// </summary>
		private readonly Int32				_maxColumns;
		/// <summary>
		/// Row count of the thumbnail grid; once the grid is _maxColumns wide, this is the tile
		/// count divided by the column count, rounded up.
		/// </summary>
		private Int32						_rows;
		private Size						_tileSize;
		/// <summary>
		/// Holds the editor magnification; ZoomImageEditor stores the floored level here and
		/// SynchronizeUI the unrounded one.
		/// </summary>
		private Single						_magnificationLevel;
		private String						_tableName;
		/// <summary>
		/// Numbers untitled tables; FileNewTable uses the value and then increments it, so the
		/// first table is "Untitled table 0".
		/// </summary>
		private Int32						_tableCount;
		/// <summary>
		/// True only while frmMain_Load runs, so the first FileNewTable skips its save prompt.
		/// </summary>
		private Boolean						_launching;

		// Controls
		private ImageList					_ilTiles;
		private ImageList					_ilMenuSmall;
		/// <summary>
		/// Thumbnail grid of every tile; a click switches the edited tile, and hovering over an
		/// item shows its number in the status bar.
		/// </summary>
		private ImageListView				_imageList;
		private UltraImageEditor			_imageEditor;
		private System.Windows.Forms.Panel	frmMain_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea	_frmMain_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea	_frmMain_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea	_frmMain_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea	_frmMain_Toolbars_Dock_Area_Bottom;
		private UltraToolbarsManager		_toolbarsManager;
		private UltraStatusBar				_statusBar;
		private UltraDockManager _dockManager;
		private UnpinnedTabArea _frmMainUnpinnedTabAreaLeft;
		private UnpinnedTabArea _frmMainUnpinnedTabAreaRight;
		private UnpinnedTabArea _frmMainUnpinnedTabAreaTop;
		private UnpinnedTabArea _frmMainUnpinnedTabAreaBottom;
		private AutoHideControl _frmMainAutoHideControl;
		private Panel _panelMiscTools;
		private UltraGroupBox _gbChooseColor;
		private TileSelectedColorIndicator _selectedColorIndicator;
		private Panel panel1;
		private TileColorSelector _colorSelector;
		private WindowDockingArea windowDockingArea1;
		private DockableWindow dockableWindow1;
		private UltraLabel _lblTiles;
		private System.ComponentModel.IContainer components;

		#endregion // Private Vars

		#region Main()

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmMain());
		}

		#endregion // Main

		#region Constructor
		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Tile size in pixels. It matches the 8 by 8 ImageSize that InitializeComponent gives
			// _ilTiles, imported bitmaps must match it exactly, and cursor positions are checked
			// against it.
			_tileSize = new Size(8, 8);
			_maxColumns = 4;
		}
		#endregion	// Constructor

		#region Dispose(Boolean disposing)
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( Boolean disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion	//Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("ImageTools");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("_mainMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_file");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_edit");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_image");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("_standard");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileOpen");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileSave");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editCut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editCopy");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editPaste");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editDelete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editUndo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editRedo");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("_tileNavigator");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tileFirst");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tilePrevious");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tileNext");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tileLast");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("_imageEditor");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SelectRectangle", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ColorSelect", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Erase", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Fill", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawPoint", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawBrush", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawAirbrush", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawLine", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawArc", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawRectangleOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleWithOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangle", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawEllipseOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseWithOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipse", "ImageTools");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_file");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_fileNew");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileOpen");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileSave");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileSaveAs");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileImportBitmap");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileExportTo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileExit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileOpen");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileSave");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileImportBitmap");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileExportTo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileExit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editUndo");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editRedo");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editCut");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editCopy");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editPaste");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editDelete");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_edit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editUndo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editRedo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editCut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editCopy");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editPaste");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editDelete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editSelectAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editClearImage");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_tools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SelectRectangle", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ColorSelect", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Erase", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Fill", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawPoint", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawBrush", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawAirbrush", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawLine", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawArc", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawRectangleOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleWithOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangle", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool28 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawEllipseOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool29 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseWithOutline", "ImageTools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipse", "ImageTools");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_image");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipHorizontal");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipVertical");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateLeft");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateRight");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveLeft");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveRight");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_tools");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool31 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SelectRectangle", "ImageTools");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ColorSelect", "ImageTools");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Erase", "ImageTools");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Fill", "ImageTools");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawPoint", "ImageTools");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool36 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawBrush", "ImageTools");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool37 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawAirbrush", "ImageTools");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool38 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawLine", "ImageTools");
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool39 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawArc", "ImageTools");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool40 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawRectangleOutline", "ImageTools");
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool41 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleWithOutline", "ImageTools");
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool42 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangle", "ImageTools");
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool43 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawEllipseOutline", "ImageTools");
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool44 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseWithOutline", "ImageTools");
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool45 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipse", "ImageTools");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomInTool");
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOutTool");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipVertical");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipHorizontal");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateLeft");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateRight");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveLeft");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveRight");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editSelectAll");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_helpAbout");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_helpAbout");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_fileSaveAs");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tileNext");
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tilePrevious");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tileFirst");
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_tileLast");
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.TaskPaneTool taskPaneTool1 = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("_tptMiscTools");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_editClearImage");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("_fileNew");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_newTable");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_newTile");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_newTile");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("_newTable");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomInTool");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOutTool");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool46 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SmallBrush", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool47 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("MediumBrush", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool48 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LargeBrush", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool49 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SmallBrush", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool50 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("MediumBrush", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool51 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LargeBrush", "");
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("7bbae24f-7148-41e1-ad9d-03a6e84fbbd3"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("fd25a319-d529-4f45-94c3-7b817f975853"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("7bbae24f-7148-41e1-ad9d-03a6e84fbbd3"), -1);
			this._panelMiscTools = new System.Windows.Forms.Panel();
			this._lblTiles = new Infragistics.Win.Misc.UltraLabel();
			this._imageList = new ImageListView();
			this._gbChooseColor = new Infragistics.Win.Misc.UltraGroupBox();
			this._selectedColorIndicator = new TileSelectedColorIndicator();
			this.panel1 = new System.Windows.Forms.Panel();
			this._colorSelector = new TileColorSelector();
			this._ilTiles = new System.Windows.Forms.ImageList(this.components);
			this._ilMenuSmall = new System.Windows.Forms.ImageList(this.components);
			this._imageEditor = new Infragistics.Win.UltraImageEditor.UltraImageEditor();
			this._toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.frmMain_Fill_Panel = new System.Windows.Forms.Panel();
			this._frmMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._frmMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._frmMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._frmMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this._dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._frmMainUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._frmMainUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._frmMainUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._frmMainUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._frmMainAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this._panelMiscTools.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gbChooseColor)).BeginInit();
			this._gbChooseColor.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).BeginInit();
			this.frmMain_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._dockManager)).BeginInit();
			this.windowDockingArea1.SuspendLayout();
			this.dockableWindow1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _panelMiscTools
			// 
			this._panelMiscTools.BackColor = System.Drawing.Color.Transparent;
			this._panelMiscTools.Controls.Add(this._lblTiles);
			this._panelMiscTools.Controls.Add(this._imageList);
			this._panelMiscTools.Controls.Add(this._gbChooseColor);
			this._panelMiscTools.Location = new System.Drawing.Point(0, 0);
			this._panelMiscTools.Name = "_panelMiscTools";
			this._panelMiscTools.Size = new System.Drawing.Size(210, 400);
			this._panelMiscTools.TabIndex = 20;
			// 
			// _lblTiles
			// 
			this._lblTiles.Location = new System.Drawing.Point(16, 96);
			this._lblTiles.Name = "_lblTiles";
			this._lblTiles.Size = new System.Drawing.Size(184, 16);
			this._lblTiles.TabIndex = 11;
			this._lblTiles.Text = "Tiles:";
			// 
			// _imageList
			// 
			this._imageList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._imageList.AutoScroll = true;
			this._imageList.AutoScrollMargin = new System.Drawing.Size(10, 10);
			this._imageList.Location = new System.Drawing.Point(14, 112);
			this._imageList.Name = "_imageList";
			this._imageList.SelectedItem = 0;
			this._imageList.Size = new System.Drawing.Size(186, 280);
			this._imageList.TabIndex = 10;
			this._imageList.ItemClicked += new ImageListViewEventHandler(this.OnItemClicked);
			this._imageList.OverItem += new ImageListViewEventHandler(this.OnOverItem);
			// 
			// _gbChooseColor
			// 
			this._gbChooseColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._gbChooseColor.Controls.Add(this._selectedColorIndicator);
			this._gbChooseColor.Controls.Add(this.panel1);
			this._gbChooseColor.Location = new System.Drawing.Point(8, 8);
			this._gbChooseColor.Name = "_gbChooseColor";
			this._gbChooseColor.Size = new System.Drawing.Size(192, 72);
			this._gbChooseColor.SupportThemes = false;
			this._gbChooseColor.TabIndex = 8;
			this._gbChooseColor.Text = "Choose color";
			// 
			// _selectedColorIndicator
			// 
			this._selectedColorIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._selectedColorIndicator.BackColor = System.Drawing.Color.Transparent;
			this._selectedColorIndicator.Location = new System.Drawing.Point(136, 24);
			this._selectedColorIndicator.MaximumBoxSize = 16;
			this._selectedColorIndicator.Name = "_selectedColorIndicator";
			this._selectedColorIndicator.Size = new System.Drawing.Size(40, 40);
			this._selectedColorIndicator.TabIndex = 5;
			this._selectedColorIndicator.SelectedForeColorChanged += new System.EventHandler(this._selectedColorIndicator_SelectedForeColorChanged);
			this._selectedColorIndicator.SelectedBackColorChanged += new System.EventHandler(this._selectedColorIndicator_SelectedBackColorChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._colorSelector);
			this.panel1.Location = new System.Drawing.Point(24, 34);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(65, 17);
			this.panel1.TabIndex = 21;
			// 
			// _colorSelector
			// 
			this._colorSelector.Dock = System.Windows.Forms.DockStyle.Left;
			this._colorSelector.IncludeKnownColors = false;
			this._colorSelector.Location = new System.Drawing.Point(0, 0);
			this._colorSelector.Name = "_colorSelector";
			this._colorSelector.Size = new System.Drawing.Size(98, 17);
			this._colorSelector.TabIndex = 4;
			this._colorSelector.UserDefinedColors.Add(System.Drawing.Color.White);
			this._colorSelector.UserDefinedColors.Add(System.Drawing.Color.Silver);
			this._colorSelector.UserDefinedColors.Add(System.Drawing.Color.LightGray);
			this._colorSelector.UserDefinedColors.Add(System.Drawing.Color.Black);
			this._colorSelector.ColorSelected += new Infragistics.Win.UltraImageEditor.ColorSelectedEventHandler(this._colorSelector_ColorSelected);
			// 
			// _ilTiles
			// 
			this._ilTiles.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this._ilTiles.ImageSize = new System.Drawing.Size(8, 8);
			this._ilTiles.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _ilMenuSmall
			// 
			this._ilMenuSmall.ImageSize = new System.Drawing.Size(16, 15);
			this._ilMenuSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ilMenuSmall.ImageStream")));
			this._ilMenuSmall.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _imageEditor
			// 
			this._imageEditor.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this._imageEditor.Cursor = System.Windows.Forms.Cursors.Arrow;
			this._imageEditor.DarkGridLineSpacing = 0;
			this._imageEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this._imageEditor.Location = new System.Drawing.Point(0, 0);
			this._imageEditor.MagnificationLevel = 20.16667F;
			this._imageEditor.Name = "_imageEditor";
			this._imageEditor.Size = new System.Drawing.Size(365, 396);
			this._imageEditor.TabIndex = 0;
			this._imageEditor.TransparentHatchColor = System.Drawing.Color.Silver;
			this._imageEditor.ColorSelectColorChanged += new Infragistics.Win.UltraImageEditor.ColorSelectedEventHandler(this._imageEditor_ColorSelectColorChanged);
			this._imageEditor.MouseVirtualPositionChanged += new Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventHandler(this._imageEditor_MouseVirtualPositionChanged);
			this._imageEditor.AfterImageEdited += new Infragistics.Win.UltraImageEditor.AfterImageEditedEventHandler(this._imageEditor_AfterImageEdited);
			// 
			// _toolbarsManager
			// 
			this._toolbarsManager.DesignerFlags = 1;
			this._toolbarsManager.DockWithinContainer = this;
			this._toolbarsManager.ImageListSmall = this._ilMenuSmall;
			optionSet1.AllowAllUp = false;
			this._toolbarsManager.OptionSets.Add(optionSet1);
			this._toolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this._toolbarsManager.ShowFullMenusDelay = 500;
			this._toolbarsManager.ShowQuickCustomizeButton = false;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.FloatingLocation = new System.Drawing.Point(138, 165);
			ultraToolbar1.FloatingSize = new System.Drawing.Size(237, 23);
			ultraToolbar1.IsMainMenuBar = true;
			ultraToolbar1.Text = "Menu";
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  popupMenuTool1,
																							  popupMenuTool2,
																							  popupMenuTool3,
																							  popupMenuTool4});
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 1;
			ultraToolbar2.Text = "Standard";
			buttonTool3.InstanceProps.IsFirstInGroup = true;
			buttonTool7.InstanceProps.IsFirstInGroup = true;
			ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  buttonTool1,
																							  buttonTool2,
																							  buttonTool3,
																							  buttonTool4,
																							  buttonTool5,
																							  buttonTool6,
																							  buttonTool7,
																							  buttonTool8});
			ultraToolbar3.DockedColumn = 1;
			ultraToolbar3.DockedRow = 1;
			ultraToolbar3.FloatingLocation = new System.Drawing.Point(295, 287);
			ultraToolbar3.FloatingSize = new System.Drawing.Size(100, 44);
			ultraToolbar3.Text = "Tile Navigator";
			ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  buttonTool9,
																							  buttonTool10,
																							  buttonTool11,
																							  buttonTool12});
			ultraToolbar4.DockedColumn = 0;
			ultraToolbar4.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			ultraToolbar4.DockedRow = 0;
			ultraToolbar4.FloatingSize = new System.Drawing.Size(97, 20);
			ultraToolbar4.Text = "Image Editor";
			stateButtonTool5.InstanceProps.IsFirstInGroup = true;
			stateButtonTool10.InstanceProps.IsFirstInGroup = true;
			ultraToolbar4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  stateButtonTool1,
																							  stateButtonTool2,
																							  stateButtonTool3,
																							  stateButtonTool4,
																							  stateButtonTool5,
																							  stateButtonTool6,
																							  stateButtonTool7,
																							  stateButtonTool8,
																							  stateButtonTool9,
																							  stateButtonTool10,
																							  stateButtonTool11,
																							  stateButtonTool12,
																							  stateButtonTool13,
																							  stateButtonTool14,
																							  stateButtonTool15});
			this._toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																											 ultraToolbar1,
																											 ultraToolbar2,
																											 ultraToolbar3,
																											 ultraToolbar4});
			popupMenuTool5.SharedProps.Caption = "&File";
			popupMenuTool5.SharedProps.Category = "File";
			buttonTool16.InstanceProps.IsFirstInGroup = true;
			buttonTool18.InstanceProps.IsFirstInGroup = true;
			popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							   popupMenuTool6,
																							   buttonTool13,
																							   buttonTool14,
																							   buttonTool15,
																							   buttonTool16,
																							   buttonTool17,
																							   buttonTool18});
			appearance1.Image = 1;
			buttonTool19.SharedProps.AppearancesLarge.Appearance = appearance1;
			appearance2.Image = 1;
			buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonTool19.SharedProps.Caption = "&Open";
			buttonTool19.SharedProps.Category = "File";
			buttonTool19.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			buttonTool19.SharedProps.ToolTipText = "Open table";
			appearance3.Image = 2;
			buttonTool20.SharedProps.AppearancesLarge.Appearance = appearance3;
			appearance4.Image = 2;
			buttonTool20.SharedProps.AppearancesSmall.Appearance = appearance4;
			buttonTool20.SharedProps.Caption = "&Save";
			buttonTool20.SharedProps.Category = "File";
			buttonTool20.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			buttonTool20.SharedProps.ToolTipText = "Save table";
			buttonTool21.SharedProps.Caption = "&Import Bitmap";
			buttonTool21.SharedProps.Category = "File";
			buttonTool21.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			buttonTool22.SharedProps.Caption = "&Export To...";
			buttonTool22.SharedProps.Category = "File";
			buttonTool22.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			buttonTool23.SharedProps.Caption = "E&xit";
			buttonTool23.SharedProps.Category = "File";
			buttonTool23.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			appearance5.Image = 3;
			buttonTool24.SharedProps.AppearancesLarge.Appearance = appearance5;
			appearance6.Image = 3;
			buttonTool24.SharedProps.AppearancesSmall.Appearance = appearance6;
			buttonTool24.SharedProps.Caption = "&Undo";
			buttonTool24.SharedProps.Category = "Edit";
			buttonTool24.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			appearance7.Image = 4;
			buttonTool25.SharedProps.AppearancesLarge.Appearance = appearance7;
			appearance8.Image = 4;
			buttonTool25.SharedProps.AppearancesSmall.Appearance = appearance8;
			buttonTool25.SharedProps.Caption = "&Redo";
			buttonTool25.SharedProps.Category = "Edit";
			buttonTool25.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			appearance9.Image = 5;
			buttonTool26.SharedProps.AppearancesLarge.Appearance = appearance9;
			appearance10.Image = 5;
			buttonTool26.SharedProps.AppearancesSmall.Appearance = appearance10;
			buttonTool26.SharedProps.Caption = "Cu&t";
			buttonTool26.SharedProps.Category = "Edit";
			buttonTool26.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			appearance11.Image = 6;
			buttonTool27.SharedProps.AppearancesLarge.Appearance = appearance11;
			appearance12.Image = 6;
			buttonTool27.SharedProps.AppearancesSmall.Appearance = appearance12;
			buttonTool27.SharedProps.Caption = "&Copy";
			buttonTool27.SharedProps.Category = "Edit";
			buttonTool27.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			appearance13.Image = 7;
			buttonTool28.SharedProps.AppearancesLarge.Appearance = appearance13;
			appearance14.Image = 7;
			buttonTool28.SharedProps.AppearancesSmall.Appearance = appearance14;
			buttonTool28.SharedProps.Caption = "&Paste";
			buttonTool28.SharedProps.Category = "Edit";
			buttonTool28.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			appearance15.Image = 8;
			buttonTool29.SharedProps.AppearancesLarge.Appearance = appearance15;
			appearance16.Image = 8;
			buttonTool29.SharedProps.AppearancesSmall.Appearance = appearance16;
			buttonTool29.SharedProps.Caption = "&Delete";
			buttonTool29.SharedProps.Category = "Edit";
			buttonTool29.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Del;
			popupMenuTool7.SharedProps.Caption = "&Edit";
			popupMenuTool7.SharedProps.Category = "Edit";
			buttonTool32.InstanceProps.IsFirstInGroup = true;
			buttonTool36.InstanceProps.IsFirstInGroup = true;
			buttonTool37.InstanceProps.IsFirstInGroup = true;
			popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							   buttonTool30,
																							   buttonTool31,
																							   buttonTool32,
																							   buttonTool33,
																							   buttonTool34,
																							   buttonTool35,
																							   buttonTool36,
																							   buttonTool37});
			popupMenuTool8.SharedProps.Caption = "Tools";
			popupMenuTool8.SharedProps.Category = "Image";
			stateButtonTool20.InstanceProps.IsFirstInGroup = true;
			stateButtonTool25.InstanceProps.IsFirstInGroup = true;
			popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							   stateButtonTool16,
																							   stateButtonTool17,
																							   stateButtonTool18,
																							   stateButtonTool19,
																							   stateButtonTool20,
																							   stateButtonTool21,
																							   stateButtonTool22,
																							   stateButtonTool23,
																							   stateButtonTool24,
																							   stateButtonTool25,
																							   stateButtonTool26,
																							   stateButtonTool27,
																							   stateButtonTool28,
																							   stateButtonTool29,
																							   stateButtonTool30});
			popupMenuTool9.SharedProps.Caption = "&Image";
			popupMenuTool9.SharedProps.Category = "Image";
			buttonTool38.InstanceProps.IsFirstInGroup = true;
			buttonTool40.InstanceProps.IsFirstInGroup = true;
			buttonTool42.InstanceProps.IsFirstInGroup = true;
			popupMenuTool10.InstanceProps.IsFirstInGroup = true;
			buttonTool69.InstanceProps.IsFirstInGroup = true;
			stateButtonTool46.InstanceProps.IsFirstInGroup = true;
			popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							   buttonTool38,
																							   buttonTool39,
																							   buttonTool40,
																							   buttonTool41,
																							   buttonTool42,
																							   buttonTool43,
																							   buttonTool44,
																							   buttonTool45,
																							   popupMenuTool10,
																							   buttonTool69,
																							   buttonTool70,
																							   stateButtonTool46,
																							   stateButtonTool47,
																							   stateButtonTool48});
			stateButtonTool31.OptionSetKey = "ImageTools";
			appearance17.Image = 9;
			stateButtonTool31.SharedProps.AppearancesSmall.Appearance = appearance17;
			stateButtonTool31.SharedProps.Caption = "Rectangle Selection Tool";
			stateButtonTool31.SharedProps.Category = "Image";
			stateButtonTool31.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			stateButtonTool32.OptionSetKey = "ImageTools";
			appearance18.Image = 10;
			stateButtonTool32.SharedProps.AppearancesSmall.Appearance = appearance18;
			stateButtonTool32.SharedProps.Caption = "Color Selection Tool";
			stateButtonTool32.SharedProps.Category = "Image";
			stateButtonTool33.OptionSetKey = "ImageTools";
			appearance19.Image = 11;
			stateButtonTool33.SharedProps.AppearancesSmall.Appearance = appearance19;
			stateButtonTool33.SharedProps.Caption = "Erase Tool";
			stateButtonTool33.SharedProps.Category = "Image";
			stateButtonTool33.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftI;
			stateButtonTool34.OptionSetKey = "ImageTools";
			appearance20.Image = 12;
			stateButtonTool34.SharedProps.AppearancesSmall.Appearance = appearance20;
			stateButtonTool34.SharedProps.Caption = "Fill Tool";
			stateButtonTool34.SharedProps.Category = "Image";
			stateButtonTool34.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			stateButtonTool35.OptionSetKey = "ImageTools";
			appearance21.Image = 13;
			stateButtonTool35.SharedProps.AppearancesSmall.Appearance = appearance21;
			stateButtonTool35.SharedProps.Caption = "Pencil Tool";
			stateButtonTool35.SharedProps.Category = "Image";
			stateButtonTool35.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			stateButtonTool36.OptionSetKey = "ImageTools";
			appearance22.Image = 14;
			stateButtonTool36.SharedProps.AppearancesSmall.Appearance = appearance22;
			stateButtonTool36.SharedProps.Caption = "Brush Tool";
			stateButtonTool36.SharedProps.Category = "Image";
			stateButtonTool36.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			stateButtonTool37.OptionSetKey = "ImageTools";
			appearance23.Image = 15;
			stateButtonTool37.SharedProps.AppearancesSmall.Appearance = appearance23;
			stateButtonTool37.SharedProps.Caption = "Airbrush Tool";
			stateButtonTool37.SharedProps.Category = "Image";
			stateButtonTool37.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			stateButtonTool38.OptionSetKey = "ImageTools";
			appearance24.Image = 16;
			stateButtonTool38.SharedProps.AppearancesSmall.Appearance = appearance24;
			stateButtonTool38.SharedProps.Caption = "Line Tool";
			stateButtonTool38.SharedProps.Category = "Image";
			stateButtonTool38.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			stateButtonTool39.OptionSetKey = "ImageTools";
			appearance25.Image = 17;
			stateButtonTool39.SharedProps.AppearancesSmall.Appearance = appearance25;
			stateButtonTool39.SharedProps.Caption = "Curve Tool";
			stateButtonTool39.SharedProps.Category = "Image";
			stateButtonTool40.OptionSetKey = "ImageTools";
			appearance26.Image = 19;
			stateButtonTool40.SharedProps.AppearancesSmall.Appearance = appearance26;
			stateButtonTool40.SharedProps.Caption = "Rectangle Tool";
			stateButtonTool40.SharedProps.Category = "Image";
			stateButtonTool40.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
			stateButtonTool41.OptionSetKey = "ImageTools";
			appearance27.Image = 20;
			stateButtonTool41.SharedProps.AppearancesSmall.Appearance = appearance27;
			stateButtonTool41.SharedProps.Caption = "Outlined Rectangle";
			stateButtonTool41.SharedProps.Category = "Image";
			stateButtonTool41.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftQ;
			stateButtonTool42.OptionSetKey = "ImageTools";
			appearance28.Image = 21;
			stateButtonTool42.SharedProps.AppearancesSmall.Appearance = appearance28;
			stateButtonTool42.SharedProps.Caption = "Filled Rectangle Tool";
			stateButtonTool42.SharedProps.Category = "Image";
			stateButtonTool43.OptionSetKey = "ImageTools";
			appearance29.Image = 22;
			stateButtonTool43.SharedProps.AppearancesSmall.Appearance = appearance29;
			stateButtonTool43.SharedProps.Caption = "Ellipse Tool";
			stateButtonTool43.SharedProps.Category = "Image";
			stateButtonTool43.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			stateButtonTool44.OptionSetKey = "ImageTools";
			appearance30.Image = 23;
			stateButtonTool44.SharedProps.AppearancesSmall.Appearance = appearance30;
			stateButtonTool44.SharedProps.Caption = "Outlined Ellipse Tool";
			stateButtonTool44.SharedProps.Category = "Image";
			stateButtonTool44.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftE;
			stateButtonTool45.OptionSetKey = "ImageTools";
			appearance31.Image = 24;
			stateButtonTool45.SharedProps.AppearancesSmall.Appearance = appearance31;
			stateButtonTool45.SharedProps.Caption = "Filled Ellipse Tool";
			stateButtonTool45.SharedProps.Category = "Image";
			appearance32.Image = 25;
			buttonTool46.SharedProps.AppearancesSmall.Appearance = appearance32;
			buttonTool46.SharedProps.Caption = "Zoom &In";
			buttonTool46.SharedProps.Category = "Image";
			appearance33.Image = 26;
			buttonTool47.SharedProps.AppearancesSmall.Appearance = appearance33;
			buttonTool47.SharedProps.Caption = "Zoom &Out";
			buttonTool47.SharedProps.Category = "Image";
			buttonTool48.SharedProps.Caption = "Flip &Vertical";
			buttonTool48.SharedProps.Category = "Image";
			buttonTool49.SharedProps.Caption = "Flip &Horizontal";
			buttonTool49.SharedProps.Category = "Image";
			buttonTool50.SharedProps.Caption = "Rotate L&eft";
			buttonTool50.SharedProps.Category = "Image";
			buttonTool51.SharedProps.Caption = "Rotate R&ight";
			buttonTool51.SharedProps.Category = "Image";
			buttonTool52.SharedProps.Caption = "Move &Up";
			buttonTool52.SharedProps.Category = "Image";
			buttonTool53.SharedProps.Caption = "Move &Down";
			buttonTool53.SharedProps.Category = "Image";
			buttonTool54.SharedProps.Caption = "Move &Left";
			buttonTool54.SharedProps.Category = "Image";
			buttonTool55.SharedProps.Caption = "Move &Right";
			buttonTool55.SharedProps.Category = "Image";
			buttonTool56.SharedProps.Caption = "Sellect &All";
			buttonTool56.SharedProps.Category = "Edit";
			popupMenuTool11.SharedProps.Caption = "&Help";
			popupMenuTool11.SharedProps.Category = "Help";
			popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool57});
			buttonTool58.SharedProps.Caption = "&About";
			buttonTool58.SharedProps.Category = "Help";
			buttonTool59.SharedProps.Caption = "Save &As...";
			buttonTool59.SharedProps.Category = "File";
			appearance34.Image = 27;
			buttonTool60.SharedProps.AppearancesSmall.Appearance = appearance34;
			buttonTool60.SharedProps.Caption = "&Next";
			buttonTool60.SharedProps.Category = "Tile";
			buttonTool60.SharedProps.ToolTipText = "Next tile";
			appearance35.Image = 28;
			buttonTool61.SharedProps.AppearancesSmall.Appearance = appearance35;
			buttonTool61.SharedProps.Caption = "&Prev";
			buttonTool61.SharedProps.Category = "Tile";
			buttonTool61.SharedProps.ToolTipText = "Previous tile";
			appearance36.Image = 30;
			buttonTool62.SharedProps.AppearancesSmall.Appearance = appearance36;
			buttonTool62.SharedProps.Caption = "&First";
			buttonTool62.SharedProps.Category = "Tile";
			buttonTool62.SharedProps.ToolTipText = "First tile";
			appearance37.Image = 29;
			buttonTool63.SharedProps.AppearancesSmall.Appearance = appearance37;
			buttonTool63.SharedProps.Caption = "&Last";
			buttonTool63.SharedProps.Category = "Tile";
			buttonTool63.SharedProps.ToolTipText = "Last tile";
			taskPaneTool1.SharedProps.Caption = "Miscellaneous tools";
			taskPaneTool1.SharedProps.ShowInCustomizer = false;
			buttonTool64.SharedProps.Caption = "Clear image";
			buttonTool64.SharedProps.Category = "Edit";
			popupMenuTool12.SharedProps.Caption = "&New";
			popupMenuTool12.SharedProps.Category = "File";
			popupMenuTool12.SharedProps.ToolTipText = "New";
			popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								buttonTool65,
																								buttonTool66});
			buttonTool67.SharedProps.Caption = "&Tile";
			buttonTool67.SharedProps.Category = "File";
			buttonTool67.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			buttonTool68.SharedProps.Caption = "T&able";
			buttonTool68.SharedProps.Category = "File";
			buttonTool68.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			stateButtonTool49.Checked = true;
			stateButtonTool49.SharedProps.Caption = "Small Brush";
			stateButtonTool49.SharedProps.Category = "Image";
			stateButtonTool50.SharedProps.Caption = "Medium Brush";
			stateButtonTool50.SharedProps.Category = "Image";
			stateButtonTool51.SharedProps.Caption = "Large Brush";
			stateButtonTool51.SharedProps.Category = "Image";
			this._toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									  popupMenuTool5,
																									  buttonTool19,
																									  buttonTool20,
																									  buttonTool21,
																									  buttonTool22,
																									  buttonTool23,
																									  buttonTool24,
																									  buttonTool25,
																									  buttonTool26,
																									  buttonTool27,
																									  buttonTool28,
																									  buttonTool29,
																									  popupMenuTool7,
																									  popupMenuTool8,
																									  popupMenuTool9,
																									  stateButtonTool31,
																									  stateButtonTool32,
																									  stateButtonTool33,
																									  stateButtonTool34,
																									  stateButtonTool35,
																									  stateButtonTool36,
																									  stateButtonTool37,
																									  stateButtonTool38,
																									  stateButtonTool39,
																									  stateButtonTool40,
																									  stateButtonTool41,
																									  stateButtonTool42,
																									  stateButtonTool43,
																									  stateButtonTool44,
																									  stateButtonTool45,
																									  buttonTool46,
																									  buttonTool47,
																									  buttonTool48,
																									  buttonTool49,
																									  buttonTool50,
																									  buttonTool51,
																									  buttonTool52,
																									  buttonTool53,
																									  buttonTool54,
																									  buttonTool55,
																									  buttonTool56,
																									  popupMenuTool11,
																									  buttonTool58,
																									  buttonTool59,
																									  buttonTool60,
																									  buttonTool61,
																									  buttonTool62,
																									  buttonTool63,
																									  taskPaneTool1,
																									  buttonTool64,
																									  popupMenuTool12,
																									  buttonTool67,
																									  buttonTool68,
																									  stateButtonTool49,
																									  stateButtonTool50,
																									  stateButtonTool51});
			this._toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this._toolbarsManager_ToolClick);
			// 
			// frmMain_Fill_Panel
			// 
			this.frmMain_Fill_Panel.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.frmMain_Fill_Panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.frmMain_Fill_Panel.Controls.Add(this._imageEditor);
			this.frmMain_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.frmMain_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frmMain_Fill_Panel.Location = new System.Drawing.Point(24, 46);
			this.frmMain_Fill_Panel.Name = "frmMain_Fill_Panel";
			this.frmMain_Fill_Panel.Size = new System.Drawing.Size(369, 400);
			this.frmMain_Fill_Panel.TabIndex = 0;
			// 
			// _frmMain_Toolbars_Dock_Area_Left
			// 
			this._frmMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._frmMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._frmMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._frmMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._frmMain_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
			this._frmMain_Toolbars_Dock_Area_Left.Name = "_frmMain_Toolbars_Dock_Area_Left";
			this._frmMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(24, 400);
			this._frmMain_Toolbars_Dock_Area_Left.ToolbarsManager = this._toolbarsManager;
			// 
			// _frmMain_Toolbars_Dock_Area_Right
			// 
			this._frmMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._frmMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._frmMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._frmMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._frmMain_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(608, 46);
			this._frmMain_Toolbars_Dock_Area_Right.Name = "_frmMain_Toolbars_Dock_Area_Right";
			this._frmMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 400);
			this._frmMain_Toolbars_Dock_Area_Right.ToolbarsManager = this._toolbarsManager;
			// 
			// _frmMain_Toolbars_Dock_Area_Top
			// 
			this._frmMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._frmMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._frmMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._frmMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._frmMain_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._frmMain_Toolbars_Dock_Area_Top.Name = "_frmMain_Toolbars_Dock_Area_Top";
			this._frmMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(608, 46);
			this._frmMain_Toolbars_Dock_Area_Top.ToolbarsManager = this._toolbarsManager;
			// 
			// _frmMain_Toolbars_Dock_Area_Bottom
			// 
			this._frmMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._frmMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._frmMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._frmMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._frmMain_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 446);
			this._frmMain_Toolbars_Dock_Area_Bottom.Name = "_frmMain_Toolbars_Dock_Area_Bottom";
			this._frmMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(608, 0);
			this._frmMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._toolbarsManager;
			// 
			// _statusBar
			// 
			this._statusBar.Location = new System.Drawing.Point(0, 446);
			this._statusBar.Name = "_statusBar";
			ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			ultraStatusPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.AutoStatusText;
			ultraStatusPanel1.Text = "Ready";
			ultraStatusPanel2.Key = "_cursorPosition";
			this._statusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
																										  ultraStatusPanel1,
																										  ultraStatusPanel2});
			this._statusBar.Size = new System.Drawing.Size(608, 23);
			this._statusBar.TabIndex = 5;
			this._statusBar.Text = "Ready";
			// 
			// _dockManager
			// 
			dockableControlPane1.Control = this._panelMiscTools;
			dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(496, 96, 184, 272);
			dockableControlPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Size = new System.Drawing.Size(100, 100);
			dockableControlPane1.Text = "Miscellaneous Tools";
			dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
																								  dockableControlPane1});
			dockAreaPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.True;
			dockAreaPane1.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.BorderStyleCaption = Infragistics.Win.UIElementBorderStyle.None;
			dockAreaPane1.Settings.BorderStylePane = Infragistics.Win.UIElementBorderStyle.None;
			dockAreaPane1.Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Size = new System.Drawing.Size(210, 400);
			this._dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
																									  dockAreaPane1});
			this._dockManager.HostControl = this;
			// 
			// _frmMainUnpinnedTabAreaLeft
			// 
			this._frmMainUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._frmMainUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._frmMainUnpinnedTabAreaLeft.Location = new System.Drawing.Point(24, 46);
			this._frmMainUnpinnedTabAreaLeft.Name = "_frmMainUnpinnedTabAreaLeft";
			this._frmMainUnpinnedTabAreaLeft.Owner = this._dockManager;
			this._frmMainUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 400);
			this._frmMainUnpinnedTabAreaLeft.TabIndex = 6;
			// 
			// _frmMainUnpinnedTabAreaRight
			// 
			this._frmMainUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._frmMainUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._frmMainUnpinnedTabAreaRight.Location = new System.Drawing.Point(608, 46);
			this._frmMainUnpinnedTabAreaRight.Name = "_frmMainUnpinnedTabAreaRight";
			this._frmMainUnpinnedTabAreaRight.Owner = this._dockManager;
			this._frmMainUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 400);
			this._frmMainUnpinnedTabAreaRight.TabIndex = 7;
			// 
			// _frmMainUnpinnedTabAreaTop
			// 
			this._frmMainUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._frmMainUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._frmMainUnpinnedTabAreaTop.Location = new System.Drawing.Point(24, 46);
			this._frmMainUnpinnedTabAreaTop.Name = "_frmMainUnpinnedTabAreaTop";
			this._frmMainUnpinnedTabAreaTop.Owner = this._dockManager;
			this._frmMainUnpinnedTabAreaTop.Size = new System.Drawing.Size(584, 0);
			this._frmMainUnpinnedTabAreaTop.TabIndex = 8;
			// 
			// _frmMainUnpinnedTabAreaBottom
			// 
			this._frmMainUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._frmMainUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._frmMainUnpinnedTabAreaBottom.Location = new System.Drawing.Point(24, 446);
			this._frmMainUnpinnedTabAreaBottom.Name = "_frmMainUnpinnedTabAreaBottom";
			this._frmMainUnpinnedTabAreaBottom.Owner = this._dockManager;
			this._frmMainUnpinnedTabAreaBottom.Size = new System.Drawing.Size(584, 0);
			this._frmMainUnpinnedTabAreaBottom.TabIndex = 9;
			// 
			// _frmMainAutoHideControl
			// 
			this._frmMainAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._frmMainAutoHideControl.Location = new System.Drawing.Point(569, 70);
			this._frmMainAutoHideControl.Name = "_frmMainAutoHideControl";
			this._frmMainAutoHideControl.Owner = this._dockManager;
			this._frmMainAutoHideControl.Size = new System.Drawing.Size(10, 336);
			this._frmMainAutoHideControl.TabIndex = 10;
			// 
			// windowDockingArea1
			// 
			this.windowDockingArea1.Controls.Add(this.dockableWindow1);
			this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
			this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.windowDockingArea1.Location = new System.Drawing.Point(393, 46);
			this.windowDockingArea1.Name = "windowDockingArea1";
			this.windowDockingArea1.Owner = this._dockManager;
			this.windowDockingArea1.Size = new System.Drawing.Size(215, 400);
			this.windowDockingArea1.TabIndex = 21;
			// 
			// dockableWindow1
			// 
			this.dockableWindow1.Controls.Add(this._panelMiscTools);
			this.dockableWindow1.Location = new System.Drawing.Point(5, 0);
			this.dockableWindow1.Name = "dockableWindow1";
			this.dockableWindow1.Owner = this._dockManager;
			this.dockableWindow1.Size = new System.Drawing.Size(210, 400);
			this.dockableWindow1.TabIndex = 0;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(608, 469);
			this.Controls.Add(this._frmMainAutoHideControl);
			this.Controls.Add(this.frmMain_Fill_Panel);
			this.Controls.Add(this.windowDockingArea1);
			this.Controls.Add(this._frmMainUnpinnedTabAreaTop);
			this.Controls.Add(this._frmMainUnpinnedTabAreaBottom);
			this.Controls.Add(this._frmMainUnpinnedTabAreaLeft);
			this.Controls.Add(this._frmMainUnpinnedTabAreaRight);
			this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._statusBar);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TI Tile designer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this._panelMiscTools.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gbChooseColor)).EndInit();
			this._gbChooseColor.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).EndInit();
			this.frmMain_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._dockManager)).EndInit();
			this.windowDockingArea1.ResumeLayout(false);
			this.dockableWindow1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion	// Windows Form Designer generated code

		#region FileNewTile()

		/// <summary>
		/// Adds a white tile of _tileSize to the end of the table, makes it the current tile, and
		/// lays out the grid for the new count.
		/// </summary>
		private void FileNewTile()
		{
			Bitmap img;
			Graphics g;

			// Raised before SetImage, so an edit event fired while the blank tile loads cannot
			// overwrite the previous slot with it.
			_initializingImage = true;
			img = new Bitmap(_tileSize.Width, _tileSize.Height);
			g = Graphics.FromImage(img);
			// New tiles start white, the same color EditClearImage fills with.
			g.FillRectangle(Brushes.White, 0, 0, img.Size.Width, img.Size.Height);
			_currentTile = img;
			_imageEditor.SetImage(_currentTile);
			_ilTiles.ImageSize = _tileSize;
			// The layout counts the tiles before the new one is added. With 2 tiles the grid
			// becomes 3 columns. With 4 tiles it stays 4 wide, and because 4 % 4 == 0 a second row
			// opens for the fifth tile.
			if (_ilTiles.Images.Count < _maxColumns)
			   _columns = _ilTiles.Images.Count + 1;
			else
			{
			   _columns = _maxColumns;
			   if ((_ilTiles.Images.Count % _columns) == 0) 
			   {
			      _rows++;
			   }
			}

			_ilTiles.Images.Add(_currentTile);
			// The appended tile is the last one, so it becomes current.
			_currentIndex = _ilTiles.Images.Count - 1;
			_imageList.Init(_ilTiles, _tileSize.Width, _tileSize.Height, _columns, _rows);
			// Undo history belongs to the previously shown tile and is dropped.
			_imageEditor.ClearUndoStack();
			this.SynchronizeUI();
			_initializingImage = false;
		}

		#endregion // FileNewTile
		
		#region FileNewTable()

		private void FileNewTable()
		{
			DialogResult  result;

			if (!_launching) 
			{
			   result = MessageBox.Show(this, "Do you want to save this table?",
				   					   "New table", MessageBoxButtons.YesNoCancel, 
										MessageBoxIcon.Question);
			   // Cancel leaves the current table untouched. Yes saves it first and keeps it when the
			   // save does not happen, and No discards it.
			   if (result == DialogResult.Cancel) 
			   {
				  return;
			   }
			   // FileSaveAs always asks for a path, even when the table already has one, and
			   // returning false keeps the current table.
			   if (result == DialogResult.Yes && !this.FileSaveAs()) 
			   {
				  return;
			   }
			}

			// Starting from 0 columns and 1 row, FileNewTile sees 0 tiles, sets 1 column, and
			// gives a 1 by 1 grid that holds the first tile.
			_ilTiles.Images.Clear();
			_columns = 0;
			_rows = 1;
			_tableName = "Untitled table " + _tableCount;
			_tableCount++;
			this.FileNewTile();
		}

		#endregion // FileNewTable

		#region FileOpen()

		/// <summary>
		/// Asks whether to save, then replaces the whole table with one read from a chosen file,
		/// resetting the index to the first tile and rebuilding the grid layout from the tile
		/// count.
		/// </summary>
		private void	FileOpen()
		{
				DialogResult  result;
				OpenFileDialog openFileDialog;
				FileStream stream = null;
				BinaryFormatter formatter;

				result = MessageBox.Show(this, "Do you want to save this table before opening a new one?",
				 					"Open table", MessageBoxButtons.YesNoCancel, 
									MessageBoxIcon.Question);
				// Cancel, or a Yes whose save does not happen, aborts before the file dialog opens.
				if (result == DialogResult.Cancel) 
				{
				   return;
				}
				
				if (result == DialogResult.Yes && !this.FileSaveAs()) 
				{
				   return;
				}

				openFileDialog = new OpenFileDialog();
				openFileDialog.Title = "Open table";
				openFileDialog.Filter = "Tiles tables (*.tt)|*.tt|All files (*.*)|*.*||";
				// The dialog opens on the current table's file name, for example "Untitled table
				// 0" for a new table.
				openFileDialog.FileName = Path.GetFileName(_tableName);
				if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) 
				{
				   return;
				}

				try 
				{
				   stream = new FileStream(openFileDialog.FileName, FileMode.Open);
				   formatter = new BinaryFormatter();
				   // The binder admits only ImageListStreamer, so a file holding any other type
				   // throws SerializationException, which is caught below.
				   formatter.Binder = new TableStreamBinder();
				   // The file is read before the tiles are replaced, so a file that fails keeps the
				   // current table.
				   ImageListStreamer tiles = (ImageListStreamer)formatter.Deserialize(stream);
				   // A new ImageList takes the tile size before the stream is assigned to it.
				   _ilTiles = new ImageList();
				   _ilTiles.ImageSize = _tileSize;
				   _ilTiles.ImageStream = tiles;
				   _currentIndex = 0;
				   _currentTile = (Bitmap)_ilTiles.Images[_currentIndex];
				   _imageEditor.SetImage(_currentTile);
				   // Fewer than 4 tiles fit in one row. Otherwise the row count is rounded up:
				   // with 9 tiles, 9 / 4 = 2, and since 2 * 4 = 8 < 9 the count becomes 3.
				   _rows = 1;
				   if (_ilTiles.Images.Count < _maxColumns) 
				   {
					  _columns = _ilTiles.Images.Count;
				   }else 
				   {
					  _columns = _maxColumns;
					  _rows = _ilTiles.Images.Count / _columns;
					  if ((_rows * _columns) < _ilTiles.Images.Count) 
					  {
					     _rows++;
					  }
				   }

				   _imageList.Init(_ilTiles, _tileSize.Width, _tileSize.Height, _columns, _rows);
				   // From here on, Save writes back to the file that was opened.
				   _tableName = openFileDialog.FileName;
				   _tableHasName = true;
				   _imageEditor.ClearUndoStack();
				   this.SynchronizeUI();
				} catch(System.Runtime.Serialization.SerializationException) 
				{
				   MessageBox.Show(this, "Invalid table format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}catch (Exception) 
				{
				   MessageBox.Show(this, "Invalid table format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}finally 
				{
				   // The stream is closed on success and on every caught failure.
				   if (stream != null) 
				   {
				      stream.Close();
				   }
				}
		}

		#endregion // FileOpen

		#region FileSave()

		/// <summary>
		/// Writes to the table's current path; a table that has never had a path goes through
		/// FileSaveAs instead.
		/// </summary>
		private void	FileSave()
		{
			if (!_tableHasName) 
			{
				this.FileSaveAs();
				return;
			}

			this.Save();
		}

		#endregion // FileSave

		#region FileSaveAs()

		/// <summary>
		/// Returns true only when the user picks a path and Save succeeds. FileNewTable, FileOpen
		/// and frmMain_Closing abort when it returns false.
		/// </summary>
		private Boolean	FileSaveAs()
		{
            SaveFileDialog saveFileDialog;
      	
            saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save table";
            saveFileDialog.Filter = "Tiles tables (*.tt)|*.tt|All files (*.*)|*.*||";
            saveFileDialog.FileName = Path.GetFileName(_tableName);
            // Show the dialog
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) 
            {
					return false;
            }

            // The path and the flag are set before Save runs, so they stay set even when the write
            // fails.
            _tableName = saveFileDialog.FileName;
				_tableHasName = true;
				return this.Save();
		}

		#endregion // FileSaveAs

		#region FileImportBitmap()

		/// <summary>
		/// Replaces the current tile with a bitmap read from a file, in place, so the tile count
		/// and the grid layout stay the same.
		/// </summary>
		private void	FileImportBitmap()
		{
				OpenFileDialog openFileDialog;

				openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|All files (*.*)|*.*||";
				if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) 
				{
				   return;
				}

				try 
				{
				   Bitmap newBmp = new Bitmap(openFileDialog.OpenFile());
				   // The size must match exactly; with 8 by 8 tiles a 16 by 16 bitmap is rejected
				   // with a message asking for 8x8.
				   if (newBmp.Size != _tileSize) 
				   {
						String theMessage = "Invalid bitmap size." + 
						   					"\nThe size of the bitmap must be " + 
						   					_tileSize.Width + "x" + _tileSize.Height +
						   					".";
					  	MessageBox.Show(this, theMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					  	return;
				   }

				   _currentTile = newBmp;
				   _imageEditor.SetImage(_currentTile);
				   _ilTiles.Images[_currentIndex] = _currentTile;
				   _imageList.Init(_ilTiles, _tileSize.Width, _tileSize.Height, _columns, _rows);
				   _imageEditor.ClearUndoStack();
				   this.SynchronizeUI();
				} catch (Exception) 
				{
				   // Any failure to read or decode the file is reported as an invalid bitmap
				   // format.
				   MessageBox.Show(this, "Invalid bitmap format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
		}

		#endregion // FileImportBitmap

		#region FileExportTo()

		/// <summary>
		/// Shows the export form modally, handing it the tile list itself and the current index.
		/// </summary>
		private void	FileExportTo()
		{
			frmExport exportView = new frmExport();
			exportView.ShowInTaskbar = false;
			exportView.Tiles = _ilTiles;
			exportView.CurrentIndex = _currentIndex;
			exportView.ShowDialog();
		}

		#endregion // FileExportTo

		#region FileExit()

		private void	FileExit()
		{
        		this.Close();
		}

		#endregion // FileExit

		#region EditUndo()

		/// <summary>
		/// SynchronizeUI afterwards reloads _currentTile from the editor and refreshes the undo and
		/// redo enabled states.
		/// </summary>
		private void	EditUndo()
		{
				_imageEditor.Undo();
				this.SynchronizeUI();
		}

		#endregion // EditUndo

		#region EditRedo()

		private void	EditRedo()
		{
				_imageEditor.Redo();
				this.SynchronizeUI();
		}

		#endregion // EditRedo

		#region EditCut()

		private void	EditCut()
		{
				_imageEditor.CutToClipboard();
		}

		#endregion // EditCut

		#region EditCopy()

		private void	EditCopy()
		{
			_imageEditor.CopyToClipboard();
		}

		#endregion // EditCopy

		#region EditPaste()

		private void	EditPaste()
		{
			_imageEditor.PasteFromClipboard();
		}

		#endregion // EditPaste

		#region EditDelete()

		/// <summary>
		/// Removes the current tile and shows a neighbouring one. SynchronizeUI enables Delete only
		/// when more than one tile exists, so at least one tile remains.
		/// </summary>
		private void	EditDelete()
		{
			_initializingImage = true;
			_ilTiles.Images.RemoveAt(_currentIndex);
			// When the last tile is removed, the index steps back one, for example from 2 to 1
			// when 3 tiles become 2. Otherwise the following tile slides into the same index.
			if (_currentIndex == _ilTiles.Images.Count) 
			{
				_currentIndex = _ilTiles.Images.Count - 1;
			}
			_currentTile = (Bitmap)_ilTiles.Images[_currentIndex];
			_imageEditor.SetImage(_currentTile);
			// The layout counts the tiles after removal. With 3 left the grid is 3 columns wide.
			// When 9 become 8, 8 % 4 == 0 and the rows drop from 3 to 2.
			if (_ilTiles.Images.Count < _maxColumns) 
			{
				_columns = _ilTiles.Images.Count;
			}else 
			{
				_columns = _maxColumns;
				if ((_ilTiles.Images.Count % _columns) == 0) 
				{
					_rows--;
				}
			}

			_imageList.Init(_ilTiles, _tileSize.Width, _tileSize.Height, _columns, _rows);
			_imageEditor.ClearUndoStack();
			this.SynchronizeUI();
			_initializingImage = false;
		}

		#endregion // EditDelete

		#region EditSelectAll()

		private void	EditSelectAll()
		{
		   _imageEditor.OffsetImage(0, 0, false);
		}

		#endregion // EditSelectAll

		#region EditClearImage()

		/// <summary>
		/// Fills the tile with white and then drops the undo history, so the clear cannot be
		/// undone. SynchronizeUI then disables Clear image because CanUndo is false.
		/// </summary>
		private void	EditClearImage()
		{
			_imageEditor.ClearImage(Color.White);
			_imageEditor.ClearUndoStack();
			this.SynchronizeUI();
		}

		#endregion // EditClearImage

		#region HelpAbout()

		private void	HelpAbout()
		{
				frmAbout aboutView = new frmAbout();
				aboutView.ApplicationName = "TI Tile designer";
				aboutView.ShowDialog();
		}

		#endregion // HelpAbout

		#region FirstTile()

		private void	FirstTile()
		{
			// The editor image is written into the current slot before the index moves, so edits
			// to the tile being left are kept.
			_ilTiles.Images[_currentIndex] = _imageEditor.GetImage();
			_currentIndex = 0;
			_currentTile = (Bitmap)_ilTiles.Images[_currentIndex];
			_imageEditor.SetImage(_currentTile);
			_imageEditor.ClearUndoStack();
			this.SynchronizeUI();
		}

		#endregion // FirstTile

		#region PreviousTile()

		private void	PreviousTile()
		{
			_ilTiles.Images[_currentIndex] = _imageEditor.GetImage();
			// SynchronizeUI enables Previous only when the index is above 0, so the decrement
			// stays in range.
			_currentIndex--;
			_currentTile = (Bitmap)_ilTiles.Images[_currentIndex];
			_imageEditor.SetImage(_currentTile);
			_imageEditor.ClearUndoStack();
			this.SynchronizeUI();
		}

		#endregion // PreviousTile

		#region NextTile()

		private void	NextTile()
		{
			_ilTiles.Images[_currentIndex] = _imageEditor.GetImage();
			// SynchronizeUI enables Next only below the last index, so the increment stays in
			// range.
			_currentIndex++;
			_currentTile = (Bitmap)_ilTiles.Images[_currentIndex];
			_imageEditor.SetImage(_currentTile);
			_imageEditor.ClearUndoStack();
			this.SynchronizeUI();
		}

		#endregion // NextTile

		#region LastTile()

		private void	LastTile()
		{
			_ilTiles.Images[_currentIndex] = _imageEditor.GetImage();
			// The last index is Count - 1; for example, with 5 tiles it is 4.
			_currentIndex = _ilTiles.Images.Count - 1;
			_currentTile = (Bitmap)_ilTiles.Images[_currentIndex];
			_imageEditor.SetImage(_currentTile);
			_imageEditor.ClearUndoStack();
			this.SynchronizeUI();
		}

		#endregion // LastTile
		
		#region GetImageEditMode

		/// <summary>
		/// Maps a toolbar key to an editor mode; any key not listed falls back to DrawPoint, the
		/// pencil tool.
		/// </summary>
		private ImageEditMode GetImageEditMode(String editModeKey)
		{
			switch (editModeKey) 
			{
			   case "SelectRectangle":
			   	return(ImageEditMode.SelectRectangle);
			   case "ColorSelect":
			   	return(ImageEditMode.ColorSelect);
			   case "Erase":
			   	return(ImageEditMode.Erase);
			   case "EraseColor":
			   	return(ImageEditMode.EraseColor);
			   case "Fill":
			   	return(ImageEditMode.Fill);
			   case "DrawBrush":
			   	return(ImageEditMode.DrawBrush);
			   case "DrawAirbrush":
			   	return(ImageEditMode.DrawAirbrush);
			   case "DrawPoint":
			   	return(ImageEditMode.DrawPoint);
			   case "DrawLine":
			   	return(ImageEditMode.DrawLine);
			   case "DrawArc":
			   	return(ImageEditMode.DrawArc);
			   case "DrawText":
			   	return(ImageEditMode.DrawText);
			   case "DrawRectangleOutline":
			   	return(ImageEditMode.DrawRectangleOutline);
			   case "DrawFilledRectangle":
			   	return(ImageEditMode.DrawFilledRectangle);
			   case "DrawFilledRectangleWithOutline":
			   	return(ImageEditMode.DrawFilledRectangleWithOutline);
			   case "DrawEllipseOutline":
			   	return(ImageEditMode.DrawEllipseOutline);
			   case "DrawFilledEllipse":
			   	return(ImageEditMode.DrawFilledEllipse);
			   case "DrawFilledEllipseWithOutline":
			   	return(ImageEditMode.DrawFilledEllipseWithOutline);
			   default:
			   	return(ImageEditMode.DrawPoint);
			}
		}

		#endregion

		#region GetToolKeyFromEditMode

		/// <summary>
		/// The reverse of GetImageEditMode; every mode not listed, DrawPoint included, gives
		/// "DrawPoint".
		/// </summary>
		private string GetToolKeyFromEditMode(ImageEditMode imageEditMode)
		{
			switch (imageEditMode) 
			{
			   case ImageEditMode.ColorSelect:
			   	return("ColorSelect");
			   case ImageEditMode.DrawAirbrush:
			   	return("DrawAirbrush");
			   case ImageEditMode.DrawArc:
			   	return("DrawArc");
			   case ImageEditMode.DrawBrush:
			   	return("DrawBrush");
			   case ImageEditMode.DrawEllipseOutline:
			   	return("DrawEllipseOutline");
			   case ImageEditMode.DrawFilledEllipse:
			   	return("DrawFilledEllipse");
			   case ImageEditMode.DrawFilledEllipseWithOutline:
			   	return("DrawFilledEllipseWithOutline");
			   case ImageEditMode.DrawFilledRectangle:
			   	return("DrawFilledRectangle");
			   case ImageEditMode.DrawFilledRectangleWithOutline:
			   	return("DrawFilledRectangleWithOutline");
			   case ImageEditMode.DrawLine:
			   	return("DrawLine");
			   case ImageEditMode.DrawRectangleOutline:
			   	return("DrawRectangleOutline");
			   case ImageEditMode.DrawText:
			   	return("DrawText");
			   case ImageEditMode.Erase:
			   	return("Erase");
			   case ImageEditMode.EraseColor:
			   	return("EraseColor");
			   case ImageEditMode.Fill:
			   	return("Fill");
			   case ImageEditMode.SelectRectangle:
			   	return("SelectRectangle");
			   default:
			   	return("DrawPoint");
			}
		}

		#endregion
		
		#region GetToolFromImageEditMode

		/// <summary>
		/// Looks up the toolbar tool for an editor mode by its key, and returns null for any mode
		/// not listed.
		/// </summary>
		private ToolBase GetToolFromImageEditMode(ImageEditMode imageEditMode)
		{
			switch (imageEditMode) 
			{
				case ImageEditMode.ColorSelect:
			   	return(_toolbarsManager.Tools["ColorSelect"]);
				case ImageEditMode.DrawAirbrush:
			   	return(_toolbarsManager.Tools["DrawAirbrush"]);
				case ImageEditMode.DrawArc:
			   	return(_toolbarsManager.Tools["DrawArc"]);
				case ImageEditMode.DrawBrush:
			   	return(_toolbarsManager.Tools["DrawBrush"]);
				case ImageEditMode.DrawEllipseOutline:
			   	return(_toolbarsManager.Tools["DrawEllipseOutline"]);
				case ImageEditMode.DrawFilledEllipse:
			   	return(_toolbarsManager.Tools["DrawFilledEllipse"]);
			   case ImageEditMode.DrawFilledEllipseWithOutline:
			   	return(_toolbarsManager.Tools["DrawFilledEllipseWithOutline"]);
				case ImageEditMode.DrawFilledRectangle:
			   	return(_toolbarsManager.Tools["DrawFilledRectangle"]);
				case ImageEditMode.DrawFilledRectangleWithOutline:
			   	return(_toolbarsManager.Tools["DrawFilledRectangleWithOutline"]);
				case ImageEditMode.DrawLine:
			   	return(_toolbarsManager.Tools["DrawLine"]);
				case ImageEditMode.DrawPoint:
			   	return(_toolbarsManager.Tools["DrawPoint"]);
				case ImageEditMode.DrawRectangleOutline:
			   	return(_toolbarsManager.Tools["DrawRectangleOutline"]);
				case ImageEditMode.DrawText:
			   	return(_toolbarsManager.Tools["DrawText"]);
				case ImageEditMode.Erase:
			   	return(_toolbarsManager.Tools["Erase"]);
				case ImageEditMode.EraseColor:
			   	return(_toolbarsManager.Tools["EraseColor"]);
				case ImageEditMode.Fill:
			   	return(_toolbarsManager.Tools["Fill"]);
				case ImageEditMode.SelectRectangle:
			   	return(_toolbarsManager.Tools["SelectRectangle"]);
			}
			return(null);
		}

		#endregion
		
		#region SetBrushSize(String toolKey)

		/// <summary>
		/// The three brush buttons belong to no option set, since their key is an empty string, so
		/// this method unchecks the other two by hand. An unmatched key leaves the size at 1 and
		/// unchecks nothing.
		/// </summary>
		private void	SetBrushSize(String toolKey)
		{
				Int32 brushSize = BRUSH_SIZE_SMALL;

				if(toolKey.Equals("SmallBrush")) 
				{
				   brushSize = BRUSH_SIZE_SMALL;
				   ((StateButtonTool)_toolbarsManager.Tools["MediumBrush"]).Checked = ((StateButtonTool)_toolbarsManager.Tools["LargeBrush"]).Checked = false;
				}
				if(toolKey.Equals("MediumBrush")) 
				{
   				   brushSize = BRUSH_SIZE_MEDIUM;
   				   ((StateButtonTool)_toolbarsManager.Tools["SmallBrush"]).Checked = ((StateButtonTool)_toolbarsManager.Tools["LargeBrush"]).Checked = false;
				}
				if(toolKey.Equals("LargeBrush")) 
				{
   				   brushSize = BRUSH_SIZE_LARGE;
   				   ((StateButtonTool)_toolbarsManager.Tools["SmallBrush"]).Checked = ((StateButtonTool)_toolbarsManager.Tools["MediumBrush"]).Checked = false;
				}
				// The eraser follows the brush, so Large sets both sizes to 5.
				_imageEditor.BrushSize = brushSize;
				_imageEditor.EraseSize = brushSize;
		}

		#endregion // SetBrushSize

		#region Save()

		/// <summary>
		/// Writes the tile list to _tableName, replacing any existing file because of
		/// FileMode.Create. Returns true on success and false after showing the error message.
		/// </summary>
		private Boolean	Save()
		{
		  	try 
		  	{
				FileStream stream;
				BinaryFormatter formatter;

				stream = new FileStream(_tableName, FileMode.Create);
				formatter = new BinaryFormatter();
				System.Runtime.Serialization.SurrogateSelector selector = new System.Runtime.Serialization.SurrogateSelector();
				// The formatter asks this surrogate to write any ImageListStreamer, so the bytes
				// come from TableStreamSurrogate and not from the type's own serialization.
				selector.AddSurrogate(typeof(ImageListStreamer), formatter.Context, new TableStreamSurrogate(_ilTiles));
				formatter.SurrogateSelector = selector;
				formatter.Serialize(stream, _ilTiles.ImageStream);
				this.SynchronizeUI();
				stream.Close();
				return true;
			}catch(System.Runtime.Serialization.SerializationException error) 
		   	{
				MessageBox.Show(this, error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}catch(Exception error) 
		   	{
				MessageBox.Show(this, error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		   	}
			return false;
		}

		#endregion // Save

		#region ZoomImageEditor(String zoomToolKey)

		/// <summary>
		/// Steps the magnification up or down by one. For example, 20.16667 becomes 21.16667 on
		/// zoom in and 19.16667 on zoom out. At 1.5 the floor is 1, which is not above 1, so zoom
		/// out does nothing.
		/// </summary>
		internal void ZoomImageEditor(String zoomToolKey)
		{
			Boolean zoomIn = zoomToolKey.Equals("ZoomInTool");
			_magnificationLevel = (Int32)Math.Floor(_imageEditor.MagnificationLevel);

			if (zoomIn)
			   _imageEditor.MagnificationLevel += 1.0f;
			else if (_magnificationLevel > 1.0F)
			   _imageEditor.MagnificationLevel -= 1.0f;
		}

		#endregion // ZoomImageEditor

		#region SynchronizeColors(Color color, Infragistics.Win.UltraImageEditor.ImageEditColorType colorType)

		/// <summary>
		/// Pushes one color into the editor, the indicator and the selector. Each is set only when
		/// its value differs, so controls that already agree raise no change events, and the guard
		/// ends any call that comes back in.
		/// </summary>
		private void SynchronizeColors(Color color, Infragistics.Win.UltraImageEditor.ImageEditColorType colorType)
		{
			if (_isSynchronizingColors) 
			{
			   return;
			}

			try 
			{
			   _isSynchronizingColors = true;
			   switch (colorType) 
			   {
				  case ImageEditColorType.Background:
				  	if (_imageEditor.DrawingBackColor != color) 
				  	{
						_imageEditor.DrawingBackColor = color;
					}
					if (_selectedColorIndicator.SelectedBackColor != color) 
					{
						_selectedColorIndicator.SelectedBackColor = color;
					}
					if (_colorSelector.SelectedBackColor != color) 
					{
						_colorSelector.SelectedBackColor = color;
					}
					break;
				  case ImageEditColorType.Foreground:
				  	if (_imageEditor.DrawingForeColor != color) 
				  	{
						_imageEditor.DrawingForeColor = color;
					}
					if (_selectedColorIndicator.SelectedForeColor != color) 
					{
						_selectedColorIndicator.SelectedForeColor = color;
					}
					if (_colorSelector.SelectedForeColor != color) 
					{
						_colorSelector.SelectedForeColor = color;
					}
					break;
			   }
			} 
			finally 
			{
			   _isSynchronizingColors = false;
			}
		}
		#endregion	// SynchronizeColors

		#region SynchronizeUI()

		/// <summary>
		/// Refreshes shared state and every tool state from the editor and the table. The guard
		/// flag makes nested calls return at once, and finally clears the flag even when a step
		/// throws.
		/// </summary>
		private void	SynchronizeUI()
		{
			Infragistics.Win.UltraWinToolbars.ToolBase tool;
			
			if (_isSynchronizingUI) 
			{
			   return;
			}
			
			try 
			{
			   _isSynchronizingUI = true;
			   
			   // _currentTile follows whatever the editor now shows, including after undo, redo or
			   // a transform.
			   _currentTile = _imageEditor.GetImage();
			  	this.SynchronizeColors(_imageEditor.DrawingForeColor, ImageEditColorType.Foreground);
				this.SynchronizeColors(_imageEditor.DrawingBackColor, ImageEditColorType.Background);
			   	tool = _toolbarsManager.Tools["_editRedo"];
			   	Boolean redoEnabled = tool.SharedProps.Enabled = _imageEditor.CanRedo;
			   	tool = _toolbarsManager.Tools["_editUndo"];
			   	Boolean undoEnabled = tool.SharedProps.Enabled = _imageEditor.CanUndo;
			   	tool = _toolbarsManager.Tools["_newTile"];
			   	// A table holds at most 256 tiles; at 256 the New tile tool is disabled and its
			   	// tooltip reads "Table full".
			   	Boolean newTileEnabled = tool.SharedProps.Enabled = _ilTiles.Images.Count < 256;
			   	tool = _toolbarsManager.Tools["_editDelete"];
			   	// Delete is disabled with a single tile, so EditDelete never empties the table.
			   	Boolean editDeleteEnabled = tool.SharedProps.Enabled = _ilTiles.Images.Count > 1;
			   	tool = _toolbarsManager.Tools["_tileFirst"];
			   	tool.SharedProps.Enabled = _currentIndex > 0;
			   	tool = _toolbarsManager.Tools["_tilePrevious"];
			   	tool.SharedProps.Enabled = _currentIndex > 0;
			   	tool = _toolbarsManager.Tools["_tileNext"];
			   	tool.SharedProps.Enabled = _currentIndex < (_ilTiles.Images.Count - 1);
			   	tool = _toolbarsManager.Tools["_tileLast"];
			   	tool.SharedProps.Enabled = _currentIndex < (_ilTiles.Images.Count - 1);
				tool = _toolbarsManager.Tools["_editClearImage"];
				// Clear image is enabled only while undo history exists, so a freshly loaded or
				// cleared tile cannot be cleared again.
				tool.SharedProps.Enabled = _imageEditor.CanUndo;
			 	tool = _toolbarsManager.Tools["_editUndo"];
			   	tool.SharedProps.ToolTipText = undoEnabled ? "Undo last action" : "Can't undo";
			   	tool = _toolbarsManager.Tools["_editRedo"];
			   	tool.SharedProps.ToolTipText = redoEnabled ? "Redo last undone action" : "Can't redo";
			   	tool = _toolbarsManager.Tools["_newTile"];
			   	tool.SharedProps.ToolTipText = newTileEnabled ? "New tile" : "Table full";
			   	tool = _toolbarsManager.Tools["_editDelete"];
			   	tool.SharedProps.ToolTipText = editDeleteEnabled ? "Delete tile " + (_currentIndex + 1): "Can't delete";
				// The title uses the file name without extension and a one-based tile number, for
				// example "Untitled table 0 - TI Tile designer - Tile 1".
				this.Text = Path.GetFileNameWithoutExtension(_tableName) + " - TI Tile designer - Tile " + (_currentIndex + 1);
			   	_magnificationLevel = _imageEditor.MagnificationLevel;
			   	_imageList.SelectedItem = _currentIndex;
			   	((StateButtonTool)GetToolFromImageEditMode(_imageEditor.EditMode)).Checked = true;
			} 
			finally 
			{
			   _isSynchronizingUI = false;
			}
		}

		#endregion // SynchronizeUI

		#region frmMain_Load
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// The flag makes FileNewTable skip its save prompt for the first table.
			_launching = true;
			// Prevent size change
			this.MinimumSize = this.Size;
			// Set up palette
			CustomColorCollection palette;

			palette = new CustomColorCollection();
			palette.Add(Color.White);
			palette.Add(Color.LightGray);
			palette.Add(Color.DarkGray);
			palette.Add(Color.Black);
			// The selector's palette holds four shades, from white to black.
			_colorSelector.ColorPalette = palette;
			// Create new object
			this.FileNewTable();
			// Initialize some buttons
			_toolbarsManager.Tools["_editUndo"].SharedProps.Enabled = false;
			// Undo and redo start disabled for the first blank tile.
			_toolbarsManager.Tools["_editRedo"].SharedProps.Enabled = false;
			_launching = false;
		}
		#endregion	// frmMain_Load

		#region frmMain_Closing
		/// <summary>
		/// Asks on every close, including Exit from the menu. Yes closes only when FileSaveAs
		/// succeeds, and Cancel keeps the form open.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		  	DialogResult result;

		  	result = MessageBox.Show(this, "Do you want to save the table before closing this application?",
		  									"Exit", MessageBoxButtons.YesNoCancel, 
											MessageBoxIcon.Question);
		  	// Yes saves and then lets the form close, unless the table is not saved; No closes
		  	// without saving, and Cancel keeps the form open.
		  	if (result == DialogResult.Yes) 
		  	{
				e.Cancel = !this.FileSaveAs();
				return;
		  	}
			
		  	if (result == DialogResult.Cancel) 
		  	{
				e.Cancel = true;
		  	}
		}
		#endregion	// frmMain_Closing
		
		#region _toolbarsManager_ToolClick

		/// <summary>
		/// Routes each toolbar or menu click by tool key to the matching method or editor call;
		/// unlisted keys do nothing.
		/// </summary>
		private void _toolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			String toolKey;
			Infragistics.Win.UltraImageEditor.ImageEditMode mode;

			// Get the Tool key
			toolKey = e.Tool.Key;

			switch (toolKey) 
			{
					case "_newTile":
						this.FileNewTile();
						break;
					case "_newTable":
						this.FileNewTable();
						break;
					case "_fileOpen":
						this.FileOpen();
						break;
					case "_fileSave":
						this.FileSave();
						break;
					case "_fileSaveAs":
						this.FileSaveAs();
						break;
					case "_fileImportBitmap":
						this.FileImportBitmap();
						break;
					case "_fileExportTo":
						this.FileExportTo();
						break;
					case "_fileExit":
						this.FileExit();
						break;
					case "_editUndo":
						this.EditUndo();
						break;
					case "_editRedo":
						this.EditRedo();
						break;
					case "_editCut":
						this.EditCut();
						break;
					case "_editCopy":
						this.EditCopy();
						break;
					case "_editPaste":
						this.EditPaste();
						break;
					case "_editDelete":
						this.EditDelete();
						break;
					case "_editSelectAll":
						this.EditSelectAll();
						break;
					case "_editClearImage":
						this.EditClearImage();
						break;
					case "ZoomInTool":
					case "ZoomOutTool":
						this.ZoomImageEditor(e.Tool.Key);
						break;
					case "FlipVertical":
						_imageEditor.FlipVertically();
						break;
					case "FlipHorizontal":
						_imageEditor.FlipHorizontally();
						break;
					case "RotateLeft":
						_imageEditor.RotateLeft();
						break;
					case "RotateRight":
						_imageEditor.RotateRight();
						break;
					case "MoveUp":
						_imageEditor.OffsetImage(0, -1, false);
						break;
					case "MoveDown":
						_imageEditor.OffsetImage(0, 1, false);
						break;
					case "MoveLeft":
						_imageEditor.OffsetImage(-1, 0, false);
						break;
					case "MoveRight":
						_imageEditor.OffsetImage(1, 0, false);
						break;
					case "SelectRectangle":
					case "ColorSelect":
					case "Erase":
					case "Fill":
					case "DrawBrush":
					case "DrawAirbrush":
					case "DrawPoint":
					case "DrawLine":
					case "DrawArc":
					case "DrawText":
					case "DrawRectangleOutline":
					case "DrawFilledRectangle":
					case "DrawFilledRectangleWithOutline":
					case "DrawEllipseOutline":
					case "DrawFilledEllipse":
					case "DrawFilledEllipseWithOutline":
						mode = this.GetImageEditMode(e.Tool.Key);
						// The editor's mode is assigned only when it differs from the current one.
						if (mode != _imageEditor.EditMode) 
						{
							_imageEditor.EditMode = mode;
						}
						break;
					case "SmallBrush":
					case "MediumBrush":
					case "LargeBrush":
						this.SetBrushSize(e.Tool.Key);
						break;
					case "_helpAbout":
						this.HelpAbout();
						break;
					case "_tileFirst":
						this.FirstTile();
						break;
					case "_tilePrevious":
						this.PreviousTile();
						break;
					case "_tileNext":
						this.NextTile();
						break;
					case "_tileLast":
						this.LastTile();
						break;
			}
		}
		#endregion	// _toolbarsManager_ToolClick

		#region _imageEditor_AfterImageEdited

		/// <summary>
		/// Copies the edited image into the current slot and redraws the thumbnails, unless a tile
		/// swap is in progress; SynchronizeUI runs in both cases.
		/// </summary>
		private void _imageEditor_AfterImageEdited(object sender, Infragistics.Win.UltraImageEditor.AfterImageEditedEventArgs e)
		{
			if (!_initializingImage) 
			{
			   _currentTile = _imageEditor.GetImage();
			   _ilTiles.Images[_currentIndex] = _currentTile;
			   _imageList.Init(_ilTiles, _tileSize.Width, _tileSize.Height, _columns, _rows);
			}
			this.SynchronizeUI();
		}
		#endregion	// _imageEditor_AfterImageEdited

		#region _imageEditor_ColorSelectColorChanged

		private void _imageEditor_ColorSelectColorChanged(object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e)
		{
			this.SynchronizeUI();
		}
		#endregion	// _imageEditor_ColorSelectColorChanged
		
		#region _imageEditor_MouseVirtualPositionChanged

		/// <summary>
		/// Shows the pixel under the cursor as "x, y", and blanks it outside the tile. With 8 by 8
		/// tiles, x = 7 shows, but x = 8 or x = -1 leaves the panel empty.
		/// </summary>
		private void _imageEditor_MouseVirtualPositionChanged(object sender, Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventArgs e)
		{
		  	String position = String.Format("{0}, {1}", e.X, e.Y);

		  	// prevent display on negative coordinates (happens when mouse is dragged off image)
		  	if (e.X < 0 || e.X > _tileSize.Width - 1) 
		  	{
				position = "";
		  	}

		  	if (e.Y < 0 || e.Y > _tileSize.Height - 1) 
		  	{
				position = "";
		  	}

			_statusBar.Panels["_cursorPosition"].Text = position;			
		}
		
		#endregion	// _imageEditor_MouseVirtualPositionChanged
		
		#region _colorSelector_ColorSelected

		private void _colorSelector_ColorSelected(object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e)
		{
			// The selector's choice goes to the editor and the indicator through
			// SynchronizeColors.
			this.SynchronizeColors(e.Color, e.Type);
		}
		#endregion	// _colorSelector_ColorSelected

		#region _selectedColorIndicator_SelectedBackColorChanged

		private void _selectedColorIndicator_SelectedBackColorChanged(object sender, System.EventArgs e)
		{
			// Copies the indicator's back color onto the selector.
			_colorSelector.SelectedBackColor = _selectedColorIndicator.SelectedBackColor;
		}
		#endregion	// _selectedColorIndicator_SelectedBackColorChanged

		#region _selectedColorIndicator_SelectedForeColorChanged

		private void _selectedColorIndicator_SelectedForeColorChanged(object sender, System.EventArgs e)
		{
			// Copies the indicator's fore color onto the selector.
			_colorSelector.SelectedForeColor = _selectedColorIndicator.SelectedForeColor;
		}
		#endregion	// _selectedColorIndicator_SelectedForeColorChanged
		
		#region OnItemClicked

		/// <summary>
		/// Saves the editor image into the current slot, then loads the clicked tile with a fresh
		/// undo history.
		/// </summary>
		private void OnItemClicked(object sender, ImageListViewEventArgs e)
		{
		  	if (sender.Equals(_imageList)) 
		  	{
				_currentTile = _imageEditor.GetImage();
				_ilTiles.Images[_currentIndex] = _currentTile;
				_currentIndex = e.SelectedItem;
				_currentTile = (Bitmap)_ilTiles.Images[_currentIndex];
				_imageEditor.SetImage(_currentTile);
				_imageEditor.ClearUndoStack();
				this.SynchronizeUI();
		  	}
		}

		#endregion // OnItemClicked

		#region OnOverItem

		/// <summary>
		/// Shows the hovered tile as a one-based number, for example index 2 as "Tile 3". An index
		/// of -1 clears the panel.
		/// </summary>
		private void OnOverItem(object sender, ImageListViewEventArgs e)
		{
		  	if (sender.Equals(_imageList)) 
		  	{
				String message = String.Format("Tile {0}", e.SelectedItem + 1);
				if (e.SelectedItem == -1) 
				{
				   message = "";
				}
				_statusBar.Panels["_cursorPosition"].Text = message;
		  	}
		}

		#endregion // OnOverItem

		#region TableStreamBinder

		/// <summary>
		/// Restricts table deserialization to the image list stream type
		/// </summary>
		private sealed class TableStreamBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Matches the full type name only and ignores the assembly name; any other type
			/// throws, which FileOpen reports as an invalid table.
			/// </summary>
			public override Type BindToType(String assemblyName, String typeName)
			{
				if (typeName == typeof(ImageListStreamer).FullName)
				{
					return typeof(ImageListStreamer);
				}
				throw new System.Runtime.Serialization.SerializationException("Unexpected type in table file.");
			}
		}

		#endregion // TableStreamBinder

		#region TableStreamSurrogate

		/// <summary>
		/// Writes the image list stream of the tiles as ImageListStreamer reads it back: Mono cannot
		/// serialize the stream of a live image list itself
		/// </summary>
		private sealed class TableStreamSurrogate : System.Runtime.Serialization.ISerializationSurrogate
		{
			/// <summary>
			/// The tiles come from this list, not from the obj passed to GetObjectData, which is
			/// never read.
			/// </summary>
			private readonly ImageList _images;

			public TableStreamSurrogate(ImageList images)
			{
				_images = images;
			}

			/// <summary>
			/// Writes "Data": "MSFt", then run-length pairs (count, byte) of the image list header,
			/// the images laid 4 to a row in a 24 bit bitmap, and a black (opaque) mask bitmap.
			/// </summary>
			public void GetObjectData(Object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			{
				Image[] images = new Image[_images.Images.Count];
				Size size = _images.ImageSize;
				MemoryStream data = new MemoryStream();
				BinaryWriter writer = new BinaryWriter(data);
				MemoryStream packed = new MemoryStream();

				((System.Collections.ICollection)_images.Images).CopyTo(images, 0);
				// Seven 16-bit values go first, among them the tile count twice, 4 tiles per row,
				// and the tile width and height; each cast keeps only the low 16 bits.
				foreach (Int32 value in new Int32[] { 0x4C49, 0x0101, images.Length, images.Length, 4, size.Width, size.Height })
				{
					writer.Write((UInt16)value);
				}
				writer.Write(0xFFFFFFFF);
				writer.Write((UInt16)0x0021);
				writer.Write(-1L);
				// The color bitmap comes first; the mask follows with colors false, so every mask
				// pixel is black.
				this.WriteBitmap(writer, images, size, true);
				this.WriteBitmap(writer, images, size, false);
				packed.Write(new Byte[] { (Byte)'M', (Byte)'S', (Byte)'F', (Byte)'t' }, 0, 4);
				Byte[] bytes = data.ToArray();
				// Run-length packing. Bytes 7, 7, 7, 9 become the pairs (3, 7) and (1, 9). Runs
				// stop at 255 so the count fits in a byte, so 600 zero bytes become (255, 0),
				// (255, 0) and (90, 0).
				for (Int32 i = 0, run; i < bytes.Length; i += run)
				{
					for (run = 1; run < 255 && i + run < bytes.Length && bytes[i + run] == bytes[i]; run++);
					packed.WriteByte((Byte)run);
					packed.WriteByte(bytes[i]);
				}
				info.AddValue("Data", packed.ToArray());
			}

			/// <summary>
			/// Writes one bitmap four tiles wide with one band of rows per four tiles. For 5 tiles
			/// of 8 by 8, width = 32, height = 2 * 8 = 16 and stride = (96 + 3) &amp; ~3 = 96. With
			/// no tiles the height is still one band of 8.
			/// </summary>
			private void WriteBitmap(BinaryWriter writer, Image[] images, Size size, Boolean colors)
			{
				Int32 width = 4 * size.Width;
				Int32 height = Math.Max(1, (images.Length + 3) / 4) * size.Height;
				Int32 stride = (width * 3 + 3) & ~3;

				// The file header's size field counts the headers alone; the pixels follow them.
				writer.Write((UInt16)0x4D42);
				// The image size field is stride times height, for example 96 * 16 = 1536 bytes.
				foreach (Int32 value in new Int32[] { 54, 0, 54, 40, width, height, 0x00180001, 0, stride * height, 0, 0, 0, 0 })
				{
					writer.Write(value);
				}
				// Rows go bottom up, each pixel blue, green, red, each row padded to 4 bytes.
				for (Int32 y = height - 1; y >= 0; y--)
				{
					for (Int32 x = 0; x < width; x++)
					{
						// Maps a pixel to its tile. With 8 by 8 tiles, x = 13 and y = 9 fall in
						// band 1 and column 1, so index 1 * 4 + 1 = 5, read at pixel (5, 1).
						Int32 index = (y / size.Height) * 4 + x / size.Width;
						// Slots past the last tile, and every pixel when colors is false, are
						// written black.
						Color color = colors && index < images.Length ? ((Bitmap)images[index]).GetPixel(x % size.Width, y % size.Height) : Color.Black;
						writer.Write(new Byte[] { color.B, color.G, color.R });
					}
					// The padding is always zero bytes long here, because width is a multiple of 4
					// and width * 3 therefore already is one.
					writer.Write(new Byte[stride - width * 3]);
				}
			}

			/// <summary>
			/// Tables are read back through ImageListStreamer and TableStreamBinder, so this
			/// surrogate serves only for writing.
			/// </summary>
			public Object SetObjectData(Object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, System.Runtime.Serialization.ISurrogateSelector selector)
			{
				throw new NotSupportedException();
			}
		}

		#endregion // TableStreamSurrogate
	}
}
