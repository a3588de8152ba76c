/*
 * Opens the main window and checks its starting state: the title, one white tile, the four top
 * menus, the strips in each dock area, the status panels, where the colour group box sits and the
 * checked point tool. The finally block closes the window even when an assertion fails.
 */
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace TileDesigner.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartOpensTheMainWindowWithOneWhiteTile()
		{
			frmMain form = Ui.Start();
			try
			{
				Assert.Equal("Untitled table 0 - TI Tile designer - Tile 1", form.Text);
				Assert.Single(Ui.Field<ImageList>(form, "_ilTiles").Images);
				Assert.Equal(new string('W', 64), Ui.Tile(form, 0));
				Assert.Equal(new[] { "&File", "&Edit", "&Image", "&Help" }, Ui.All(form).OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text));
				// Names come back in the dock area's child order, which Build sets by DockedRow
				// and then DockedColumn.
				Assert.Equal(new[] { "_mainMenu", "_standard", "_tileNavigator" }, Strips(form, DockStyle.Top));
				Assert.Equal(new[] { "_imageEditor" }, Strips(form, DockStyle.Left));
				Assert.Equal(new[] { "Ready", "" }, Ui.All(form).OfType<UltraStatusBar>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal(DockStyle.Right, Ui.All(form).OfType<GroupBox>().Single(g => g.Text == "Choose color").Parent.Parent.Parent.Dock);
				Assert.True(((ToolStripButton)Ui.Tool(form, "DrawPoint")).Checked);
			}
			finally
			{
				Ui.Close(form);
			}
		}

		static string[] Strips(Form form, DockStyle dock)
		{
			return Ui.All(form).OfType<UltraToolbarsDockArea>().Single(a => a.Dock == dock).Controls.Cast<Control>().Select(c => c.Name).ToArray();
		}
	}
}
