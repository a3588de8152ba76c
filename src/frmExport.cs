/*
 * Exports 8x8 tiles from an ImageList to a file, either the tile at CurrentIndex or every tile, as
 * raw bytes or as a C array declaration. The caller sets Tiles and CurrentIndex before showing the
 * form. Each pixel row becomes two bytes, one per bit plane, set by matching pixel colours. The
 * TIGCC layout writes a tile's eight light bytes and then its eight dark bytes, while the TileMap
 * Engine layout interleaves a dark and a light byte for each row. SynchronizeUI runs after each
 * input change and enables Export only when the needed fields are filled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.Misc;

namespace TileDesigner
{
	/// <summary>
	/// Export form.
	/// </summary>
	public class frmExport : System.Windows.Forms.Form
	{
		private UltraButton _btnClose;
		private UltraGroupBox _gbFileFormat;
		private UltraGroupBox _gbFileName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtFileName;
		private ImageList _imageList;
		private UltraGroupBox _gbDataFormat;
		private UltraButton _btnExport;
		private RadioButton _rbBinaryFormat;
		private RadioButton _rbTextFormat;
		private UltraGroupBox _gbExport;
		private RadioButton _rbTileTable;
		private RadioButton _rbCurrentTile;
		private RadioButton _rbTigcc;
		private UltraGroupBox _gbVariableName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _txtVariableName;
		private RadioButton _rbTileMapEngine;
		private UltraGroupBox _gbOutput;
		private RichTextBox _txtOutput;
		/// <summary>
		/// Owns _imageList, which is created with this container, so Dispose releases it; _ilTiles
		/// is not added to it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ImageList _ilTiles = new ImageList();
		private int		 _currentIndex = 0;

		/// <summary>
		/// The set of tiles to export.
		/// </summary>
		public ImageList Tiles
		{
			get { return _ilTiles;  }
			// Assigning replaces the whole list, so the 8x8 ImageSize set in the constructor
			// applies only to the default list; both export methods fill 8-byte row buffers, so an
			// image taller than 8 rows throws inside their try blocks.
			set { _ilTiles = value; }
		}

		/// <summary>
		/// Current index in the tiles table.
		/// </summary>
		public int CurrentIndex
		{
			get { return _currentIndex; }
			// Used directly as the index into Tiles.Images by ExportCurrentTile, with no range
			// check here.
			set { _currentIndex = value; }
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public frmExport()
		{
			InitializeComponent();
			_ilTiles.ImageSize = new Size(8, 8);
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton8 = new Infragistics.Win.UltraWinEditors.EditorButton("_browse");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmExport));
			this._btnClose = new Infragistics.Win.Misc.UltraButton();
			this._gbFileFormat = new Infragistics.Win.Misc.UltraGroupBox();
			this._rbTextFormat = new System.Windows.Forms.RadioButton();
			this._rbBinaryFormat = new System.Windows.Forms.RadioButton();
			this._gbFileName = new Infragistics.Win.Misc.UltraGroupBox();
			this._txtFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._imageList = new System.Windows.Forms.ImageList(this.components);
			this._gbDataFormat = new Infragistics.Win.Misc.UltraGroupBox();
			this._rbTileMapEngine = new System.Windows.Forms.RadioButton();
			this._rbTigcc = new System.Windows.Forms.RadioButton();
			this._btnExport = new Infragistics.Win.Misc.UltraButton();
			this._gbExport = new Infragistics.Win.Misc.UltraGroupBox();
			this._rbTileTable = new System.Windows.Forms.RadioButton();
			this._rbCurrentTile = new System.Windows.Forms.RadioButton();
			this._gbVariableName = new Infragistics.Win.Misc.UltraGroupBox();
			this._txtVariableName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._gbOutput = new Infragistics.Win.Misc.UltraGroupBox();
			this._txtOutput = new System.Windows.Forms.RichTextBox();

			((System.ComponentModel.ISupportInitialize)(this._gbFileFormat)).BeginInit();
			this._gbFileFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gbFileName)).BeginInit();
			this._gbFileName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._txtFileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gbDataFormat)).BeginInit();
			this._gbDataFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gbExport)).BeginInit();
			this._gbExport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gbVariableName)).BeginInit();
			this._gbVariableName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._txtVariableName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gbOutput)).BeginInit();
			this._gbOutput.SuspendLayout();
			this.SuspendLayout();

			// 
			// _btnClose
			// 
			this._btnClose.Location = new System.Drawing.Point(336, 280);
			this._btnClose.Name = "_btnClose";
			this._btnClose.Size = new System.Drawing.Size(72, 24);
			this._btnClose.TabIndex = 16;
			this._btnClose.Text = "&Close";
			this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
			// 
			// _gbFileFormat
			// 
			this._gbFileFormat.Controls.Add(this._rbTextFormat);
			this._gbFileFormat.Controls.Add(this._rbBinaryFormat);
			this._gbFileFormat.Location = new System.Drawing.Point(144, 8);
			this._gbFileFormat.Name = "_gbFileFormat";
			this._gbFileFormat.Size = new System.Drawing.Size(128, 64);
			this._gbFileFormat.SupportThemes = false;
			this._gbFileFormat.TabIndex = 3;
			this._gbFileFormat.Text = "File format";
			// 
			// _rbTextFormat
			// 
			this._rbTextFormat.Location = new System.Drawing.Point(16, 40);
			this._rbTextFormat.Name = "_rbTextFormat";
			this._rbTextFormat.Size = new System.Drawing.Size(104, 16);
			this._rbTextFormat.TabIndex = 5;
			this._rbTextFormat.Text = "C language";
			// 
			// _rbBinaryFormat
			// 
			this._rbBinaryFormat.Checked = true;
			this._rbBinaryFormat.Location = new System.Drawing.Point(16, 24);
			this._rbBinaryFormat.Name = "_rbBinaryFormat";
			this._rbBinaryFormat.Size = new System.Drawing.Size(104, 16);
			this._rbBinaryFormat.TabIndex = 4;
			this._rbBinaryFormat.TabStop = true;
			this._rbBinaryFormat.Text = "Binary";
			this._rbBinaryFormat.CheckedChanged += new System.EventHandler(this._rbBinaryFormat_CheckedChanged);
			// 
			// _gbFileName
			// 
			this._gbFileName.Controls.Add(this._txtFileName);
			this._gbFileName.Location = new System.Drawing.Point(216, 80);
			this._gbFileName.Name = "_gbFileName";
			this._gbFileName.Size = new System.Drawing.Size(192, 56);
			this._gbFileName.SupportThemes = false;
			this._gbFileName.TabIndex = 11;
			this._gbFileName.Text = "File name";
			// 
			// _txtFileName
			// 
			this._txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			appearance31.Image = 1;
			editorButton8.Appearance = appearance31;
			editorButton8.Key = "_browse";
			this._txtFileName.ButtonsRight.Add(editorButton8);
			this._txtFileName.ImageList = this._imageList;
			this._txtFileName.Location = new System.Drawing.Point(8, 24);
			this._txtFileName.Name = "_txtFileName";
			this._txtFileName.Size = new System.Drawing.Size(176, 21);
			this._txtFileName.TabIndex = 12;
			this._txtFileName.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this._txtFileName_EditorButtonClick);
			this._txtFileName.ValueChanged += new System.EventHandler(this._txtFileName_ValueChanged);
			// 
			// _imageList
			// 
			this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this._imageList.ImageSize = new System.Drawing.Size(16, 15);
			this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
			this._imageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _gbDataFormat
			// 
			this._gbDataFormat.Controls.Add(this._rbTileMapEngine);
			this._gbDataFormat.Controls.Add(this._rbTigcc);
			this._gbDataFormat.Location = new System.Drawing.Point(280, 8);
			this._gbDataFormat.Name = "_gbDataFormat";
			this._gbDataFormat.Size = new System.Drawing.Size(128, 64);
			this._gbDataFormat.SupportThemes = false;
			this._gbDataFormat.TabIndex = 6;
			this._gbDataFormat.Text = "Data format";
			// 
			// _rbTileMapEngine
			// 
			this._rbTileMapEngine.Checked = true;
			this._rbTileMapEngine.Location = new System.Drawing.Point(16, 40);
			this._rbTileMapEngine.Name = "_rbTileMapEngine";
			this._rbTileMapEngine.Size = new System.Drawing.Size(104, 16);
			this._rbTileMapEngine.TabIndex = 8;
			this._rbTileMapEngine.TabStop = true;
			this._rbTileMapEngine.Text = "TileMap Engine";
			// 
			// _rbTigcc
			// 
			this._rbTigcc.Location = new System.Drawing.Point(16, 24);
			this._rbTigcc.Name = "_rbTigcc";
			this._rbTigcc.Size = new System.Drawing.Size(104, 16);
			this._rbTigcc.TabIndex = 7;
			this._rbTigcc.Text = "TIGCC";
			// 
			// _btnExport
			// 
			this._btnExport.Enabled = false;
			this._btnExport.Location = new System.Drawing.Point(8, 280);
			this._btnExport.Name = "_btnExport";
			this._btnExport.Size = new System.Drawing.Size(72, 24);
			this._btnExport.TabIndex = 15;
			this._btnExport.Text = "&Export";
			this._btnExport.Click += new System.EventHandler(this._btnExport_Click);
			// 
			// _gbExport
			// 
			this._gbExport.Controls.Add(this._rbTileTable);
			this._gbExport.Controls.Add(this._rbCurrentTile);
			this._gbExport.Location = new System.Drawing.Point(8, 8);
			this._gbExport.Name = "_gbExport";
			this._gbExport.Size = new System.Drawing.Size(128, 64);
			this._gbExport.SupportThemes = false;
			this._gbExport.TabIndex = 0;
			this._gbExport.Text = "Export";
			// 
			// _rbTileTable
			// 
			this._rbTileTable.Checked = true;
			this._rbTileTable.Location = new System.Drawing.Point(16, 40);
			this._rbTileTable.Name = "_rbTileTable";
			this._rbTileTable.Size = new System.Drawing.Size(104, 16);
			this._rbTileTable.TabIndex = 2;
			this._rbTileTable.TabStop = true;
			this._rbTileTable.Text = "Entire table";
			// 
			// _rbCurrentTile
			// 
			this._rbCurrentTile.Location = new System.Drawing.Point(16, 24);
			this._rbCurrentTile.Name = "_rbCurrentTile";
			this._rbCurrentTile.Size = new System.Drawing.Size(104, 16);
			this._rbCurrentTile.TabIndex = 1;
			this._rbCurrentTile.Text = "Current tile";
			// 
			// _gbVariableName
			// 
			this._gbVariableName.Controls.Add(this._txtVariableName);
			this._gbVariableName.Location = new System.Drawing.Point(8, 80);
			this._gbVariableName.Name = "_gbVariableName";
			this._gbVariableName.Size = new System.Drawing.Size(192, 56);
			this._gbVariableName.SupportThemes = false;
			this._gbVariableName.TabIndex = 9;
			this._gbVariableName.Text = "Variable name";
			// 
			// _txtVariableName
			// 
			this._txtVariableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this._txtVariableName.Enabled = false;
			this._txtVariableName.ImageList = this._imageList;
			this._txtVariableName.Location = new System.Drawing.Point(8, 24);
			this._txtVariableName.Name = "_txtVariableName";
			this._txtVariableName.Size = new System.Drawing.Size(176, 21);
			this._txtVariableName.TabIndex = 10;
			this._txtVariableName.ValueChanged += new System.EventHandler(this._txtVariableName_ValueChanged);
			// 
			// _gbOutput
			// 
			this._gbOutput.Controls.Add(this._txtOutput);
			this._gbOutput.Location = new System.Drawing.Point(8, 144);
			this._gbOutput.Name = "_gbOutput";
			this._gbOutput.Size = new System.Drawing.Size(400, 128);
			this._gbOutput.SupportThemes = false;
			this._gbOutput.TabIndex = 13;
			this._gbOutput.Text = "Output";
			// 
			// _txtOutput
			// 
			this._txtOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._txtOutput.Location = new System.Drawing.Point(8, 16);
			this._txtOutput.Name = "_txtOutput";
			this._txtOutput.ReadOnly = true;
			this._txtOutput.Size = new System.Drawing.Size(384, 104);
			this._txtOutput.TabIndex = 14;
			this._txtOutput.Text = "";
			this._txtOutput.WordWrap = false;
			// 
			// frmExport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(418, 311);
			this.Controls.Add(this._gbOutput);
			this.Controls.Add(this._gbVariableName);
			this.Controls.Add(this._gbDataFormat);
			this.Controls.Add(this._gbExport);
			this.Controls.Add(this._gbFileName);
			this.Controls.Add(this._gbFileFormat);
			this.Controls.Add(this._btnExport);
			this.Controls.Add(this._btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export to...";
			this.Load += new System.EventHandler(this.frmExport_Load);
			((System.ComponentModel.ISupportInitialize)(this._gbFileFormat)).EndInit();
			this._gbFileFormat.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gbFileName)).EndInit();
			this._gbFileName.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._txtFileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gbDataFormat)).EndInit();
			this._gbDataFormat.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gbExport)).EndInit();
			this._gbExport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gbVariableName)).EndInit();
			this._gbVariableName.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._txtVariableName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gbOutput)).EndInit();
			this._gbOutput.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events

		// --------------------------------------------------------------------------------------------------
		private void _btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		// --------------------------------------------------------------------------------------------------
		private void _btnExport_Click(object sender, System.EventArgs e)
		{
			// FileMode.Create truncates an existing file anyway, so this prompt is the only thing
			// that keeps an existing file from being overwritten.
			if(File.Exists(_txtFileName.Text))
				if(MessageBox.Show(this, "This file already exists.\nDo you want to overwrite it anyway?", "This file already exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)==DialogResult.No)
					return;

			if(_rbCurrentTile.Checked)
				ExportCurrentTile();
			else
				ExportTilesTable();
		}
		// --------------------------------------------------------------------------------------------------
		private void _txtFileName_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			// "_browse" is the Key given to the text editor's right-hand button in
			// InitializeComponent; any other key is ignored.
			switch(e.Button.Key)
			{
				case "_browse":
					// File save dialog box.
					SaveFileDialog dlg = new SaveFileDialog();
			
					dlg.FileName= _txtFileName.Text;
					dlg.Title	= "Export to";
					dlg.Filter	= "All files (*.*)|*.*||";

					if(dlg.ShowDialog()==DialogResult.OK)
					{
						// Setting Text raises ValueChanged, which reruns SynchronizeUI and can
						// enable Export.
						_txtFileName.Text = dlg.FileName;
					}
					break;
			}
		}
		// --------------------------------------------------------------------------------------------------
		private void _txtFileName_ValueChanged(object sender, System.EventArgs e)
		{
			SynchronizeUI();
		}
		// --------------------------------------------------------------------------------------------------
		private void _rbBinaryFormat_CheckedChanged(object sender, System.EventArgs e)
		{
			// The text-format button has no handler of its own; this one also fires when Binary
			// becomes unchecked, so switching either way refreshes the UI.
			SynchronizeUI();
		}
		// --------------------------------------------------------------------------------------------------
		private void _txtVariableName_ValueChanged(object sender, System.EventArgs e)
		{
			SynchronizeUI();
		}
		// --------------------------------------------------------------------------------------------------
		private void frmExport_Load(object sender, System.EventArgs e)
		{
			// The form cannot be shrunk below the size it has when first loaded.
			MinimumSize = Size;
		}

		#endregion

		#region Private

 		// --------------------------------------------------------------------------------------------------
		private void ExportCurrentTile()
		{
			// Current image.
			Bitmap bmp = (Bitmap)_ilTiles.Images[_currentIndex];
			Color  clr;

			// Variables.
			int dark;
			int light;
			int value;
			byte[] buffDark		= new Byte[8];
			byte[] buffLight	= new Byte[8];
			int i=0;
			string buffer="";
			string textLight="";
			string textDark="";
			string textTem="";

			// Compute tile.
			for(int y=0; y<bmp.Height; y++)
			{
				dark  = 0;
				light = 0;

				for(int x=0; x<bmp.Width; x++)
				{
					// The leftmost pixel maps to the top bit: with a width of 8, x=0 gives 128 and
					// x=7 gives 1.
					value = (int)(System.Math.Pow(2, (bmp.Width-1-x)));

					clr = bmp.GetPixel(x, y);

					// Colours are compared as full ARGB values, so only exact Black, DarkGray and
					// LightGray count; every other colour leaves both planes at 0. Black sets a
					// bit in both planes, DarkGray only in light and LightGray only in dark.
					if(clr.ToArgb()==Color.Black.ToArgb())
					{
						light += value;
						dark  += value;
					}
					else if(clr.ToArgb()==Color.DarkGray.ToArgb())
					{
						light += value;
					}
					else if(clr.ToArgb()==Color.LightGray.ToArgb())
					{
						dark += value;
					}
				}
				// Example: a row with a black pixel at x=0 and a DarkGray pixel at x=7 gives light
				// 129 (0x81) and dark 128 (0x80).
				buffLight[y] = (Byte)light;
				buffDark[y]	 = (Byte)dark;
			}

			#region File content

			// Header sizes follow the layout: TIGCC gives [0x02][0x08], two planes of 8 bytes, and
			// TileMap Engine gives [0x01][0x10], one block of 16 interleaved bytes.
			if(_rbTextFormat.Checked)
				buffer = "unsigned char " + _txtVariableName.Text + "[" + ((_rbTigcc.Checked)?"0x02":"0x01") + "][" + ((this._rbTigcc.Checked)?"0x08":"0x10") + "]=" + Environment.NewLine + "{" + Environment.NewLine + "\t{ ";

			#endregion
			
			try
			{
				// The file is created or truncated before anything is written, in both binary and
				// text mode.
				FileStream   fs = new FileStream(_txtFileName.Text, FileMode.Create);
				BinaryWriter bw = new BinaryWriter(fs);

				if(_rbTigcc.Checked)
				{
					// Export light tiling.
					for(int j=0; j<buffLight.Length; j++)
					{
						if(this._rbBinaryFormat.Checked)
							bw.Write(buffLight[j]);
						else
							textLight += String.Format("0x{0:X2}, ", buffLight[j]);
					}

					// Export dark tiling.
					for(int j=0; j<buffDark.Length; j++)
					{
						if(this._rbBinaryFormat.Checked)
							bw.Write(buffDark[j]);
						else
							textDark += String.Format("0x{0:X2}, ", buffDark[j]);
					}
				}
				else // TEM
				{
					// Export dark/light tiling.
					for(int j=0; j<buffLight.Length; j++)
					{
						// Each row is written as its dark byte followed by its light byte, 16
						// bytes per tile.
						if(this._rbBinaryFormat.Checked)
						{
							bw.Write(buffDark[j]);
							bw.Write(buffLight[j]);
						}
						else
							textTem += String.Format("0x{0:X2}, 0x{1:X2}, ", buffDark[j], buffLight[j]);
					}
				}

				#region File content

				// The assembled source is written one char per byte through the (Byte) cast, which
				// keeps only the low byte of each char.
				if(_rbTextFormat.Checked)
				{
					if(this._rbTigcc.Checked)
					{
						// Each plane string ends with ", ", and Length-2 cuts it so the last hex
						// value has no trailing separator.
						buffer = buffer + textLight.Substring(0, textLight.Length-2) + " },\t// Dark layer" + 
							Environment.NewLine + "\t{ " +
							textDark.Substring(0, textDark.Length-2) + " }\t// Light layer" + 
							Environment.NewLine + "};" + Environment.NewLine;
					}
					else
					{
						buffer = buffer + textTem.Substring(0, textTem.Length-2) + " }" + 
							Environment.NewLine + "};" + Environment.NewLine;
					}

					// Write chars.
					for(i=0; i<buffer.Length; i++)
						bw.Write((Byte)buffer[i]);
				}
				else
					buffer="";

				#endregion

				// Close stream.
				fs.Close();

				// Show buffer.
				_txtOutput.Text = buffer;

				// Only binary mode shows a success box; in text mode the result is shown in the
				// output box, and in binary mode that box is emptied.
				if(_rbBinaryFormat.Checked)
					MessageBox.Show(this, "Current tile successfully exported to file\n" + 
						_txtFileName.Text , "Current tile exported", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception)
			{
				// Any exception in the file work or the text assembly ends up here with a single
				// generic message.
				MessageBox.Show(this, "Error during exportation.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		// --------------------------------------------------------------------------------------------------
		private void ExportTilesTable()
		{
			Color  clr;

			// Variables.
			int dark;
			int light;
			int value;
			byte[] buffDark		= new Byte[8];
			byte[] buffLight	= new Byte[8];
			int i=0;
			string buffer="";
			string textLight="";
			string textDark="";
			string textTem="";

			// TIGCC array.
			ArrayList aTigDark	= new ArrayList();
			// Row strings are collected per tile so that, in TIGCC mode, all light rows and then
			// all dark rows can be emitted as two separate blocks after the last tile.
			ArrayList aTigLight	= new ArrayList();

			// TEM array.
			ArrayList aTemBuff	= new ArrayList();
			
			try
			{
				// File streams.
				FileStream   fs = new FileStream(_txtFileName.Text, FileMode.Create);
				BinaryWriter bw = new BinaryWriter(fs);

				#region File content

				// For TIGCC the second dimension is 8 bytes per tile in hex: 3 tiles give 0x18; X2
				// is only a minimum width, so 32 tiles give 0x100. TileMap Engine leaves the first
				// dimension empty.
				if(_rbTextFormat.Checked)
					buffer = "unsigned char " + _txtVariableName.Text + "[" + ((_rbTigcc.Checked)?"0x02":"") + "][" + ((_rbTigcc.Checked)?String.Format("0x{0:X2}", 8*this._ilTiles.Images.Count):"0x10") + "]=" + Environment.NewLine + "{" + Environment.NewLine;

				#endregion

				// Foreach image in the image list.
				foreach(Bitmap bmp in _ilTiles.Images)
				{
					#region File content

					if(_rbTextFormat.Checked)
					{
						textLight="";
						textDark="";
						// The TIGCC buffers are cleared for every tile, while textTem is cleared
						// only when TileMap Engine is selected, because only that mode fills it.
						if(_rbTileMapEngine.Checked)
							textTem="";
					}

					#endregion

					// Compute tile.
					for(int y=0; y<bmp.Height; y++)
					{
						dark  = 0;
						light = 0;

						for(int x=0; x<bmp.Width; x++)
						{
							value = (int)(System.Math.Pow(2, (bmp.Width-1-x)));

							clr = bmp.GetPixel(x, y);

							if(clr.ToArgb()==Color.Black.ToArgb())
							{
								light += value;
								dark  += value;
							}
							else if(clr.ToArgb()==Color.DarkGray.ToArgb())
							{
								light += value;
							}
							else if(clr.ToArgb()==Color.LightGray.ToArgb())
							{
								dark += value;
							}
						}
						buffLight[y] = (Byte)light;
						buffDark[y]	 = (Byte)dark;
					}

					if(_rbTigcc.Checked)
					{
						// Export light tiling.
						for(int j=0; j<buffLight.Length; j++)
						{
							if(this._rbBinaryFormat.Checked)
								bw.Write(buffLight[j]);
							else
								textLight += String.Format("0x{0:X2}, ", buffLight[j]);
						}

						// Export dark tiling.
						for(int j=0; j<buffDark.Length; j++)
						{
							if(this._rbBinaryFormat.Checked)
								bw.Write(buffDark[j]);
							else
								textDark += String.Format("0x{0:X2}, ", buffDark[j]);
						}
					}
					else // TEM
					{
						// Export dark/light tiling.
						for(int j=0; j<buffLight.Length; j++)
						{
							if(this._rbBinaryFormat.Checked)
							{
								bw.Write(buffDark[j]);
								bw.Write(buffLight[j]);
							}
							else
								textTem += String.Format("0x{0:X2}, 0x{1:X2}, ", buffDark[j], buffLight[j]);
						}
					}

					#region File content

					if(_rbTextFormat.Checked)
					{
						if(this._rbTigcc.Checked)
						{
							// Length-1 removes only the trailing space and keeps the comma, so
							// each tile's row already separates itself from the next one.
							aTigLight.Add(textLight.Substring(0, textLight.Length-1));
							aTigDark.Add(textDark.Substring(0, textDark.Length-1));
						}
						else
							aTemBuff.Add("{ " + textTem.Substring(0, textTem.Length-2) + " },");
					}
					else
						buffer="";

					#endregion
				}

				if(_rbTextFormat.Checked)
				{
					if(this._rbTigcc.Checked)
					{
						// Builds the first inner block from every tile's light row, then the
						// second from every tile's dark row.
						buffer = buffer + "\t{" + Environment.NewLine;

						foreach(string s in aTigLight)
						{
							buffer = buffer + "\t\t" + s + Environment.NewLine;
						}
						// Cuts the last row's trailing comma together with the Environment.NewLine
						// after it.
						buffer = buffer.Substring(0, buffer.Length-1-Environment.NewLine.Length) + Environment.NewLine;
						// Closes the light block with "}," so a comma separates it from the dark
						// block that follows.
						buffer = buffer + "\t}," + Environment.NewLine + "\t{" + Environment.NewLine;
						foreach(string s in aTigDark)
						{
							buffer = buffer + "\t\t" + s + Environment.NewLine;
						}
						// The same trim drops the last dark row's comma before the dark block and
						// the whole array are closed.
						buffer = buffer.Substring(0, buffer.Length-1-Environment.NewLine.Length) + 
							Environment.NewLine + "\t}" + Environment.NewLine + "};" + Environment.NewLine;
					}
					else
					{
						// Each TileMap Engine entry is already wrapped as "{ ... },", one line per
						// tile.
						for(i=0; i<aTemBuff.Count; i++)
						{
							buffer = buffer + "\t" + (string)aTemBuff[i] + Environment.NewLine;
						}
						// Same trim as for the TIGCC rows: it removes the last entry's "," plus the
						// newline, so the array does not end with an extra comma.
						buffer = buffer.Substring(0, buffer.Length-1-Environment.NewLine.Length) + 
							Environment.NewLine + "};" + Environment.NewLine;
					}

					// Write chars.
					for(i=0; i<buffer.Length; i++)
						bw.Write((Byte)buffer[i]);
				}

				// Show buffer.
				_txtOutput.Text = buffer;

				// Close stream.
				fs.Close();

				// As in the single-tile export, only binary mode shows a confirmation box.
				if(_rbBinaryFormat.Checked)
					MessageBox.Show(this, "Tiles table successfully exported to file\n" + 
						_txtFileName.Text , "Tiles table exported", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception)
			{
				// Any exception raised while writing or building the table is reported here with
				// the same generic message.
				MessageBox.Show(this, "Error during exportation.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		// --------------------------------------------------------------------------------------------------
		private void SynchronizeUI()
		{
			_txtVariableName.Enabled = _rbTextFormat.Checked;
			// A file name is always required. A variable name is also required in C language mode,
			// so in binary mode the variable name is ignored.
			_btnExport.Enabled = (_txtFileName.Text.Length!=0 && (_rbTextFormat.Checked?(_txtVariableName.Text.Length!=0):true));
		}
		#endregion
	}
}
