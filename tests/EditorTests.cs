/*
 * Runs the main window's image editor through its toolbar and menu tools and checks the tile that
 * results. xUnit makes a new instance for each test, so every test gets a fresh form from the
 * field initializer and Dispose closes it afterwards. Expected tiles are 64-character strings in
 * which W, L, D and B pair with white, light grey, dark grey and black, as the palette assertions
 * show.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace TileDesigner.Tests
{
	public class EditorTests : IDisposable
	{
		readonly frmMain form = Ui.Start();
		UltraImageEditor Editor { get { return Ui.Field<UltraImageEditor>(form, "_imageEditor"); } }

		public void Dispose()
		{
			Ui.Close(form);
		}

		void Toolbar(string key)
		{
			Ui.Run(() => Ui.Tool(form, key).PerformClick());
		}

		/// <summary>Clicks a palette box: 0 white, 1 light grey, 2 dark grey, 3 black.</summary>
		void Palette(int box, MouseButtons button)
		{
			Control selector = Ui.Field<Control>(form, "_colorSelector");
			// Palette boxes are taken to be squares one pixel narrower than the selector's height,
			// set side by side, so box 2 is hit at x = 2 × (Height − 1) + 3, three pixels into it.
			Ui.Run(() => Ui.Mouse(selector, "Down", new Point(box * (selector.Height - 1) + 3, 3), button));
		}

		[Fact]
		public void DrawingToolsChosenFromTheToolbarDrawOnTheTile()
		{
			Toolbar("DrawLine");
			Assert.Equal(ImageEditMode.DrawLine, Editor.EditMode);
			Assert.True(((ToolStripButton)Ui.Tool(form, "DrawLine")).Checked);
			Assert.True(((ToolStripMenuItem)Ui.Tool(form, "DrawLine", true)).Checked);
			Assert.False(((ToolStripButton)Ui.Tool(form, "DrawPoint")).Checked);
			Ui.Drag(form, 0, 0, 7, 7);
			// The expected tile has B wherever i % 9 == 0, at 0, 9, 18, …, 63: one column right
			// and one row down on each eight-character row, the diagonal.
			Assert.Equal(new string(Enumerable.Range(0, 64).Select(i => i % 9 == 0 ? 'B' : 'W').ToArray()), Ui.Tile(form, 0));

			Toolbar("DrawFilledRectangle");
			Ui.Drag(form, 1, 0, 2, 7);
			Toolbar("Erase");
			Ui.Drag(form, 1, 7, 1, 7);
			// Columns 1 and 2 turn black on every row, the erase whitens row 7 column 1, and the
			// diagonal stays.
			Assert.Equal(Ui.Rows("BBBWWWWW", "WBBWWWWW", "WBBWWWWW", "WBBBWWWW", "WBBWBWWW", "WBBWWBWW", "WBBWWWBW", "WWBWWWWB"), Ui.Tile(form, 0));

			Toolbar("Fill");
			Ui.Drag(form, 7, 0, 7, 0);
			// The fill starts at the top-right pixel; white cut off by the black columns and the
			// diagonal, at the left edge and in the lower-left triangle, keeps its colour.
			Assert.Equal(Ui.Rows("BBBBBBBB", "WBBBBBBB", "WBBBBBBB", "WBBBBBBB", "WBBWBBBB", "WBBWWBBB", "WBBWWWBB", "WWBWWWWB"), Ui.Tile(form, 0));
		}

		[Fact]
		public void PaletteAndColorSelectionKeepEditorIndicatorAndPaletteInStep()
		{
			TileSelectedColorIndicator indicator = Ui.Field<TileSelectedColorIndicator>(form, "_selectedColorIndicator");
			TileColorSelector selector = Ui.Field<TileColorSelector>(form, "_colorSelector");
			Palette(2, MouseButtons.Right);
			Palette(1, MouseButtons.Left);
			Assert.Equal(Color.DarkGray, Editor.DrawingBackColor);
			Assert.Equal(Color.DarkGray, indicator.SelectedBackColor);
			Assert.Equal(Color.LightGray, Editor.DrawingForeColor);
			Assert.Equal(Color.LightGray, indicator.SelectedForeColor);
			Ui.Drag(form, 0, 0, 0, 0, MouseButtons.Right);
			Ui.Drag(form, 1, 0, 1, 0);
			Assert.StartsWith("DLW", Ui.Tile(form, 0));

			Toolbar("ColorSelect");
			Ui.Drag(form, 0, 0, 0, 0);
			// Picked colours are compared by ToArgb because Color equality also counts whether a
			// value is a named colour, so an ARGB-built grey differs from Color.DarkGray.
			Assert.Equal(Color.DarkGray.ToArgb(), indicator.SelectedForeColor.ToArgb());
			Assert.Equal(Color.DarkGray.ToArgb(), selector.SelectedForeColor.ToArgb());
			Ui.Drag(form, 2, 0, 2, 0, MouseButtons.Right);
			Assert.Equal(Color.White.ToArgb(), indicator.SelectedBackColor.ToArgb());
			Assert.StartsWith("DLW", Ui.Tile(form, 0));
		}

		[Fact]
		public void BrushSizeToolsSetBrushAndEraseSizeAndCheckOneOfThree()
		{
			Ui.Click(form, "MediumBrush");
			Assert.Equal(3, Editor.BrushSize);
			Assert.Equal(3, Editor.EraseSize);
			Assert.Equal(new[] { false, true, false }, new[] { "SmallBrush", "MediumBrush", "LargeBrush" }.Select(k => ((ToolStripMenuItem)Ui.Tool(form, k, true)).Checked));
			Toolbar("DrawBrush");
			Ui.Drag(form, 1, 1, 1, 1);
			// A size-3 brush at 1,1 covers rows and columns 0 to 2, so the first 24 characters,
			// three rows, each start with BBB.
			Assert.Equal(Ui.Rows("BBBWWWWW", "BBBWWWWW", "BBBWWWWW"), Ui.Tile(form, 0).Substring(0, 24));

			Ui.Click(form, "LargeBrush");
			Assert.Equal(5, Editor.EraseSize);
			Assert.Equal(new[] { false, false, true }, new[] { "SmallBrush", "MediumBrush", "LargeBrush" }.Select(k => ((ToolStripMenuItem)Ui.Tool(form, k, true)).Checked));
			Ui.Click(form, "SmallBrush");
			Assert.Equal(1, Editor.BrushSize);
		}

		[Fact]
		public void ZoomStepsByOneAndNeverGoesBelowOne()
		{
			Ui.Click(form, "ZoomInTool");
			// ZoomIn gives 21.16667; of the 25 ZoomOut clicks the first 20 reach 1.16667 and the
			// other five are refused, since one more would give 0.16667, below one.
			Assert.Equal(21.16667f, Editor.MagnificationLevel, 4);
			for (int i = 0; i < 25; i++)
				Ui.Click(form, "ZoomOutTool");
			Assert.Equal(1.16667f, Editor.MagnificationLevel, 4);
		}

		[Fact]
		public void FlipsRotationsAndMovesTransformTheTile()
		{
			Ui.Drag(form, 0, 0, 0, 0);
			Ui.Drag(form, 1, 0, 1, 0);
			// Each transform applies to the result of the one before: the two black pixels go to
			// the end of row 0, then to row 7, rotate left into column 7 rows 0 and 1, rotate
			// back, then move up, left, down and right.
			string[] expected =
			{
				"FlipHorizontal", "WWWWWWBB" + new string('W', 56),
				"FlipVertical", new string('W', 56) + "WWWWWWBB",
				"RotateLeft", "WWWWWWWBWWWWWWWB" + new string('W', 48),
				"RotateRight", new string('W', 56) + "WWWWWWBB",
				"MoveUp", new string('W', 48) + "WWWWWWBB" + new string('W', 8),
				"MoveLeft", new string('W', 48) + "WWWWWBBW" + new string('W', 8),
				"MoveDown", new string('W', 56) + "WWWWWBBW",
				"MoveRight", new string('W', 56) + "WWWWWWBB",
			};
			for (int i = 0; i < expected.Length; i += 2)
			{
				Ui.Click(form, expected[i]);
				Assert.Equal(expected[i + 1], Ui.Tile(form, 0));
			}
		}

		[Fact]
		public void UndoRedoClipboardSelectAllAndClearEditTheTile()
		{
			ToolBase undo = Ui.Field<UltraToolbarsManager>(form, "_toolbarsManager").Tools["_editUndo"];
			ToolBase redo = Ui.Field<UltraToolbarsManager>(form, "_toolbarsManager").Tools["_editRedo"];
			Assert.False(Ui.Tool(form, "_editUndo").Enabled);
			Ui.Drag(form, 3, 3, 3, 3);
			Assert.True(Ui.Tool(form, "_editUndo").Enabled);
			Assert.Equal("Undo last action", undo.SharedProps.ToolTipText);
			Assert.True(Ui.Tool(form, "_editClearImage", true).Enabled);

			Ui.Click(form, "_editUndo");
			Assert.Equal(new string('W', 64), Ui.Tile(form, 0));
			Assert.Equal("Can't undo", undo.SharedProps.ToolTipText);
			Assert.Equal("Redo last undone action", redo.SharedProps.ToolTipText);
			Ui.Run(() => Ui.Tool(form, "_editRedo").PerformClick());
			// Index 27 is row 3, column 3: 3 × 8 + 3.
			Assert.Equal('B', Ui.Tile(form, 0)[27]);
			Assert.Equal("Can't redo", redo.SharedProps.ToolTipText);

			Ui.Click(form, "_editSelectAll");
			Ui.Click(form, "_editCopy");
			Ui.Click(form, "_newTile");
			Ui.Click(form, "_editPaste");
			Assert.Equal(Ui.Tile(form, 0), Ui.Tile(form, 1));
			Ui.Key(form, Keys.Control | Keys.X);
			Assert.Equal(new string('W', 64), Ui.Tile(form, 1));
			Ui.Click(form, "_editPaste");
			Ui.Click(form, "_editClearImage");
			Assert.Equal(new string('W', 64), Ui.Tile(form, 1));
			Assert.False(Ui.Tool(form, "_editClearImage", true).Enabled);
			Assert.False(Ui.Tool(form, "_editUndo", true).Enabled);
		}
	}
}
