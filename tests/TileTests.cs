/*
 * Tests the main tile-designer window through the Ui helpers, as a user would: keyboard shortcuts,
 * toolbar and menu clicks, drags in the image editor and mouse events on the tiles list. xUnit
 * creates a new class instance per test, so each test starts its own window in the field
 * initializer and closes it in Dispose. Ui.Close answers No to the save prompt. Private controls
 * are read by reflection to check tile counts, tooltips, status-bar text and pixel strings, along
 * with the window title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace TileDesigner.Tests
{
	public class TileTests : IDisposable
	{
		readonly frmMain form = Ui.Start();

		public void Dispose()
		{
			Ui.Close(form);
		}

		/// <summary>
		/// The tile count is the number of images held in the _ilTiles image list.
		/// </summary>
		int Count { get { return Ui.Field<ImageList>(form, "_ilTiles").Images.Count; } }

		string ToolTip(string key)
		{
			return Ui.Field<UltraToolbarsManager>(form, "_toolbarsManager").Tools[key].SharedProps.ToolTipText;
		}

		/// <summary>Clicks tile index in the tiles list, shown in that many columns.</summary>
		void ClickTile(int index, int columns, string what = "Down")
		{
			ImageListView list = Ui.Field<ImageListView>(form, "_imageList");
			// Cells are taken as square and as wide as the list's scroll width split by columns.
			// For example, a width of 96 in 3 columns gives cells of 32, so index 4 is clicked at
			// (48, 48).
			int cell = list.AutoScrollMinSize.Width / columns;
			Ui.Run(() => Ui.Mouse(list, what, new Point((index % columns) * cell + cell / 2, (index / columns) * cell + cell / 2)));
		}

		[Fact]
		public void NewTileShortcutAddsWhiteTilesUpToAFullTable()
		{
			Ui.Key(form, Keys.Control | Keys.T);
			Assert.Equal(2, Count);
			Assert.Equal("Untitled table 0 - TI Tile designer - Tile 2", form.Text);
			Assert.Equal(new string('W', 64), Ui.Tile(form, 1));
			Assert.Equal("New tile", ToolTip("_newTile"));
			// Menu clicks from 2 to 255 add 254 tiles, reaching the full 256. The later shortcut
			// press and menu click must leave the count unchanged.
			Ui.Run(() => { for (int i = 2; i < 256; i++) Ui.Tool(form, "_newTile", true).PerformClick(); });
			Assert.Equal(256, Count);
			Assert.Equal("Table full", ToolTip("_newTile"));
			Ui.Key(form, Keys.Control | Keys.T);
			Assert.Equal(256, Count);
			Ui.Run(() => Ui.Tool(form, "_newTile", true).PerformClick());
			Assert.Equal(256, Count);
		}

		[Fact]
		public void DeleteRemovesTheCurrentTileButNeverTheLast()
		{
			Assert.False(Ui.Tool(form, "_editDelete").Enabled);
			Assert.Equal("Can't delete", ToolTip("_editDelete"));
			Ui.Click(form, "_newTile");
			// This one-pixel drag edits tile 2 before the third tile is added.
			Ui.Drag(form, 0, 0, 0, 0);
			Ui.Click(form, "_newTile");
			Ui.Click(form, "_tilePrevious");
			Assert.Equal("Delete tile 2", ToolTip("_editDelete"));
			Ui.Key(form, Keys.Delete);
			Assert.Equal(2, Count);
			Assert.Equal("Untitled table 0 - TI Tile designer - Tile 2", form.Text);
			Ui.Click(form, "_editDelete");
			Assert.Equal(1, Count);
			Assert.Equal("Untitled table 0 - TI Tile designer - Tile 1", form.Text);
			Assert.False(Ui.Tool(form, "_editDelete", true).Enabled);
		}

		[Fact]
		public void NavigatorAndTilesListKeepEditsAndEnableAtTheEnds()
		{
			Ui.Click(form, "_newTile");
			Ui.Click(form, "_newTile");
			Ui.Drag(form, 2, 0, 2, 0);
			Ui.Click(form, "_tileFirst");
			Assert.Equal("Untitled table 0 - TI Tile designer - Tile 1", form.Text);
			Assert.False(Ui.Tool(form, "_tileFirst").Enabled);
			Assert.False(Ui.Tool(form, "_tilePrevious").Enabled);
			Assert.True(Ui.Tool(form, "_tileNext").Enabled);
			Ui.Drag(form, 1, 0, 1, 0);
			Ui.Run(() => Ui.Tool(form, "_tileNext").PerformClick());
			Assert.Equal("Untitled table 0 - TI Tile designer - Tile 2", form.Text);
			Ui.Run(() => Ui.Tool(form, "_tileLast").PerformClick());
			Assert.False(Ui.Tool(form, "_tileNext").Enabled);
			Assert.False(Ui.Tool(form, "_tileLast").Enabled);
			// The pixel drawn on tile 3 before navigating away must survive the navigator moves.
			Assert.Equal("WWB", Ui.Tile(form, 2).Substring(0, 3));
			Ui.Drag(form, 3, 0, 3, 0);
			ClickTile(0, 3);
			Assert.Equal("Untitled table 0 - TI Tile designer - Tile 1", form.Text);
			Assert.Equal("WBW", Ui.Tile(form, 0).Substring(0, 3));
			// Switching tiles through the list must keep the pixel just drawn on tile 3, as well
			// as the older one.
			Assert.Equal("WWBB", Ui.Tile(form, 2).Substring(0, 4));
			Assert.Equal(0, Ui.Field<ImageListView>(form, "_imageList").SelectedItem);
		}

		[Fact]
		public void StatusBarShowsThePixelAndTheTileUnderTheMouse()
		{
			UltraImageEditor editor = Ui.Field<UltraImageEditor>(form, "_imageEditor");
			UltraStatusPanel panel = Ui.Field<UltraStatusBar>(form, "_statusBar").Panels["_cursorPosition"];
			Ui.Run(() => Ui.Mouse(editor, "Move", Ui.Pixel(editor, 2, 3)));
			Assert.Equal("2, 3", panel.Text);
			// Column 8 and row -1 fall outside the 8-pixel image, so the panel is cleared.
			Ui.Run(() => Ui.Mouse(editor, "Move", Ui.Pixel(editor, 8, 3)));
			Assert.Equal("", panel.Text);
			Ui.Run(() => Ui.Mouse(editor, "Move", Ui.Pixel(editor, 3, -1)));
			Assert.Equal("", panel.Text);
			for (int i = 0; i < 3; i++)
				Ui.Click(form, "_newTile");
			ClickTile(1, 4, "Move");
			Assert.Equal("Tile 2", panel.Text);
			// With four tiles in four columns, index 4 lands in an empty second row, so no tile is
			// shown.
			ClickTile(4, 4, "Move");
			Assert.Equal("", panel.Text);
		}
	}
}
