/*
 * Drives the main window's file commands: saving, opening and new tables, export in binary and C,
 * bitmap import, About and Exit. Each test instance gets its own form and a folder under the temp
 * path named by a new GUID, and Dispose closes the form and deletes the folder with its files, so
 * no test sees another's files.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace TileDesigner.Tests
{
	public class TableTests : IDisposable
	{
		readonly frmMain form = Ui.Start();
		readonly string folder = Path.Combine(Path.GetTempPath(), "tiles-" + Guid.NewGuid().ToString("N"));

		public TableTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Ui.Close(form);
			Directory.Delete(folder, true);
		}

		string File(string name)
		{
			return Path.Combine(folder, name);
		}

		/// <summary>Draws a pixel with the pencil in a palette colour: 1 light grey, 2 dark grey, 3 black.</summary>
		void Paint(int x, int y, int box)
		{
			Control selector = Ui.Field<Control>(form, "_colorSelector");
			Ui.Run(() => Ui.Mouse(selector, "Down", new Point(box * (selector.Height - 1) + 3, 3), MouseButtons.Left));
			Ui.Drag(form, x, y, x, y);
		}

		/// <summary>The message boxes of the last export.</summary>
		string shown;

		/// <summary>File > Export To..., answered with the given choices; returns the Output text.</summary>
		string Export(string scope, string format, string layout, string variable, string path, params object[] then)
		{
			string output = null;
			// Sets the three radio choices by their text and both names, then posts the Export
			// click with BeginInvoke, so it runs from the dialog's message queue after this
			// callback returns; output stays null if it never runs.
			Action<Form> answer = dialog =>
			{
				foreach (string choice in new[] { scope, format, layout })
					Ui.All(dialog).OfType<RadioButton>().Single(r => r.Text == choice).Checked = true;
				Ui.All(dialog).OfType<UltraTextEditor>().Single(t => t.Name == "_txtVariableName").Text = variable;
				Ui.All(dialog).OfType<UltraTextEditor>().Single(t => t.Name == "_txtFileName").Text = path;
				dialog.BeginInvoke(new Action(() =>
				{
					Ui.Button(dialog, "Export").PerformClick();
					output = Ui.All(dialog).OfType<RichTextBox>().Single().Text;
					dialog.Close();
				}));
			};
			// The export answer goes first, ahead of the answers in then.
			shown = string.Join("\n", Ui.Click(form, "_fileExportTo", new object[] { answer }.Concat(then).ToArray()));
			return output;
		}

		static string Hex(params int[] bytes)
		{
			// Each value becomes 0x and two upper-case hex digits: Hex(0x55, 0x33) gives "0x55,
			// 0x33", and Hex(new int[14]) gives fourteen 0x00.
			return string.Join(", ", bytes.Select(b => string.Format("0x{0:X2}", b)));
		}

		[Fact]
		public void TableOfFourGreysIsSavedOpenedAndExportedByteForByte()
		{
			Paint(1, 0, 1); Paint(2, 0, 2); Paint(3, 0, 3); Paint(5, 0, 1); Paint(6, 0, 2); Paint(7, 0, 3);
			Ui.Click(form, "_newTile");
			Paint(0, 7, 3); Paint(7, 7, 1); Paint(3, 4, 2);
			Ui.Click(form, "_newTile");
			Paint(0, 0, 2); Paint(7, 7, 1); Paint(4, 2, 3);
			string[] tiles = Enumerable.Range(0, 3).Select(i => Ui.Tile(form, i)).ToArray();
			// The pixels painted at columns 1 to 3 and 5 to 7 make row 0 of tile 0 read W, L, D, B
			// twice.
			Assert.Equal("WLDBWLDB", tiles[0].Substring(0, 8));

			Ui.Click(form, "_fileSave", File("three.tt"));
			Assert.Equal("three - TI Tile designer - Tile 3", form.Text);
			Ui.Click(form, "_newTable", "No");
			Assert.Equal(new string('W', 64), Ui.Tile(form, 0));
			Ui.Click(form, "_fileOpen", "No", File("three.tt"));
			Assert.Equal(tiles, Enumerable.Range(0, 3).Select(i => Ui.Tile(form, i)));
			Assert.Equal("three - TI Tile designer - Tile 1", form.Text);

			Export("Entire table", "Binary", "TileMap Engine", "", File("tem.bin"), "OK");
			// TileMap Engine gives 16 bytes a tile, a light byte then a dark byte for each row,
			// with the leftmost pixel in the high bit: in row 0 of tile 0, light is at columns 1,
			// 3, 5 and 7 (0x55) and dark at 2, 3, 6 and 7 (0x33); row 7 of tile 1 gives 0x81,
			// 0x80.
			Assert.Equal(new byte[] { 0x55, 0x33 }.Concat(new byte[14]).Concat(new byte[8]).Concat(new byte[] { 0x00, 0x10, 0, 0, 0, 0, 0x81, 0x80 })
				.Concat(new byte[] { 0x00, 0x80, 0, 0, 0x08, 0x08 }).Concat(new byte[8]).Concat(new byte[] { 0x01, 0x00 }), System.IO.File.ReadAllBytes(File("tem.bin")));
			Assert.Contains("Tiles table successfully exported to file\n" + File("tem.bin"), shown);
			Assert.Contains("Tiles table exported", shown);
			Export("Current tile", "Binary", "TIGCC", "", File("tile.bin"), "OK");
			// TIGCC puts the whole dark layer before the light one, so the current tile, tile 0
			// after opening, has 0x33 at byte 0 and 0x55 at byte 8.
			Assert.Equal(new byte[] { 0x33, 0, 0, 0, 0, 0, 0, 0, 0x55, 0, 0, 0, 0, 0, 0, 0 }, System.IO.File.ReadAllBytes(File("tile.bin")));
			Assert.Contains("Current tile successfully exported to file\n" + File("tile.bin"), shown);
			Assert.Contains("Current tile exported", shown);

			string text = Export("Entire table", "C language", "TIGCC", "tiles", File("tigcc.c"));
			// Two layers of 0x18 = 24 bytes, three tiles of eight rows each, dark first; in tile 1
			// the dark pixel at row 4, column 3 gives 0x10.
			string expected = "unsigned char tiles[0x02][0x18]=\n{\n\t{\n" +
				"\t\t" + Hex(0x33, 0, 0, 0, 0, 0, 0, 0) + ",\n\t\t" + Hex(0, 0, 0, 0, 0x10, 0, 0, 0x80) + ",\n\t\t" + Hex(0x80, 0, 0x08, 0, 0, 0, 0, 0) + "\n\t},\n\t{\n" +
				"\t\t" + Hex(0x55, 0, 0, 0, 0, 0, 0, 0) + ",\n\t\t" + Hex(0, 0, 0, 0, 0, 0, 0, 0x81) + ",\n\t\t" + Hex(0, 0, 0x08, 0, 0, 0, 0, 0x01) + "\n\t}\n};\n";
			Assert.Equal(expected, text);
			Assert.Equal(expected, System.IO.File.ReadAllText(File("tigcc.c")));

			text = Export("Entire table", "C language", "TileMap Engine", "tiles", File("tem.c"));
			// Each braced line is one tile of 0x10 bytes, the same bytes as the binary TileMap
			// Engine file.
			Assert.Equal("unsigned char tiles[][0x10]=\n{\n\t{ " + Hex(0x55, 0x33) + ", " + Hex(new int[14]) + " },\n\t{ " + Hex(new int[8]) + ", " + Hex(0, 0x10, 0, 0, 0, 0, 0x81, 0x80) + " },\n\t{ " +
				Hex(0, 0x80, 0, 0, 0x08, 0x08) + ", " + Hex(new int[8]) + ", " + Hex(0x01, 0) + " }\n};\n", text);
			text = Export("Current tile", "C language", "TIGCC", "tile", File("tile.c"));
			Assert.Equal("unsigned char tile[0x02][0x08]=\n{\n\t{ " + Hex(0x33, 0, 0, 0, 0, 0, 0, 0) + " },\t// Dark layer\n\t{ " + Hex(0x55, 0, 0, 0, 0, 0, 0, 0) + " }\t// Light layer\n};\n", text);

			System.IO.File.WriteAllText(File("notes.tt"), "not a table");
			Assert.Contains("Invalid table format.", string.Join("\n", Ui.Click(form, "_fileOpen", "No", File("notes.tt"), "OK")));
			// The invalid file leaves the loaded table in place.
			Assert.Equal(tiles[2], Ui.Tile(form, 2));
			Ui.Click(form, "_newTile");
			// Yes to saving, followed by a cancelled save, abandons the open, and the four tiles
			// remain.
			Ui.Click(form, "_fileOpen", "Yes", "Cancel", File("three.tt"));
			Assert.Equal(4, Ui.Field<ImageList>(form, "_ilTiles").Images.Count);
		}

		[Fact]
		public void ExportNeedsItsNamesAndAsksBeforeOverwriting()
		{
			bool[] enabled = new bool[4];
			Action<Form> answer = dialog =>
			{
				Button export = Ui.Button(dialog, "Export");
				UltraTextEditor fileName = Ui.All(dialog).OfType<UltraTextEditor>().Single(t => t.Name == "_txtFileName");
				enabled[0] = export.Enabled;
				fileName.Text = File("kept.c");
				enabled[1] = export.Enabled;
				Ui.All(dialog).OfType<RadioButton>().Single(r => r.Text == "C language").Checked = true;
				enabled[2] = export.Enabled;
				Ui.All(dialog).OfType<UltraTextEditor>().Single(t => t.Name == "_txtVariableName").Text = "tile";
				enabled[3] = export.Enabled;
				dialog.BeginInvoke(new Action(() => { export.PerformClick(); dialog.Close(); }));
			};
			System.IO.File.WriteAllText(File("kept.c"), "kept");
			Assert.Contains("This file already exists.", string.Join("\n", Ui.Click(form, "_fileExportTo", answer, "No")));
			// Export is off with no file name, on once one is set, off again when C language wants
			// a variable name, and on once that is given.
			Assert.Equal(new[] { false, true, false, true }, enabled);
			// Answering No to the overwrite question leaves the file as it was.
			Assert.Equal("kept", System.IO.File.ReadAllText(File("kept.c")));

			string browsed = null;
			Action<Form> browse = dialog =>
			{
				UltraTextEditor fileName = Ui.All(dialog).OfType<UltraTextEditor>().Single(t => t.Name == "_txtFileName");
				// The file-name editor's only Button is its browse button; the chosen path has to
				// land in the editor.
				dialog.BeginInvoke(new Action(() => { fileName.Controls.OfType<Button>().Single().PerformClick(); browsed = fileName.Text; dialog.Close(); }));
			};
			Ui.Click(form, "_fileExportTo", browse, File("browsed.bin"));
			Assert.Equal(File("browsed.bin"), browsed);
		}

		[Fact]
		public void NewTableAsksToSaveFirst()
		{
			Ui.Click(form, "_newTile");
			Assert.Contains("Do you want to save this table?", Ui.Click(form, "_newTable", "Cancel").Single());
			// Cancel at the save question, or Yes followed by a cancelled save, keeps both tiles.
			Assert.Equal(2, Ui.Field<ImageList>(form, "_ilTiles").Images.Count);
			Ui.Click(form, "_newTable", "Yes", "Cancel");
			Assert.Equal(2, Ui.Field<ImageList>(form, "_ilTiles").Images.Count);
			Ui.Click(form, "_newTable", "Yes", File("saved.tt"));
			Assert.True(System.IO.File.Exists(File("saved.tt")));
			// After a saved new table the title counts up to Untitled table 1, and a single tile
			// remains.
			Assert.Equal("Untitled table 1 - TI Tile designer - Tile 1", form.Text);
			Assert.Single(Ui.Field<ImageList>(form, "_ilTiles").Images);
		}

		[Fact]
		public void ImportTakesOnlyEightByEightBitmaps()
		{
			using (Bitmap bitmap = new Bitmap(8, 8))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(Color.White);
				bitmap.SetPixel(1, 1, Color.DarkGray);
				bitmap.Save(File("tile.bmp"), ImageFormat.Bmp);
			}
			using (Bitmap bitmap = new Bitmap(16, 8))
				bitmap.Save(File("wide.bmp"), ImageFormat.Bmp);
			System.IO.File.WriteAllText(File("text.bmp"), "not a bitmap");
			Ui.Click(form, "_fileImportBitmap", File("tile.bmp"));
			// Pixel 1,1 sits at index 1 × 8 + 1 = 9 and reads as D, from the dark grey pixel.
			Assert.Equal(new string('W', 9) + "D" + new string('W', 54), Ui.Tile(form, 0));
			// Both the 16 × 8 bitmap and the text file are refused, and the imported tile stays.
			Assert.Contains("Invalid bitmap size.\nThe size of the bitmap must be 8x8.", string.Join("\n", Ui.Click(form, "_fileImportBitmap", File("wide.bmp"), "OK")));
			Assert.Contains("Invalid bitmap format.", string.Join("\n", Ui.Click(form, "_fileImportBitmap", File("text.bmp"), "OK")));
			Assert.Equal(new string('W', 9) + "D" + new string('W', 54), Ui.Tile(form, 0));
		}

		[Fact]
		public void AboutShowsTheApplicationName()
		{
			string name = null;
			// The form is cast to frmAbout to read ApplicationName before its OK button closes it.
			Ui.Click(form, "_helpAbout", (Action<Form>)(about => { name = ((frmAbout)about).ApplicationName; Ui.Button(about, "OK").PerformClick(); }));
			Assert.Equal("TI Tile designer", name);
		}

		[Fact]
		public void ExitAsksToSaveAndCancelKeepsTheWindow()
		{
			Assert.Contains("Do you want to save the table before closing this application?", Ui.Click(form, "_fileExit", "Cancel").Single());
			Assert.True(form.Visible);
			// Only a save that completes lets the window close.
			Ui.Click(form, "_fileExit", "Yes", "Cancel");
			Assert.True(form.Visible);
			Ui.Click(form, "_fileExit", "Yes", File("exit.tt"));
			Assert.True(System.IO.File.Exists(File("exit.tt")));
			Assert.False(form.Visible);
		}
	}
}
