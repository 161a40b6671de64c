/*
 * Main window that converts between placemark lists read from KML files and point records in PMF
 * files. The upper list view shows KML placemarks (name, longitude, latitude). The lower grid
 * holds editable PMF records whose thirteen columns are indexed through pmfClmInf, and fileOpen
 * fills one or the other by file extension, from the menus or from drag and drop. KmlItemToPmf
 * copies selected placemarks into the grid through ConvertDecimalToDms and ConvertWgs84ToTokyo,
 * and double-clicks send a point to the EARTHLib application as a camera target. The pmfUpd flag
 * is shared by the handlers: grid edits set it, loading, new and save clear it, pmfCondtionCheck
 * repaints the status labels from it, and open, new and close ask before discarding; pmfJobGrid
 * validates the grid into PmfRecord objects for WritePmf, and window geometry persists in
 * KML2PMF.ini.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EARTHLib;

namespace App.Interop
{

	/// <summary>
	/// MainForm の概要の説明です。
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ListView listViewKML;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem pFMを保存SToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pFMを名前を付けて保存AToolStripMenuItem;
		private System.Windows.Forms.DataGridView dataGridViewPMF;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderLongitude;
		private System.Windows.Forms.ColumnHeader columnHeaderLatitude;
		private System.Windows.Forms.ToolStripMenuItem 新規作成NToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 開くOToolStripMenuItem;
		private System.Windows.Forms.ImageList imageListKML;
		private System.Windows.Forms.StatusStrip statusStrip3;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_KMLPath;
		private System.Windows.Forms.StatusStrip statusStrip2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_PMFPath;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPMF_UPD;
		/// <summary>
		/// Grid columns are added in InitializeComponent in the order clmName through clmLatitude,
		/// and pmfClmInf mirrors that order as cell indexes 0 to 12, so reordering either one
		/// breaks every gdGetString lookup and every row array built for Rows.Add.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmVoiceWord;
		private System.Windows.Forms.DataGridViewComboBoxColumn clmMark;
		private System.Windows.Forms.DataGridViewComboBoxColumn clmSound;
		private System.Windows.Forms.DataGridViewComboBoxColumn clmDistance;
		private System.Windows.Forms.DataGridViewComboBoxColumn clmDirection;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmMemo1;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmMemo2;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmTel;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmCreateDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmLongitude;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmLatitude;
		private System.Windows.Forms.ToolStripMenuItem 編集EToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 選択されたKMLをPMFに移行CToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 表示順でPMFの登録日時を作成ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem googleEarth起動EToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Info;

		//------------------ 自作 ------------------

		private bool pmfUpd;
		private string kmlFilePath = "";
		/// <summary>
		/// Target of the overwrite save. Empty means no PMF has been opened or saved yet, so the
		/// overwrite command falls back to the save dialog. fileOpen sets it for a .pmf, pmfSaveDia
		/// sets it on OK, and the new command clears it.
		/// </summary>
		private string pmfFilePath = "";

		//------------------------------------------

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the image list created with it, so it is released here before the
			// base form disposes its controls.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.新規作成NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pFMを保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pFMを名前を付けて保存AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.listViewKML = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLongitude = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLatitude = new System.Windows.Forms.ColumnHeader();
			this.imageListKML = new System.Windows.Forms.ImageList(this.components);
			this.statusStrip3 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_KMLPath = new System.Windows.Forms.ToolStripStatusLabel();
			this.dataGridViewPMF = new System.Windows.Forms.DataGridView();
			this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmVoiceWord = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmMark = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.clmSound = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.clmDistance = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.clmDirection = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.clmMemo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmMemo2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmCreateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmLongitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmLatitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.statusStrip2 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_PMFPath = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelPMF_UPD = new System.Windows.Forms.ToolStripStatusLabel();
			this.編集EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.選択されたKMLをPMFに移行CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.表示順でPMFの登録日時を作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.googleEarth起動EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripStatusLabel_Info = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.statusStrip3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPMF)).BeginInit();
			this.statusStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ファイルFToolStripMenuItem,
				this.編集EToolStripMenuItem,
				this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(619, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルFToolStripMenuItem
			// 
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.開くOToolStripMenuItem,
				this.toolStripSeparator2,
				this.新規作成NToolStripMenuItem,
				this.pFMを保存SToolStripMenuItem,
				this.pFMを名前を付けて保存AToolStripMenuItem,
				this.toolStripSeparator1,
				this.終了XToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// 開くOToolStripMenuItem
			// 
			this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
			this.開くOToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+O";
			this.開くOToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.開くOToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
			this.開くOToolStripMenuItem.Text = "開く(&O)";
			this.開くOToolStripMenuItem.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(270, 6);
			// 
			// 新規作成NToolStripMenuItem
			// 
			this.新規作成NToolStripMenuItem.Name = "新規作成NToolStripMenuItem";
			this.新規作成NToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+N";
			this.新規作成NToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.新規作成NToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
			this.新規作成NToolStripMenuItem.Text = "PMFを新規作成(&N)";
			this.新規作成NToolStripMenuItem.Click += new System.EventHandler(this.新規作成NToolStripMenuItem_Click);
			// 
			// pFMを保存SToolStripMenuItem
			// 
			this.pFMを保存SToolStripMenuItem.Name = "pFMを保存SToolStripMenuItem";
			this.pFMを保存SToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
			this.pFMを保存SToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.pFMを保存SToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
			this.pFMを保存SToolStripMenuItem.Text = "PMFを上書保存(&S)";
			this.pFMを保存SToolStripMenuItem.Click += new System.EventHandler(this.pFMを保存SToolStripMenuItem_Click);
			// 
			// pFMを名前を付けて保存AToolStripMenuItem
			// 
			this.pFMを名前を付けて保存AToolStripMenuItem.Name = "pFMを名前を付けて保存AToolStripMenuItem";
			this.pFMを名前を付けて保存AToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+S";
			this.pFMを名前を付けて保存AToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
				| System.Windows.Forms.Keys.S)));
			this.pFMを名前を付けて保存AToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
			this.pFMを名前を付けて保存AToolStripMenuItem.Text = "PMFを名前を付けて保存(&A)";
			this.pFMを名前を付けて保存AToolStripMenuItem.Click += new System.EventHandler(this.pFMを名前を付けて保存AToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(270, 6);
			// 
			// 終了XToolStripMenuItem
			// 
			this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
			this.終了XToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F4";
			this.終了XToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
			this.終了XToolStripMenuItem.Text = "終了(&X)";
			this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
			// 
			// ヘルプHToolStripMenuItem
			// 
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.バージョン情報AToolStripMenuItem});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// バージョン情報AToolStripMenuItem
			// 
			this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
			this.バージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.バージョン情報AToolStripMenuItem.Text = "バージョン情報...(&A)";
			this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel_Info});
			this.statusStrip1.Location = new System.Drawing.Point(0, 414);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(619, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listViewKML);
			this.splitContainer1.Panel1.Controls.Add(this.statusStrip3);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dataGridViewPMF);
			this.splitContainer1.Panel2.Controls.Add(this.statusStrip2);
			this.splitContainer1.Size = new System.Drawing.Size(619, 390);
			this.splitContainer1.SplitterDistance = 168;
			this.splitContainer1.TabIndex = 2;
			// 
			// listViewKML
			// 
			this.listViewKML.AllowDrop = true;
			this.listViewKML.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderName,
				this.columnHeaderLongitude,
				this.columnHeaderLatitude});
			this.listViewKML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewKML.FullRowSelect = true;
			this.listViewKML.GridLines = true;
			this.listViewKML.Location = new System.Drawing.Point(0, 22);
			this.listViewKML.Name = "listViewKML";
			this.listViewKML.Size = new System.Drawing.Size(619, 146);
			this.listViewKML.SmallImageList = this.imageListKML;
			this.listViewKML.TabIndex = 0;
			this.listViewKML.UseCompatibleStateImageBehavior = false;
			this.listViewKML.View = System.Windows.Forms.View.Details;
			this.listViewKML.DoubleClick += new System.EventHandler(this.listViewKML_DoubleClick);
			this.listViewKML.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewKML_DragDrop);
			this.listViewKML.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewKML_DragEnter);
			this.listViewKML.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewKML_KeyDown);
			this.listViewKML.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewKML_ItemDrag);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "名称";
			// 
			// columnHeaderLongitude
			// 
			this.columnHeaderLongitude.Text = "経度（東経）";
			this.columnHeaderLongitude.Width = 100;
			// 
			// columnHeaderLatitude
			// 
			this.columnHeaderLatitude.Text = "緯度（北緯）";
			this.columnHeaderLatitude.Width = 100;
			// 
			// imageListKML
			// 
			this.imageListKML.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListKML.ImageStream")));
			this.imageListKML.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListKML.Images.SetKeyName(0, "PIN.BMP");
			// 
			// statusStrip3
			// 
			this.statusStrip3.Dock = System.Windows.Forms.DockStyle.Top;
			this.statusStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1,
				this.toolStripStatusLabel_KMLPath});
			this.statusStrip3.Location = new System.Drawing.Point(0, 0);
			this.statusStrip3.Name = "statusStrip3";
			this.statusStrip3.Size = new System.Drawing.Size(619, 22);
			this.statusStrip3.SizingGrip = false;
			this.statusStrip3.TabIndex = 1;
			this.statusStrip3.Text = "statusStrip3";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(149, 17);
			this.toolStripStatusLabel1.Text = "GoogleEarth KML file ：";
			// 
			// toolStripStatusLabel_KMLPath
			// 
			this.toolStripStatusLabel_KMLPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel_KMLPath.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripStatusLabel_KMLPath.Name = "toolStripStatusLabel_KMLPath";
			this.toolStripStatusLabel_KMLPath.Size = new System.Drawing.Size(37, 17);
			this.toolStripStatusLabel_KMLPath.Text = "none";
			// 
			// dataGridViewPMF
			// 
			this.dataGridViewPMF.AllowDrop = true;
			this.dataGridViewPMF.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			this.dataGridViewPMF.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewPMF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewPMF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.clmName,
				this.clmVoiceWord,
				this.clmMark,
				this.clmSound,
				this.clmDistance,
				this.clmDirection,
				this.clmMemo1,
				this.clmMemo2,
				this.clmTel,
				this.clmAddress,
				this.clmCreateDate,
				this.clmLongitude,
				this.clmLatitude});
			this.dataGridViewPMF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewPMF.Location = new System.Drawing.Point(0, 22);
			this.dataGridViewPMF.Name = "dataGridViewPMF";
			this.dataGridViewPMF.RowHeadersWidth = 24;
			this.dataGridViewPMF.RowTemplate.Height = 21;
			this.dataGridViewPMF.Size = new System.Drawing.Size(619, 196);
			this.dataGridViewPMF.TabIndex = 0;
			this.dataGridViewPMF.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPMF_CellValueChanged);
			this.dataGridViewPMF.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewPMF_RowsAdded);
			this.dataGridViewPMF.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPMF_CellClick);
			this.dataGridViewPMF.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPMF_RowHeaderMouseDoubleClick);
			this.dataGridViewPMF.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewPMF_DragEnter);
			this.dataGridViewPMF.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewPMF_RowsRemoved);
			this.dataGridViewPMF.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewPMF_DragDrop);
			// 
			// clmName
			// 
			this.clmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmName.HeaderText = "名称";
			this.clmName.MaxInputLength = 20;
			this.clmName.Name = "clmName";
			this.clmName.Width = 54;
			// 
			// clmVoiceWord
			// 
			this.clmVoiceWord.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmVoiceWord.HeaderText = "ボイスワード";
			this.clmVoiceWord.MaxInputLength = 20;
			this.clmVoiceWord.Name = "clmVoiceWord";
			this.clmVoiceWord.Width = 86;
			// 
			// clmMark
			// 
			this.clmMark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmMark.HeaderText = "マーク";
			this.clmMark.Name = "clmMark";
			this.clmMark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.clmMark.Width = 57;
			// 
			// clmSound
			// 
			this.clmSound.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmSound.HeaderText = "音声";
			this.clmSound.Name = "clmSound";
			this.clmSound.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.clmSound.Width = 54;
			// 
			// clmDistance
			// 
			this.clmDistance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmDistance.HeaderText = "距離";
			this.clmDistance.Name = "clmDistance";
			this.clmDistance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.clmDistance.Width = 54;
			// 
			// clmDirection
			// 
			this.clmDirection.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmDirection.HeaderText = "方位";
			this.clmDirection.Name = "clmDirection";
			this.clmDirection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.clmDirection.Width = 54;
			// 
			// clmMemo1
			// 
			this.clmMemo1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmMemo1.HeaderText = "メモ１";
			this.clmMemo1.MaxInputLength = 20;
			this.clmMemo1.Name = "clmMemo1";
			this.clmMemo1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clmMemo1.Width = 55;
			// 
			// clmMemo2
			// 
			this.clmMemo2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmMemo2.HeaderText = "メモ２";
			this.clmMemo2.MaxInputLength = 20;
			this.clmMemo2.Name = "clmMemo2";
			this.clmMemo2.Width = 55;
			// 
			// clmTel
			// 
			this.clmTel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmTel.HeaderText = "TEL";
			this.clmTel.MaxInputLength = 13;
			this.clmTel.Name = "clmTel";
			this.clmTel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clmTel.Width = 50;
			// 
			// clmAddress
			// 
			this.clmAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmAddress.HeaderText = "場所";
			this.clmAddress.MaxInputLength = 32;
			this.clmAddress.Name = "clmAddress";
			this.clmAddress.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clmAddress.Width = 54;
			// 
			// clmCreateDate
			// 
			this.clmCreateDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmCreateDate.HeaderText = "登録日時";
			this.clmCreateDate.MaxInputLength = 20;
			this.clmCreateDate.Name = "clmCreateDate";
			this.clmCreateDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clmCreateDate.Width = 78;
			// 
			// clmLongitude
			// 
			this.clmLongitude.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmLongitude.HeaderText = "経度（東経）";
			this.clmLongitude.MaxInputLength = 9;
			this.clmLongitude.Name = "clmLongitude";
			this.clmLongitude.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clmLongitude.Width = 90;
			// 
			// clmLatitude
			// 
			this.clmLatitude.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmLatitude.HeaderText = "緯度（北緯）";
			this.clmLatitude.MaxInputLength = 9;
			this.clmLatitude.Name = "clmLatitude";
			this.clmLatitude.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clmLatitude.Width = 90;
			// 
			// statusStrip2
			// 
			this.statusStrip2.Dock = System.Windows.Forms.DockStyle.Top;
			this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel2,
				this.toolStripStatusLabel_PMFPath,
				this.toolStripStatusLabelPMF_UPD});
			this.statusStrip2.Location = new System.Drawing.Point(0, 0);
			this.statusStrip2.Name = "statusStrip2";
			this.statusStrip2.Size = new System.Drawing.Size(619, 22);
			this.statusStrip2.SizingGrip = false;
			this.statusStrip2.TabIndex = 1;
			this.statusStrip2.Text = "statusStrip2";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(218, 17);
			this.toolStripStatusLabel2.Text = "Panasonic Strada Point PMF file ：";
			// 
			// toolStripStatusLabel_PMFPath
			// 
			this.toolStripStatusLabel_PMFPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel_PMFPath.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripStatusLabel_PMFPath.Name = "toolStripStatusLabel_PMFPath";
			this.toolStripStatusLabel_PMFPath.Size = new System.Drawing.Size(37, 17);
			this.toolStripStatusLabel_PMFPath.Text = "none";
			// 
			// toolStripStatusLabelPMF_UPD
			// 
			this.toolStripStatusLabelPMF_UPD.BackColor = System.Drawing.Color.Red;
			this.toolStripStatusLabelPMF_UPD.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabelPMF_UPD.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripStatusLabelPMF_UPD.Name = "toolStripStatusLabelPMF_UPD";
			this.toolStripStatusLabelPMF_UPD.Size = new System.Drawing.Size(4, 17);
			// 
			// 編集EToolStripMenuItem
			// 
			this.編集EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.選択されたKMLをPMFに移行CToolStripMenuItem,
				this.表示順でPMFの登録日時を作成ToolStripMenuItem,
				this.toolStripSeparator3,
				this.googleEarth起動EToolStripMenuItem});
			this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
			this.編集EToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.編集EToolStripMenuItem.Text = "編集(&E)";
			// 
			// 選択されたKMLをPMFに移行CToolStripMenuItem
			// 
			this.選択されたKMLをPMFに移行CToolStripMenuItem.Name = "選択されたKMLをPMFに移行CToolStripMenuItem";
			this.選択されたKMLをPMFに移行CToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.選択されたKMLをPMFに移行CToolStripMenuItem.Text = "選択されたKMLをPMFに移行(&C)";
			this.選択されたKMLをPMFに移行CToolStripMenuItem.Click += new System.EventHandler(this.選択されたKMLをPMFに移行CToolStripMenuItem_Click);
			// 
			// 表示順でPMFの登録日時を作成ToolStripMenuItem
			// 
			this.表示順でPMFの登録日時を作成ToolStripMenuItem.Name = "表示順でPMFの登録日時を作成ToolStripMenuItem";
			this.表示順でPMFの登録日時を作成ToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.表示順でPMFの登録日時を作成ToolStripMenuItem.Text = "PMFの登録日時を表示順に編集(&M)";
			this.表示順でPMFの登録日時を作成ToolStripMenuItem.Click += new System.EventHandler(this.PMFの登録日時を作成ToolStripMenuItem_Click);
			// 
			// googleEarth起動EToolStripMenuItem
			// 
			this.googleEarth起動EToolStripMenuItem.Name = "googleEarth起動EToolStripMenuItem";
			this.googleEarth起動EToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.googleEarth起動EToolStripMenuItem.Text = "Google Earth 起動(&E)";
			this.googleEarth起動EToolStripMenuItem.Click += new System.EventHandler(this.googleEarth起動EToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(243, 6);
			// 
			// toolStripStatusLabel_Info
			// 
			this.toolStripStatusLabel_Info.Name = "toolStripStatusLabel_Info";
			this.toolStripStatusLabel_Info.Size = new System.Drawing.Size(0, 17);
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(619, 436);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "KML2PMF";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form_DragEnter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.statusStrip3.ResumeLayout(false);
			this.statusStrip3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPMF)).EndInit();
			this.statusStrip2.ResumeLayout(false);
			this.statusStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//-------------- iniファイルにてに移動/リサイズ ------------------
			IniFile			oDb = new IniFile("./KML2PMF.ini");
			// Saved geometry is applied only after the close handler has once written set=1.
			// int.Parse throws on any non-numeric px, py, sx, sy or split value, which aborts the
			// form's construction.
			if( oDb.ReadString("WindowInfo", "set") == "1" )
			{
				this.Bounds = new Rectangle(int.Parse(oDb.ReadString("WindowInfo", "px")),
											int.Parse(oDb.ReadString("WindowInfo", "py")),
											int.Parse(oDb.ReadString("WindowInfo", "sx")),
											int.Parse(oDb.ReadString("WindowInfo", "sy"))
											);

				// Set after Bounds, so the distance is checked against the container's restored
				// size rather than the designer size.
				splitContainer1.SplitterDistance = int.Parse(oDb.ReadString("WindowInfo", "split"));
			}

			//------------- ユーザ設定初期化 ------------------
			Gv_iniClmMark();
			// These calls, with Gv_iniClmMark before them, bind each combo column to its
			// code/label table before any row is added, so cell values such as 31 or FFFF display
			// as their labels.
			Gv_iniClmSound();
			Gv_iniClmDistance();
			Gv_iniClmDirection();

			//-------------- メンバ変数初期化 ------------------
			dataGridViewPMF.Rows.Clear();

			pmfUpd = false;						// PMF画面更新が無い
			// Paints the path labels and update marker from their starting state of none and
			// false.
			pmfCondtionCheck();

			// Initial hint shown in the bottom status strip; most handlers blank it on entry and
			// set their own result text.
			toolStripStatusLabel_Info.Text = "KML/PMFファイルをドラッグ＆ドロップして下さい。";
		}


		// ===== MainFormの終了前 =====
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// 更新したままか判定
			if( pmfUpd )
			{
				// Closing with unsaved grid edits needs OK. Any other answer cancels the close and
				// also skips saving the window geometry.
				if( MessageBox.Show(this, "展開中のPMFは更新されています。\n変更を破棄しますか？", "KML2PMF", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK )
				{
					e.Cancel = true;
					return;
				}
			}

			// ---------------- 自ウィンドウの設定情報をiniファイルに保存する --------------------
			IniFile			oDb = new IniFile("./KML2PMF.ini");
			// 最小化中は元の位置/サイズを保存する
			Rectangle		oBounds = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds : this.Bounds;

			// set=1 is the marker the constructor tests before parsing the other WindowInfo keys.
			oDb.WriteValue("WindowInfo", 	"set", "1");
			oDb.WriteValue("WindowInfo", 	"px", oBounds.X.ToString());
			oDb.WriteValue("WindowInfo", 	"py", oBounds.Y.ToString());
			oDb.WriteValue("WindowInfo", 	"sx", oBounds.Width.ToString());
			oDb.WriteValue("WindowInfo", 	"sy", oBounds.Height.ToString());
			oDb.WriteValue("WindowInfo", 	"split", this.splitContainer1.SplitterDistance.ToString());
		}


		// KMLを開く
		private void 開くOToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripStatusLabel_Info.Text = "";

			// 更新したままか判定
			bool			bPmfUpd = pmfUpd;
			// The flag was copied to bPmfUpd because opening a KML does not touch the grid. After
			// confirmation it is cleared only for the dialog and is restored below unless a PMF
			// was actually chosen.
			if( pmfUpd )
			{
				if( MessageBox.Show(this, "展開中のPMFは更新されています。\n変更を破棄しますか？", "KML2PMF", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK )
				{
					return;
				}

				// Clearing it here keeps fileOpen from asking the same question a second time when
				// a .pmf is picked.
				pmfUpd = false;
			}

			OpenFileDialog		oDia = new OpenFileDialog();


			oDia.FileName = "";
			oDia.InitialDirectory = "";
			oDia.Filter = "Google Earth KMLファイル (*.kml)|*.kml|Panasonic strada登録ポイントファイル (*.pmf)|*.pmf|KML/PMFファイル (*.kml/*.pmf)|*.kml;*.pmf|すべてのファイル (*.*)|*.*";
			// Index 3 selects the combined *.kml;*.pmf entry as the default filter.
			oDia.FilterIndex = 3;

			oDia.Title = "ファイルを選択";
			oDia.RestoreDirectory = true;

			oDia.CheckFileExists = true;
			oDia.CheckPathExists = true;

			if( oDia.ShowDialog() == DialogResult.OK )
			{
				// fileOpen decides by extension. Its false result, for other file types or a
				// declined prompt, is not used here.
				fileOpen( oDia.FileName );
			}

			// PMFを開かなかった時は、PMFの更新状態を戻す
			if( System.IO.Path.GetExtension(oDia.FileName).ToUpper() != ".PMF" )
			{
				// On cancel FileName stays empty, GetExtension returns an empty string and this
				// branch also runs, so the earlier state returns. Example: grid edited, user
				// confirms discard, then opens a .kml; pmfUpd goes false and then back to true
				// here.
				pmfUpd = bPmfUpd;
				pmfCondtionCheck();
			}
		}


		// PMFを新規作成
		private void 新規作成NToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripStatusLabel_Info.Text = "";

			// 更新したままか判定
			if( pmfUpd )
			{
				if( MessageBox.Show(this, "展開中のPMFは更新されています。\n変更を破棄しますか？", "KML2PMF", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK )
				{
					return;
				}

				pmfUpd = false;
			}

			// Clearing the rows and the path starts an untitled PMF. pmfUpd is set false after the
			// clear, so any flag raised by the RowsRemoved handler during the clear does not
			// survive.
			dataGridViewPMF.Rows.Clear();
			pmfFilePath = "";
			toolStripStatusLabel_PMFPath.Text = "none";

			pmfUpd = false;						// PMF画面更新が無い
			pmfCondtionCheck();
		}


		// PMFを名前を付けて保存
		private void pFMを名前を付けて保存AToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripStatusLabel_Info.Text = "";

			// データグリッドビュー（PMF）のデータ取得
			ArrayList	oPmfList = pmfJobGrid();
			// An empty list means either nothing to save or that pmfJobGrid already showed a
			// validation message. In both cases the handler ends here without a dialog.
			if( oPmfList.Count == 0 )
			{
				return;
			}

			//-------------- ファイル名取得 ---------------
			if( !pmfSaveDia() )
			{
				return;
			}

			// ファイル保存する
			PmfConverter			oPmf = new PmfConverter();
			// pmfSaveDia has already stored the chosen path in pmfFilePath, and that is the path
			// WritePmf receives.
			oPmf.WritePmf(pmfFilePath, oPmfList);

			toolStripStatusLabel_PMFPath.Text = System.IO.Path.GetFileName(pmfFilePath);

			pmfUpd = false;						// PMF画面更新が無い
			pmfCondtionCheck();

			toolStripStatusLabel_Info.Text = "PMFを保存しました。";
		}


		// PMFを上書保存
		private void pFMを保存SToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripStatusLabel_Info.Text = "";

			// データグリッドビュー（PMF）のデータ取得
			ArrayList	oPmfList = pmfJobGrid();
			if( oPmfList.Count == 0 )
			{
				return;
			}

			//-------------- ファイル名取得 ---------------
			if( pmfFilePath == "" )
			{
				// Only an untitled PMF, from startup or the new command, needs the dialog; a
				// loaded or saved file is written over without asking.
				if( !pmfSaveDia() )
				{
					return;
				}
			}

			// ファイル保存する
			PmfConverter			oPmf = new PmfConverter();
			oPmf.WritePmf(pmfFilePath, oPmfList);

			toolStripStatusLabel_PMFPath.Text = System.IO.Path.GetFileName(pmfFilePath);

			pmfUpd = false;						// PMF画面更新が無い
			pmfCondtionCheck();

			toolStripStatusLabel_Info.Text = "PMFを保存しました。";
		}


		// アプリケーションを終了
		private void 終了XToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		// バージョン表示
		private void バージョン情報AToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutBox		oAbout = new AboutBox();
			oAbout.ShowDialog();
			// ShowDialog does not dispose the form when it closes, so the modal about box is
			// released explicitly.
			oAbout.Dispose();
		}


		// 選択されたKMLをPMFに移行
		private void 選択されたKMLをPMFに移行CToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			KmlItemToPmf();
		}


		// PMFの登録日時を表示順に編集
		private void PMFの登録日時を作成ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripStatusLabel_Info.Text = "";

			// 確認メッセージ
			if( MessageBox.Show(this, "PMFの登録日時を、表示順に合わせて自動編集します。\nよろしいですか？", "KML2PMF", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK )
			{
				return;
			}


			// Stamps run backwards from the present. With Rows.Count 3 at 12:00:10 the start is
			// 12:00:06 and the rows get times 120006, 120007 and 120008, so display order equals
			// time order and the last stamp stays before now. Rows.Count includes the grid's
			// new-row line, because row adding is left enabled.
			DateTime	oSDt = DateTime.Now.AddSeconds(-(dataGridViewPMF.Rows.Count+1));
			for(int i = 0; i<dataGridViewPMF.Rows.Count; i++)
			{
				System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
				System.Text.StringBuilder sb2 = new System.Text.StringBuilder();

				// Each value is the 14-digit yyyyMMddHHmmss form built from the zero-padded
				// patterns, the same format KmlItemToPmf and dataGridViewPMF_RowsAdded produce.
				NativeFormat.swprintf(sb1, "%04d%02d%02d", oSDt.Year, oSDt.Month, oSDt.Day);
				NativeFormat.swprintf(sb2, "%02d%02d%02d", oSDt.Hour, oSDt.Minute, oSDt.Second);

				// Writing the cell raises CellValueChanged, which marks the PMF as updated.
				dataGridViewPMF.Rows[i].Cells["clmCreateDate"].Value = sb1.ToString() + sb2.ToString();

				oSDt = oSDt.AddSeconds(1);
			}

			toolStripStatusLabel_Info.Text = "PMFの登録日時を、表示順に合わせて自動編集しました。";
		}


		// GoogleEarthを開く
		private void googleEarth起動EToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Creating the COM application object is the whole action; the reference is not kept
			// afterwards.
			ApplicationGEClass	oAppGE = new ApplicationGEClass();
		}

		//////////////////////
		//////////////////////

		// kmlファイル一覧 ---> ダブルクリック
		private void listViewKML_DoubleClick(object sender, System.EventArgs e)
		{
			ListView		lsvObj = (ListView)sender;

			// FocusedItem is the row last focused. SubItems 1 and 2 hold the decimal longitude and
			// latitude text that fileOpen copied from each KML entry, parsed back here with
			// double.Parse.
			String			strLongitude = lsvObj.FocusedItem.SubItems[1].Text;
			String			strLatitude = lsvObj.FocusedItem.SubItems[2].Text;

			IApplicationGE	oGE = new ApplicationGEClass();
			CameraInfoGE	oCameraInfoGE = new CameraInfoGEClass();

			oCameraInfoGE.FocusPointLatitude	= double.Parse(strLatitude);
			oCameraInfoGE.FocusPointLongitude	= double.Parse(strLongitude);
			// The camera looks straight down (tilt and azimuth 0) from range 800 and is moved with
			// the SetCamera speed argument 0.4.
			oCameraInfoGE.Range					= 800;
			oCameraInfoGE.Tilt					= 0;
			oCameraInfoGE.Azimuth				= 0;

			oGE.SetCamera(oCameraInfoGE, 0.4);
		}

		//////////////////////
		//////////////////////

		// PMF一覧 ---> RowHeader ダブルクリック
		private void dataGridViewPMF_RowHeaderMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			// Grid coordinates have the form that KmlItemToPmf writes after ConvertWgs84ToTokyo.
			// This path therefore runs the reverse: an "E<lon> N<lat>" text goes through
			// ConvertTokyoToWgs84 and then ConvertDmsToDecimal before the camera moves.
			String			strLongitude = gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmLongitude);
			String			strLatitude = gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmLatitude);

			try
			{
				CoordinateConverter	oMap = new CoordinateConverter();
				Hashtable	oReHash = oMap.ConvertTokyoToWgs84("E" + strLongitude + " N" + strLatitude);

				// Each conversion returns a Hashtable. PosText carries the text for the next step,
				// and E and N carry the final longitude and latitude.
				oReHash = oMap.ConvertDmsToDecimal(oReHash["PosText"].ToString());

				IApplicationGE	oGE = new ApplicationGEClass();
				CameraInfoGE	oCameraInfoGE = new CameraInfoGEClass();

				oCameraInfoGE.FocusPointLatitude	= double.Parse(oReHash["N"].ToString());
				oCameraInfoGE.FocusPointLongitude	= double.Parse(oReHash["E"].ToString());
				oCameraInfoGE.Range					= 800;
				oCameraInfoGE.Tilt					= 0;
				oCameraInfoGE.Azimuth				= 0;

				oGE.SetCamera(oCameraInfoGE, 0.4);
			} 
			catch (System.Exception ex) 
			{
				// Any parse or conversion failure, for example a non-numeric coordinate cell, is
				// reported in a message box and the camera is not moved.
				MessageBox.Show(ex.Message);
			}
		}

		//////////////////////
		//////////////////////

		//------ Form ---> DragEnter
		private void Form_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only file drops are considered. A single path that is not an existing file, such as
			// a folder, returns before Effect is set, so the whole drop is refused.
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) == true )
			{
				// D&Dしているもの配列で取得
				string[] filepath = (string[])e.Data.GetData( DataFormats.FileDrop );

				// 配列分だけ繰り返す
				foreach( string filename in filepath )
				{
					if( !System.IO.File.Exists( filename ) )
					{
						return;
					}
				}

				// カーソル状態を、Noにー＞Yesにする
				e.Effect = DragDropEffects.Copy;
			}
		}

		//------ Form ---> DragDrop
		private void Form_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Files are opened in turn, so when several of the same kind are dropped the later one
			// replaces the earlier one in its view.
			string[] filepath = (string[])e.Data.GetData( DataFormats.FileDrop );

			foreach( string filename in filepath )
			{
				fileOpen(filename);
			}
		}

		//------ ドラッグ開始 ---> ItemDrag
		private void listViewKML_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// The dragged ListViewItem is the payload. The grid's DragEnter and DragDrop handlers
			// recognise it by its type.
			listViewKML.DoDragDrop(
				(System.Windows.Forms.ListViewItem)e.Item,
				DragDropEffects.Copy);
		}

		//------ listViewKMLにドラッグカーソルが入った時 ---> DragEnter
		private void listViewKML_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Item drags started in this list carry no FileDrop data, so they get no drop effect
			// here and cannot be dropped back onto the list.
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) == true )
			{
				Form_DragEnter(sender, e);
			}
		}

		//------ listViewKMLにドロップされた時 ---> DragDrop
		private void listViewKML_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) == true )
			{
				Form_DragDrop(sender, e);
			}
		}

		//////////////////////

		//----- dataGridViewPMFにドラッグカーソルが入った時 ---> DragEnter
		private void dataGridViewPMF_DragEnter(object sender, DragEventArgs e)
		{
			// File drops reuse the form's existence check. A ListViewItem dragged from the KML
			// list is accepted as a copy.
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) == true )
			{
				// KML/PMFファイル
				Form_DragEnter(sender, e);
			}
			else if( e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)) )
			{
				// KML→PMF
				e.Effect = DragDropEffects.Copy;
			}
		}

		//----- dataGridViewPMFにドロップされた時 ---> DragDrop
		private void dataGridViewPMF_DragDrop(object sender, DragEventArgs e)
		{
			// An item drop converts every selected KML item, not only the dragged one, because
			// KmlItemToPmf reads the Selected flags.
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) == true )
			{
				// KML/PMFファイル
				Form_DragDrop(sender, e);
			}
			else if( e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)) )
			{
				// KML→PMF
				KmlItemToPmf();
			}
		}

		// 選択されたKMLをPMFに移行
		private void KmlItemToPmf()
		{
			toolStripStatusLabel_Info.Text = "";

			System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
			System.Text.StringBuilder sb2 = new System.Text.StringBuilder();

			NativeFormat.swprintf(sb1, "%04d%02d%02d", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			NativeFormat.swprintf(sb2, "%02d%02d%02d", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

			// One timestamp is shared by every row added in this call.
			String		strCreateDate = sb1.ToString() + sb2.ToString(); 
			String		strErrMsg = "";

			CoordinateConverter	oMap = new CoordinateConverter();
			int			i;
			// Items are visited in list order and only Selected ones are converted, so the grid
			// gains rows in that order.
			for(i=0; i<listViewKML.Items.Count; i++)
			{
				if( listViewKML.Items[i].Selected )
				{
					String		strName	= listViewKML.Items[i].SubItems[0].Text;
					String		strLon	= listViewKML.Items[i].SubItems[1].Text;
					String		strlat	= listViewKML.Items[i].SubItems[2].Text;

					try
					{
						// The list holds decimal text. It is joined into an "E<lon> N<lat>" string
						// and converted to DMS, then its PosText goes to ConvertWgs84ToTokyo,
						// whose E and N values become the stored coordinates.
						Hashtable	oReHash = oMap.ConvertDecimalToDms("E" + strLon + " N" + strlat);

						oReHash = oMap.ConvertWgs84ToTokyo(oReHash["PosText"].ToString());

						// The defaults are codes from the combo tables: 31 is 青いピン, FFFF is 設定なし,
						// 0000 is 0m and FF is 全方位. The array order must match pmfClmInf.
						String	[]strWork = {
											strName,					// 名称
											"",							// ボイスワード
											"31",						// マーク
											"FFFF",						// 音声
											"0000",						// 距離
											"FF",						// 方位
											"",							// メモ１
											"",							// メモ２
											"",							// TEL
											"",							// 場所
											strCreateDate,				// 登録日時
											double.Parse(oReHash["E"].ToString()).ToString(),		// 経度
											double.Parse(oReHash["N"].ToString()).ToString()		// 緯度
										   };

						dataGridViewPMF.Rows.Add(strWork);

						// The flag is raised only when a row was actually added, so a run in which
						// every item fails leaves it as it was.
						pmfUpd = true;			// PMF画面更新有り
					} 
					catch (System.Exception ex) 
					{
						// A failing item is listed by name with its exception text, and the loop
						// goes on with the next item.
						strErrMsg = strErrMsg + "　－ " + strName + "　（" + ex.Message + "）\n";
					}
				}
			}

			pmfCondtionCheck();

			dataGridViewPMF.AutoResizeColumns();

			if( strErrMsg != "" )
			{
				MessageBox.Show("以下のポイントはデータ移行できませんでした。\n\n" + strErrMsg, "ERROR");
			}

			// This completion text is shown even when nothing was selected or some items failed.
			toolStripStatusLabel_Info.Text = "KML→PMFの座標データ移行処理が完了しました。";
		}

		// セルクリック
		private void dataGridViewPMF_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
		}

		//////////////////////////////////////////////////////////////////////
		/////
		//////////////////////////////////////////////////////////////////////

		// KML/PMFファイルを開く
		private bool fileOpen(String strFile)
		{
			toolStripStatusLabel_Info.Text = "";

			// The extension check ignores case through ToUpper. Anything other than .KML or .PMF
			// falls to the error branch and returns false.
			String		strFileExt = System.IO.Path.GetExtension(strFile);

			if( strFileExt.ToUpper() == ".KML" )
			{
				//---------- KML形式
				KmlReader	oKml = new KmlReader();
				ArrayList	oKmlList = oKml.LoadPlacemarks(strFile);

				kmlFilePath = strFile;
				toolStripStatusLabel_KMLPath.Text = System.IO.Path.GetFileName(strFile);

				// Repaints the KML path label now that its text is no longer none.
				pmfCondtionCheck();

				//----------- listViewKMLに展開
				listViewKML.Items.Clear();

				for(int i=0; i<oKmlList.Count; i++)
				{
					String		strBuf = oKmlList[i].ToString();
					// Each entry from LoadPlacemarks is split on tabs and read as name, longitude,
					// latitude. An entry with fewer than three fields makes the index access
					// throw.
					String		[]oBufAry = strBuf.Split('\t');

					// Image index 0 is the PIN.BMP entry of imageListKML.
					ListViewItem oObj = listViewKML.Items.Add(oBufAry[0], 0);

					oObj.SubItems.Add(oBufAry[1]);
					oObj.SubItems.Add(oBufAry[2]);
				}

				listViewKML.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

				toolStripStatusLabel_Info.Text = "KMLファイルを開きました。";
			}
			else if( strFileExt.ToUpper() == ".PMF" )
			{
				//----------- PMF形式

				// 更新したままか判定
				if( pmfUpd )
				{
					// Declining keeps the current grid and returns false. On OK the flag is
					// dropped before the file's rows replace the grid.
					if( MessageBox.Show(this, "展開中のPMFは更新されています。\n開きますか？", "KML2PMF", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK )
					{
						return false;
					}

					pmfUpd = false;
				}

				PmfConverter		oPmf = new PmfConverter();
				ArrayList	oPmfList = oPmf.ReadPmf(strFile);

				pmfFilePath = strFile;
				toolStripStatusLabel_PMFPath.Text = System.IO.Path.GetFileName(strFile);

				pmfCondtionCheck();

				//----------- dataGridViewPMFに展開
				dataGridViewPMF.Rows.Clear();

				// Records are added last to first, so the file's final record becomes the top row.
				// pmfJobGrid reads bottom to top, which restores file order on save. Example:
				// records A, B, C show as C, B, A.
				for(int i=oPmfList.Count-1; i>=0; i--)
				{
					PmfRecord	oPmfRec = (PmfRecord)oPmfList[i];

					String	[]strWork = {
											oPmfRec.Name,			// 名称
											oPmfRec.VoiceWord,	// ボイスワード
											oPmfRec.Mark,			// マーク
											oPmfRec.Sound,		// 音声
											oPmfRec.Distance,		// 距離
											oPmfRec.Direction,	// 方位
											oPmfRec.Memo1,		// メモ１
											oPmfRec.Memo2,		// メモ２
											oPmfRec.Tel,			// TEL
											oPmfRec.Address,		// 場所
											oPmfRec.CreateDate,	// 登録日時
											oPmfRec.Longitude.ToString(),	// 経度
											oPmfRec.Latitude.ToString()		// 緯度
										   };

					dataGridViewPMF.Rows.Add(strWork);
				}

				dataGridViewPMF.AutoResizeColumns();

				// Reset after the fill, so flags raised while clearing or filling do not mark a
				// freshly loaded file as changed.
				pmfUpd = false;						// PMF画面更新が無い
				pmfCondtionCheck();

				toolStripStatusLabel_Info.Text = "PMFファイルを開きました。";
			}
			else
			{
				MessageBox.Show(strFile + " は\nGoogleEarth(KML)でも、PanasonicStradaPoint(PFM)でもありません。");
				return false;
			}

			return true;
		}


		// 保存ダイアログ表示
		private bool pmfSaveDia()
		{
			//-------------- ファイル名取得 ---------------
			SaveFileDialog		oDia = new SaveFileDialog();

			// 前回のを引き継ぐ
			if( pmfFilePath != "" )
			{
				// A previous path seeds the dialog's file name and folder.
				oDia.FileName = System.IO.Path.GetFileName(pmfFilePath);
				oDia.InitialDirectory = System.IO.Path.GetDirectoryName(pmfFilePath);
			}

			oDia.Filter = "Panasonic strada登録ポイントファイル (*.pmf)|*.pmf";
			oDia.FilterIndex = 1;

			oDia.Title = "保存するPMFファイルを選択してください";
			oDia.RestoreDirectory = true;

			//既存ファイルが指定された場合は上書きを確認する
			oDia.OverwritePrompt = true;
			//存在しないパスが指定された場合は警告する
			oDia.CheckPathExists = true;

			if( oDia.ShowDialog() == DialogResult.OK )
			{
				// pmfFilePath changes only on OK. Cancelling leaves the earlier target in place
				// and returns false.
				pmfFilePath = oDia.FileName;
				return true;
			}

			return false;
		}

		// データグリッドビュー（PMF）のデータ取得
		private ArrayList pmfJobGrid()
		{
			// This converter instance is used only for GetSjisByteCount during validation and
			// writes nothing.
			PmfConverter		oPmf		= new PmfConverter();
			ArrayList	oPmfList	= new ArrayList();
			int			i;

			// 下から1行目 -> 最終行までにゴミのいで、マイナス2を起点にします
            for(i=dataGridViewPMF.Rows.Count-2; i>=0; i--)
			{
				// Starting at Rows.Count-2 skips the trailing new-row line. With 3 data rows Count
				// is 4 and i runs 2, 1, 0, so the list comes out bottom row first, undoing the
				// reversal fileOpen applied.
				PmfRecord	oPmfRec = new PmfRecord();

				oPmfRec.Name			= gdGetString(i, (int)pmfClmInf.PF_clmName);
				oPmfRec.VoiceWord		= gdGetString(i, (int)pmfClmInf.PF_clmVoiceWord);
				oPmfRec.Mark			= gdGetString(i, (int)pmfClmInf.PF_clmMark);
				oPmfRec.Sound			= gdGetString(i, (int)pmfClmInf.PF_clmSound);
				oPmfRec.Distance		= gdGetString(i, (int)pmfClmInf.PF_clmDistance);
				oPmfRec.Direction		= gdGetString(i, (int)pmfClmInf.PF_clmDirection);
				oPmfRec.Memo1			= gdGetString(i, (int)pmfClmInf.PF_clmMemo1);
				oPmfRec.Memo2			= gdGetString(i, (int)pmfClmInf.PF_clmMemo2);
				oPmfRec.Tel			= gdGetString(i, (int)pmfClmInf.PF_clmTel);
				oPmfRec.Address		= gdGetString(i, (int)pmfClmInf.PF_clmAddress);
				oPmfRec.CreateDate	= gdGetString(i, (int)pmfClmInf.PF_clmCreateDate);
				String	strLongitude	= gdGetString(i, (int)pmfClmInf.PF_clmLongitude);
				String	strLatitude		= gdGetString(i, (int)pmfClmInf.PF_clmLatitude);

				// Blank coordinates become 0 here but are rejected by the checks below.
				// Non-numeric text makes double.Parse throw out of this method.
				oPmfRec.Longitude		= ((strLongitude == "") ? 0 : double.Parse(strLongitude));
				oPmfRec.Latitude		= ((strLatitude  == "") ? 0 : double.Parse(strLatitude));

				if( oPmfRec.Sound != "" )
				{
					// FormattedValue is the Display label from the sound table. It is kept in
					// SoundText next to the code held in Sound.
					oPmfRec.SoundText = dataGridViewPMF.Rows[i].Cells[(int)pmfClmInf.PF_clmSound].FormattedValue.ToString();
				}

				//---------------------------- チェック
				System.Text.RegularExpressions.Regex カタカナ完全一致
					= new System.Text.RegularExpressions.Regex(@"^[ｦ-ﾟ]+$");

				// The checks run in this order. The first failure shows one message, empties the
				// list and stops, so the save is dropped for all rows, not only the bad one. The
				// pattern accepts only one or more characters from the half-width katakana block.
				if( oPmfRec.VoiceWord != "" && !カタカナ完全一致.IsMatch(oPmfRec.VoiceWord) )
				{
					MessageBox.Show("「" + oPmfRec.Name + "」のボイスワード\n\n" + oPmfRec.VoiceWord + "\n\n半角カナのみ入力可能です。");
					oPmfList.Clear();
					break;
				}
				else if( oPmfRec.Name == "" )
				{
					MessageBox.Show("名称は必須です。");
					oPmfList.Clear();
					break;
				}
				else if( strLongitude == "" )
				{
					MessageBox.Show("経度は必須です。");
					oPmfList.Clear();
					break;
				}
				else if( strLatitude == "" )
				{
					MessageBox.Show("緯度は必須です。");
					oPmfList.Clear();
					break;
				}
				else if( oPmf.GetSjisByteCount(oPmfRec.Name) > 20 )
				{
					// Length limits use the byte count from GetSjisByteCount rather than the
					// character count. A text within the grid's 20-character MaxInputLength can
					// therefore still exceed the 20-byte limit here.
					MessageBox.Show(oPmfRec.Name+"\n\n名称は、全角/半角含めて20Bytesまでです。");
					oPmfList.Clear();
					break;
				}
				else if( oPmf.GetSjisByteCount(oPmfRec.VoiceWord) > 20 )
				{
					MessageBox.Show("「" + oPmfRec.Name + "」のボイスワード\n\n" + oPmfRec.VoiceWord + "\n\n半角カナ20Bytesまでです。");
					oPmfList.Clear();
					break;
				}
				else if( oPmf.GetSjisByteCount(oPmfRec.Memo1) > 20 )
				{
					MessageBox.Show("「" + oPmfRec.Name + "」のメモ１\n\n" + oPmfRec.Memo1 + "\n\n全角/半角含めて20Bytesまでです。");
					oPmfList.Clear();
					break;
				}
				else if( oPmf.GetSjisByteCount(oPmfRec.Memo2) > 20 )
				{
					MessageBox.Show("「" + oPmfRec.Name + "」のメモ２\n\n" + oPmfRec.Memo2 + "\n\n全角/半角含めて20Bytesまでです。");
					oPmfList.Clear();
					break;
				}
				else if( oPmf.GetSjisByteCount(oPmfRec.Tel) > 13 )
				{
					MessageBox.Show("「" + oPmfRec.Name + "」のTEL\n\n" + oPmfRec.Tel + "\n\n半角13Bytesまでです。");
					oPmfList.Clear();
					break;
				}
				else if( oPmf.GetSjisByteCount(oPmfRec.Address) > 32 )
				{
					MessageBox.Show("「" + oPmfRec.Name + "」の場所\n\n" + oPmfRec.Address + "\n\n全角/半角含めて32Bytesまでです。");
					oPmfList.Clear();
					break;
				}

				//----------------- 項目抽出
				oPmfList.Add(oPmfRec);
			}

			// ArrayListで返却する
			return oPmfList;
		}

		//////////////////////////////////////////////////////////////////////
		/////
		//////////////////////////////////////////////////////////////////////

		// 行追加時、ブランクの項目に初期値を設定する
		private void dataGridViewPMF_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
			System.Text.StringBuilder sb2 = new System.Text.StringBuilder();

			// Same 14-digit timestamp format as KmlItemToPmf.
			NativeFormat.swprintf(sb1, "%04d%02d%02d", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			NativeFormat.swprintf(sb2, "%02d%02d%02d", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

			// コンボの初期値がブランクならば、規定値を初期値にする
			if( gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmMark) == "" )
			{
				// Only blank cells get defaults, using the same codes KmlItemToPmf writes, so
				// cells that already hold values keep them.
				dataGridViewPMF.Rows[e.RowIndex].Cells[(int)pmfClmInf.PF_clmMark].Value = "31";
			}
			if( gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmSound) == "" )
			{
				dataGridViewPMF.Rows[e.RowIndex].Cells[(int)pmfClmInf.PF_clmSound].Value = "FFFF";
			}
			if( gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmDistance) == "" )
			{
				dataGridViewPMF.Rows[e.RowIndex].Cells[(int)pmfClmInf.PF_clmDistance].Value = "0000";
			}
			if( gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmDirection) == "" )
			{
				dataGridViewPMF.Rows[e.RowIndex].Cells[(int)pmfClmInf.PF_clmDirection].Value = "FF";
			}
			if( gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmCreateDate) == "" )
			{
				dataGridViewPMF.Rows[e.RowIndex].Cells[(int)pmfClmInf.PF_clmCreateDate].Value = (sb1.ToString() + sb2.ToString());
			}
			if( gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmLongitude) == "" )
			{
				// Blank coordinates get the text 000.00000, which pmfJobGrid parses as 0 and which
				// passes its required-value checks.
				dataGridViewPMF.Rows[e.RowIndex].Cells[(int)pmfClmInf.PF_clmLongitude].Value = "000.00000";
			}
			if( gdGetString(e.RowIndex, (int)pmfClmInf.PF_clmLatitude) == "" )
			{
				dataGridViewPMF.Rows[e.RowIndex].Cells[(int)pmfClmInf.PF_clmLatitude].Value = "000.00000";
			}
		}

		//////////////////////////////////////////////////////////////////////
		/////
		//////////////////////////////////////////////////////////////////////

		// 行削除
		private void dataGridViewPMF_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			// Any removal, including a row the user deletes, counts as an unsaved change.
			pmfUpd = true;			// PMF画面更新有り
			pmfCondtionCheck();
		}


		// セルの値が変更された時
		void dataGridViewPMF_CellValueChanged ( object sender, DataGridViewCellEventArgs e ) 
		{
			// Every cell change, whether typed or set by code such as the date stamping, marks the
			// PMF as changed.
			pmfUpd = true;			// PMF画面更新有り
			pmfCondtionCheck();
		}


		//////////////////////////////////////////////////////////////////////
		/////
		//////////////////////////////////////////////////////////////////////

		// dataGridViewPMFからのデータ取り出し
		// 値が無い場合はブランクを返却する
		private String gdGetString(int RowIdx, int ClmIdx)
		{
			String	StrRet = "";
			try
			{
				// A null cell Value makes ToString throw, and a bad row or column index throws
				// too. The empty catch turns both into an empty string, which callers treat as
				// blank.
				StrRet = dataGridViewPMF.Rows[RowIdx].Cells[ClmIdx].Value.ToString();
			}
			catch
			{
			}

			return StrRet;
		}


		// PMF更新状態表示
		private void pmfCondtionCheck()
		{
			// kmlパス表示色
			if( toolStripStatusLabel_KMLPath.Text == "none" )
			{
				// The label text none, set at design time and, for the PMF label, by the new
				// command, is the test for no file loaded. Any other text paints the label as
				// active.
				toolStripStatusLabel_KMLPath.BackColor	= System.Drawing.SystemColors.Control;
				toolStripStatusLabel_KMLPath.ForeColor	= System.Drawing.SystemColors.ControlText;
			}
			else
			{
				toolStripStatusLabel_KMLPath.BackColor	= System.Drawing.Color.Red;
				toolStripStatusLabel_KMLPath.ForeColor	= System.Drawing.Color.Black;
			}

			// PMFパス表示色
			if( toolStripStatusLabel_PMFPath.Text == "none" )
			{
				toolStripStatusLabel_PMFPath.BackColor	= System.Drawing.SystemColors.Control;
				toolStripStatusLabel_PMFPath.ForeColor	= System.Drawing.SystemColors.ControlText;
			}
			else
			{
				toolStripStatusLabel_PMFPath.BackColor	= System.Drawing.Color.Blue;
				toolStripStatusLabel_PMFPath.ForeColor	= System.Drawing.Color.White;
			}

			// PMF更新表示
			if( pmfUpd )
			{
				// The 更新 marker follows pmfUpd and is the only visible sign of unsaved edits.
				toolStripStatusLabelPMF_UPD.Text = "更新";
				toolStripStatusLabelPMF_UPD.BackColor	= System.Drawing.Color.Red;
				toolStripStatusLabelPMF_UPD.ForeColor	= System.Drawing.Color.Black;
			}
			else
			{
				toolStripStatusLabelPMF_UPD.Text = "";
				toolStripStatusLabelPMF_UPD.BackColor	= System.Drawing.SystemColors.Control;
				toolStripStatusLabelPMF_UPD.ForeColor	= System.Drawing.SystemColors.ControlText;
			}
		}



		//////////////////////////////////////////////////////////////////////
		/////		ユーザ設定初期化
		//////////////////////////////////////////////////////////////////////

		// Value/Display型：データテーブル生成
		private void Gv_iniClmMark()
        {
            // テーブル作成
            System.Data.DataTable  markTable = new System.Data.DataTable("MarkTable");
            // テーブルにフィールド追加
            markTable.Columns.Add("Value",typeof(string));
            // The combo column stores the Value string in each cell and shows the Display text.
            // The table has 32 codes, 00 to 31.
            markTable.Columns.Add("Display",typeof(string));

            markTable.Rows.Add(new object[] {"00","赤い家"});
            markTable.Rows.Add(new object[] {"01","青い家"});
            markTable.Rows.Add(new object[] {"02","パーキング"});
            markTable.Rows.Add(new object[] {"03","進入禁止"});
            markTable.Rows.Add(new object[] {"04","男性"});
            markTable.Rows.Add(new object[] {"05","女性"});
            markTable.Rows.Add(new object[] {"06","サッカーボール"});
            markTable.Rows.Add(new object[] {"07","音符"});
            markTable.Rows.Add(new object[] {"08","ビル"});
            markTable.Rows.Add(new object[] {"09","カメラ"});
            markTable.Rows.Add(new object[] {"10","GS"});
            markTable.Rows.Add(new object[] {"11","UFO"});
            markTable.Rows.Add(new object[] {"12","赤いピン"});
            markTable.Rows.Add(new object[] {"13","宿"});
            markTable.Rows.Add(new object[] {"14","温泉"});
            markTable.Rows.Add(new object[] {"15","テント"});
            markTable.Rows.Add(new object[] {"16","魚"});
            markTable.Rows.Add(new object[] {"17","コンビニ"});
            markTable.Rows.Add(new object[] {"18","映画"});
            markTable.Rows.Add(new object[] {"19","自動車"});
            markTable.Rows.Add(new object[] {"20","テニス"});
            markTable.Rows.Add(new object[] {"21","ネズミ"});
            markTable.Rows.Add(new object[] {"22","レストラン"});
            markTable.Rows.Add(new object[] {"23","コーヒー"});
            markTable.Rows.Add(new object[] {"24","洗車"});
            markTable.Rows.Add(new object[] {"25","￥マーク"});
            markTable.Rows.Add(new object[] {"26","ピアノ"});
            markTable.Rows.Add(new object[] {"27","ダンベル"});
            markTable.Rows.Add(new object[] {"28","☆１"});
            markTable.Rows.Add(new object[] {"29","☆２"});
            markTable.Rows.Add(new object[] {"30","☆３"});
            markTable.Rows.Add(new object[] {"31","青いピン"});

            //clmMark に Value/Display型にてセット
			this.clmMark.DataPropertyName = "Mark";
            // With DataSource, ValueMember and DisplayMember set, a cell holding 31 renders as
            // 青いピン.
            this.clmMark.DataSource = markTable;
            this.clmMark.ValueMember  = "Value";
            this.clmMark.DisplayMember = "Display";
        }

		// Value/Display型：データテーブル生成
		private void Gv_iniClmSound()
        {
            // テーブル作成
            System.Data.DataTable  SoundTable = new System.Data.DataTable("SoundTable");
            // テーブルにフィールド追加
            SoundTable.Columns.Add("Value",typeof(string));
            SoundTable.Columns.Add("Display",typeof(string));

            // FFFF is the no-sound entry and the default for new rows. This column's
            // FormattedValue is what pmfJobGrid copies into SoundText.
            SoundTable.Rows.Add(new object[] {"FFFF","設定なし"});
            SoundTable.Rows.Add(new object[] {"005A","ご注意ください"});
            SoundTable.Rows.Add(new object[] {"00C1","工事中"});
            SoundTable.Rows.Add(new object[] {"00DC","路面注意"});
            SoundTable.Rows.Add(new object[] {"00DD","段差あり"});
            SoundTable.Rows.Add(new object[] {"00DE","事故多し注意"});
            SoundTable.Rows.Add(new object[] {"00BF","険です"});
            SoundTable.Rows.Add(new object[] {"00DB","合流注意"});
            SoundTable.Rows.Add(new object[] {"00E6","カーブ注意"});
            SoundTable.Rows.Add(new object[] {"00C2","渋滞します"});
            SoundTable.Rows.Add(new object[] {"00E8","スピード注意"});
            SoundTable.Rows.Add(new object[] {"00E9","車線注意"});
            SoundTable.Rows.Add(new object[] {"00EA","対向車注意"});
            SoundTable.Rows.Add(new object[] {"00E4","シートベルト注意"});
            SoundTable.Rows.Add(new object[] {"00D4","トイレあり"});
            SoundTable.Rows.Add(new object[] {"00D6","駐車場あり"});
            SoundTable.Rows.Add(new object[] {"00D7","ガソリンスタンドあり"});
            SoundTable.Rows.Add(new object[] {"00D8","ラーメン屋あり"});
            SoundTable.Rows.Add(new object[] {"00D9","寿司屋あり"});
            SoundTable.Rows.Add(new object[] {"00DA","おいしい店あり"});
            SoundTable.Rows.Add(new object[] {"00D5","温泉あり"});
            SoundTable.Rows.Add(new object[] {"00DF","自宅あり"});
            SoundTable.Rows.Add(new object[] {"00E0","友達の家あり"});
            SoundTable.Rows.Add(new object[] {"00E5","夜景がきれい"});
            SoundTable.Rows.Add(new object[] {"00EC","こだよ"});
            SoundTable.Rows.Add(new object[] {"00EB","登録地点接近"});
            SoundTable.Rows.Add(new object[] {"0215","右折レーン"});
            SoundTable.Rows.Add(new object[] {"0217","左折レーン"});
            SoundTable.Rows.Add(new object[] {"021D","目印"});
            SoundTable.Rows.Add(new object[] {"0229","ガソリン補給"});
            SoundTable.Rows.Add(new object[] {"023D","業務終了"});
            SoundTable.Rows.Add(new object[] {"0004","ベル音"});
            SoundTable.Rows.Add(new object[] {"01B5","警告音１"});
            SoundTable.Rows.Add(new object[] {"01B6","警告音２"});
            SoundTable.Rows.Add(new object[] {"01B7","警告音３"});
            SoundTable.Rows.Add(new object[] {"01B9","ゾウの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01BB","ネコの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01CC","イヌの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01BD","ウシの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01BE","ウグイスの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01CD","にわとりの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01C9","ひよこの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01C1","セミの鳴き声"});
            SoundTable.Rows.Add(new object[] {"01D1","馬の走る音"});
            SoundTable.Rows.Add(new object[] {"01CE","笑い声"});
            SoundTable.Rows.Add(new object[] {"01D0","拍手喝采"});
            SoundTable.Rows.Add(new object[] {"01CF","一本締め"});
            SoundTable.Rows.Add(new object[] {"01B8","お寺の鐘"});
            SoundTable.Rows.Add(new object[] {"01D2","小川のせせらぎ"});
            SoundTable.Rows.Add(new object[] {"01BF","水に飛び込む音"});
            SoundTable.Rows.Add(new object[] {"01C0","時代劇"});
            SoundTable.Rows.Add(new object[] {"01C3","風鈴"});
            SoundTable.Rows.Add(new object[] {"01D4","お化け屋敷"});
            SoundTable.Rows.Add(new object[] {"01CA","獅子オドシ"});
            SoundTable.Rows.Add(new object[] {"01BC","くしゃみ"});
            SoundTable.Rows.Add(new object[] {"01BA","汽笛の音"});
            SoundTable.Rows.Add(new object[] {"01D5","チャイム"});
            SoundTable.Rows.Add(new object[] {"01C5","ファンファーレム１"});
            SoundTable.Rows.Add(new object[] {"01C6","ファンファーレ２"});
            SoundTable.Rows.Add(new object[] {"01C7","オルゴール１"});
            SoundTable.Rows.Add(new object[] {"01C8","オルゴール２"});
            SoundTable.Rows.Add(new object[] {"01D3","ピアノ１"});
            SoundTable.Rows.Add(new object[] {"01C2","ピアノ２"});
            SoundTable.Rows.Add(new object[] {"01CB","ピアノ３"});
            SoundTable.Rows.Add(new object[] {"00C4","マンボ"});

            //clmSound に Value/Display型にてセット
			this.clmSound.DataPropertyName = "Sound";
            this.clmSound.DataSource = SoundTable;
            this.clmSound.ValueMember  = "Value";
            this.clmSound.DisplayMember = "Display";
        }

		// Value/Display型：データテーブル生成
		private void Gv_iniClmDistance()
        {
            // テーブル作成
            System.Data.DataTable  DistanceTable = new System.Data.DataTable("DistanceTable");
            // テーブルにフィールド追加
            DistanceTable.Columns.Add("Value",typeof(string));
            DistanceTable.Columns.Add("Display",typeof(string));

            // Distance codes are four-digit strings, and 0000 is the default.
            DistanceTable.Rows.Add(new object[] {"0000","0m"});
            DistanceTable.Rows.Add(new object[] {"0050","50m"});
            DistanceTable.Rows.Add(new object[] {"0100","100m"});
            DistanceTable.Rows.Add(new object[] {"0200","200m"});
            DistanceTable.Rows.Add(new object[] {"0300","300m"});
            DistanceTable.Rows.Add(new object[] {"0400","400m"});
            DistanceTable.Rows.Add(new object[] {"0500","500m"});

            //clmDistance に Value/Display型にてセット
			this.clmDistance.DataPropertyName = "Distance";
            this.clmDistance.DataSource = DistanceTable;
            this.clmDistance.ValueMember  = "Value";
            this.clmDistance.DisplayMember = "Display";
        }

		// Value/Display型：データテーブル生成
		private void Gv_iniClmDirection()
        {
            // テーブル作成
            System.Data.DataTable  DirectionTable = new System.Data.DataTable("DirectionTable");
            // テーブルにフィールド追加
            DirectionTable.Columns.Add("Value",typeof(string));
            DirectionTable.Columns.Add("Display",typeof(string));

            // FF, listed first, is the all-directions default. Codes 00 to 07 step through the
            // eight compass points clockwise from north.
            DirectionTable.Rows.Add(new object[] {"FF","全方位"});
            DirectionTable.Rows.Add(new object[] {"00","北"});
            DirectionTable.Rows.Add(new object[] {"01","北東"});
            DirectionTable.Rows.Add(new object[] {"02","東"});
            DirectionTable.Rows.Add(new object[] {"03","南東"});
            DirectionTable.Rows.Add(new object[] {"04","南"});
            DirectionTable.Rows.Add(new object[] {"05","南西"});
            DirectionTable.Rows.Add(new object[] {"06","西"});
            DirectionTable.Rows.Add(new object[] {"07","北西"});

            //clmDirection に Value/Display型にてセット
			this.clmDirection.DataPropertyName = "Direction";
            this.clmDirection.DataSource = DirectionTable;
            this.clmDirection.ValueMember  = "Value";
            this.clmDirection.DisplayMember = "Display";
        }


		//////////////////////////////////////////////////////////////////////
		/////
		//////////////////////////////////////////////////////////////////////

		// リストビューの全選択（Ctrl+A）
		private void listViewKML_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// コントロール＋Ａ
			if( e.Control && e.KeyCode == Keys.A )
			{
				// Ctrl+A selects every placemark, so the whole KML can be copied in one
				// KmlItemToPmf run.
				foreach(ListViewItem oItem in listViewKML.Items)
				{
					oItem.Selected = true;
				}
			}
		}


		//////////////////////////////////////////////////////////////////////
		/////
		//////////////////////////////////////////////////////////////////////

		// データグリッドビュー列
		enum pmfClmInf
		{
			/// <summary>
			/// The values double as column indexes in Cells[...] and must follow the column order
			/// in InitializeComponent. Only the first member is numbered; the rest count up to 12.
			/// </summary>
			PF_clmName			= 0,						// 名称
			PF_clmVoiceWord,								// ボイスワード
			PF_clmMark,										// マーク
			PF_clmSound,									// 音声
			PF_clmDistance,									// 距離（半径）
			PF_clmDirection,								// 方位
			PF_clmMemo1,									// メモ１
			PF_clmMemo2,									// メモ２
			PF_clmTel,										// TEL
			PF_clmAddress,									// 場所
			PF_clmCreateDate,								// 登録日時
			PF_clmLongitude,								// 経度（東経）
			PF_clmLatitude									// 緯度（北緯）
		};

	}
}
