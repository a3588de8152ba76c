using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;
using TileDesigner;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TileDesigner.Tests
{
	/// <summary>Runs the program's forms on one UI thread and uses them as a user does.</summary>
	static class Ui
	{
		static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action action in Queue.GetConsumingEnumerable()) action(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>Runs action on the UI thread. Each dialog that opens meanwhile takes the next answer: a button's
		/// text, a file path for a file dialog, or an Action&lt;Form&gt;. Returns the titles and texts of the message boxes.</summary>
		public static List<string> Run(Action action, params object[] answers)
		{
			Exception error = null;
			List<string> messages = new List<string>();
			ManualResetEventSlim done = new ManualResetEventSlim();
			Queue.Add(() =>
			{
				HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
				Queue<object> pending = new Queue<object>(answers);
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !known.Contains(f)).ToList())
					{
						known.Add(form);
						if (form.GetType().Name == "MessageBoxForm")
							messages.Add(string.Join("|", new object[] { form.Text }.Concat(form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
								.Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form)))));
						Answer(form, pending.Count > 0 ? pending.Dequeue() : "Cancel");
					}
				};
				timer.Start();
				try { action(); Application.DoEvents(); }
				catch (Exception e) { error = e; }
				finally { timer.Dispose(); done.Set(); }
			});
			if (!done.Wait(TimeSpan.FromSeconds(60)))
				throw new TimeoutException("The UI did not come back.");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
			return messages;
		}

		static void Answer(Form form, object answer)
		{
			if (answer is Action<Form> act)
			{
				act(form);
				return;
			}
			string text = (string)answer;
			ComboBox fileName = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
			if (fileName != null && text.Contains("/"))
			{
				fileName.Text = text;
				text = form.Controls.OfType<Button>().Any(b => b.Text == "Open") ? "Open" : "Save";
			}
			Button(form, text).PerformClick();
		}

		public static Button Button(Control parent, string text)
		{
			return All(parent).OfType<Button>().First(b => b.Text.Replace("&", "") == text);
		}

		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}

		/// <summary>Starts the main window as Main does, and shows it.</summary>
		public static frmMain Start()
		{
			frmMain form = null;
			Run(() => { form = new frmMain(); form.Show(); });
			return form;
		}

		/// <summary>Closes the main window, answering No to its save prompt.</summary>
		public static void Close(Form form)
		{
			if (!form.IsDisposed)
				Run(form.Close, "No");
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>The menu item or toolbar button of a tool, found by its key.</summary>
		public static ToolStripItem Tool(Form form, string key, bool inMenu = false)
		{
			IEnumerable<ToolStripItem> items = All(form).OfType<ToolStrip>().Where(s => (s is MenuStrip) == inMenu).SelectMany(s => Items(s.Items));
			return items.FirstOrDefault(i => i.Name == key);
		}

		static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				yield return item;
				if (item is ToolStripMenuItem menuItem)
					foreach (ToolStripItem child in Items(menuItem.DropDownItems))
						yield return child;
			}
		}

		/// <summary>Clicks a tool in the menus, or in the toolbars where no menu holds it.</summary>
		public static List<string> Click(Form form, string key, params object[] answers)
		{
			return Run(() => (Tool(form, key, true) ?? Tool(form, key)).PerformClick(), answers);
		}

		/// <summary>Presses keys in the form, as its key preview sees them.</summary>
		public static void Key(Form form, Keys keys)
		{
			Run(() => typeof(Form).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(keys) }));
		}

		public static void Mouse(Control control, string what, Point at, MouseButtons button = MouseButtons.Left)
		{
			MouseEventArgs e = new MouseEventArgs(what == "Move" ? MouseButtons.None : button, 1, at.X, at.Y, 0);
			control.GetType().GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		/// <summary>The centre of a pixel of the editor's image, in the editor's coordinates.</summary>
		public static Point Pixel(UltraImageEditor editor, int x, int y)
		{
			float level = editor.MagnificationLevel;
			int left = (editor.ClientSize.Width - (int)(8 * level)) / 2, top = (editor.ClientSize.Height - (int)(8 * level)) / 2;
			return new Point(left + (int)((x + 0.5) * level), top + (int)((y + 0.5) * level));
		}

		/// <summary>Drags with a button from one pixel to another in the editor.</summary>
		public static void Drag(frmMain form, int x0, int y0, int x1, int y1, MouseButtons button = MouseButtons.Left)
		{
			UltraImageEditor editor = Field<UltraImageEditor>(form, "_imageEditor");
			Run(() =>
			{
				Mouse(editor, "Down", Pixel(editor, x0, y0), button);
				Mouse(editor, "Move", Pixel(editor, x1, y1), button);
				Mouse(editor, "Up", Pixel(editor, x1, y1), button);
			});
		}

		/// <summary>The pixels of tile index as a string: one letter per pixel, W, L(ight), D(ark), B(lack), ? other.</summary>
		public static string Tile(frmMain form, int index)
		{
			string text = "";
			Run(() =>
			{
				Bitmap tile = (Bitmap)Field<ImageList>(form, "_ilTiles").Images[index];
				for (int y = 0; y < tile.Height; y++)
					for (int x = 0; x < tile.Width; x++)
					{
						int argb = tile.GetPixel(x, y).ToArgb();
						text += argb == Color.White.ToArgb() ? "W" : argb == Color.LightGray.ToArgb() ? "L" : argb == Color.DarkGray.ToArgb() ? "D" : argb == Color.Black.ToArgb() ? "B" : "?";
					}
			});
			return text;
		}

		/// <summary>A tile's pixels laid out as Tile gives them, from rows of 8 letters.</summary>
		public static string Rows(params string[] rows)
		{
			return string.Concat(rows);
		}
	}
}
