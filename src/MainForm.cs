/*
 * Adds artwork, and optionally reading (sort) tags, to podcast MP3 files. The scan button lists
 * every MP3 under the podcast folder and hands off to scan_operation. That method walks the list
 * from a resume point and stops at the first file that has no embedded picture, showing the image
 * from the picture folder whose base name matches it. Paste writes that image with ID3Tags and
 * skip passes over the file; both resume scanning after mp3File. The flags paste_enable, lost_flg,
 * end_flg, scan_enable and paste_loop coordinate these handlers, and folders, the reading table
 * and the checkbox persist through application settings.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
//
using ID3;
//
using Microsoft.VisualBasic;


#region ◎Forms - MainForm

namespace Podcast_Wrapper
{
	/// <summary>
	/// MainForm class
	/// </summary>
    public class MainForm : Form
    {
        #region Components/Variable
        //-----------------------------------------------
        // Components
        //-----------------------------------------------
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Button skip_button;
        private System.Windows.Forms.Button paste_button;
        private System.Windows.Forms.Button scan_button;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.RichTextBox titlTextBox;
        private System.Windows.Forms.RichTextBox fileTextBox;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox idTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.DataGridView dataGridView;
        //
        //-----------------------------------------------
        // Variable
        //-----------------------------------------------
        private string Title = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
        /// <summary>
        /// Every MP3 path under mp3Folder, in the order Directory.GetFiles returned them;
        /// scan_operation walks this list and uses an entry's path to know where to resume.
        /// </summary>
        private List<string> mp3Files = new List<string>();
        /// <summary>
        /// Tag object of the file scan_operation most recently read; paste_button_Click writes to
        /// it, so it must still refer to the displayed file when paste is clicked.
        /// </summary>
        private ID3Tags myTags;
        private string pctFolder;
        private string mp3Folder;
        /// <summary>
        /// Path of the episode currently on show, set when scan_operation stops or writes readings;
        /// paste and skip pass it back to scan_operation as the resume point.
        /// </summary>
        private string mp3File;
        /// <summary>
        /// Path of the image last matched by scan_operation; the paste and skip loops compare it
        /// with the path saved at their start to tell when the next episode needs a different
        /// image.
        /// </summary>
        private string pctFile;
        /// <summary>
        /// Readings computed or edited for the current file, written to AlbumSort and TitleSort
        /// either at once by scan_operation or later by paste.
        /// </summary>
        private string album_sort;
        private string title_sort;
        /// <summary>
        /// Set by a Shift-held start to force the folder dialogs even when the saved folders exist.
        /// </summary>
        private bool rst_mp3Folder;
        private bool rst_pctFolder;
        /// <summary>
        /// Guards scan_button_Click against running again while a scan is already in progress.
        /// </summary>
        private bool scan_enable = true;
        /// <summary>
        /// True only while an image is on show and waiting to be pasted; paste and skip clear it
        /// first so repeated clicks do nothing until the next match.
        /// </summary>
        private bool paste_enable;
        /// <summary>
        /// True during a paste run so scan_operation waits half a second at each new match instead
        /// of playing a sound.
        /// </summary>
        private bool paste_loop;
        /// <summary>
        /// Set when no image matches or the image cannot be read; while set, scan is refused and
        /// only skip can move on.
        /// </summary>
        private bool lost_flg;
        /// <summary>
        /// Set by scan_operation when it walks past the last file, telling the paste and skip loops
        /// to stop.
        /// </summary>
        private bool end_flg;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        //
        #endregion


        #region ○InitializeComponent/Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.skip_button = new System.Windows.Forms.Button();
            this.scan_button = new System.Windows.Forms.Button();
            this.paste_button = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.idTextBox = new System.Windows.Forms.RichTextBox();
            this.titlTextBox = new System.Windows.Forms.RichTextBox();
            this.fileTextBox = new System.Windows.Forms.RichTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.Location = new System.Drawing.Point(-3, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(320, 386);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.progressBar1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.skip_button);
            this.tabPage1.Controls.Add(this.scan_button);
            this.tabPage1.Controls.Add(this.paste_button);
            this.tabPage1.Controls.Add(this.pictureBox);
            this.tabPage1.Controls.Add(this.idTextBox);
            this.tabPage1.Controls.Add(this.titlTextBox);
            this.tabPage1.Controls.Add(this.fileTextBox);
            this.tabPage1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(312, 360);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "アートワーク";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(11, 159);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(290, 15);
            this.progressBar1.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(157, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "ポッドキャスト名 (アルバム名)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "ポッドキャスト ID";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "ファイル名";
            // 
            // skip_button
            // 
            this.skip_button.BackColor = System.Drawing.Color.Transparent;
            this.skip_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.skip_button.ForeColor = System.Drawing.Color.Red;
            this.skip_button.Location = new System.Drawing.Point(196, 304);
            this.skip_button.Name = "skip_button";
            this.skip_button.Size = new System.Drawing.Size(95, 23);
            this.skip_button.TabIndex = 2;
            this.skip_button.Text = "スキップ";
            this.skip_button.UseVisualStyleBackColor = false;
            this.skip_button.Click += new System.EventHandler(this.skip_button_Click);
            // 
            // scan_button
            // 
            this.scan_button.BackColor = System.Drawing.Color.Transparent;
            this.scan_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.scan_button.ForeColor = System.Drawing.Color.Blue;
            this.scan_button.Location = new System.Drawing.Point(196, 204);
            this.scan_button.Name = "scan_button";
            this.scan_button.Size = new System.Drawing.Size(95, 23);
            this.scan_button.TabIndex = 0;
            this.scan_button.Text = "スキャン";
            this.scan_button.UseVisualStyleBackColor = false;
            this.scan_button.Click += new System.EventHandler(this.scan_button_Click);
            // 
            // paste_button
            // 
            this.paste_button.BackColor = System.Drawing.Color.Transparent;
            this.paste_button.Cursor = System.Windows.Forms.Cursors.No;
            this.paste_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.paste_button.ForeColor = System.Drawing.Color.Green;
            this.paste_button.Location = new System.Drawing.Point(196, 255);
            this.paste_button.Name = "paste_button";
            this.paste_button.Size = new System.Drawing.Size(95, 23);
            this.paste_button.TabIndex = 1;
            this.paste_button.Text = "貼り付け";
            this.paste_button.UseVisualStyleBackColor = false;
            this.paste_button.Click += new System.EventHandler(this.paste_button_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox.Location = new System.Drawing.Point(11, 185);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(165, 165);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // idTextBox
            // 
            this.idTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.idTextBox.Location = new System.Drawing.Point(11, 124);
            this.idTextBox.MaxLength = 999;
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.ReadOnly = true;
            this.idTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.idTextBox.ShowSelectionMargin = true;
            this.idTextBox.Size = new System.Drawing.Size(290, 26);
            this.idTextBox.TabIndex = 10;
            this.idTextBox.TabStop = false;
            this.idTextBox.Text = "";
            // 
            // titlTextBox
            // 
            this.titlTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.titlTextBox.Location = new System.Drawing.Point(11, 28);
            this.titlTextBox.MaxLength = 999;
            this.titlTextBox.Name = "titlTextBox";
            this.titlTextBox.ReadOnly = true;
            this.titlTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.titlTextBox.ShowSelectionMargin = true;
            this.titlTextBox.Size = new System.Drawing.Size(290, 26);
            this.titlTextBox.TabIndex = 10;
            this.titlTextBox.TabStop = false;
            this.titlTextBox.Text = "";
            // 
            // fileTextBox
            // 
            this.fileTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fileTextBox.Location = new System.Drawing.Point(11, 76);
            this.fileTextBox.MaxLength = 999;
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.ReadOnly = true;
            this.fileTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.fileTextBox.ShowSelectionMargin = true;
            this.fileTextBox.Size = new System.Drawing.Size(290, 26);
            this.fileTextBox.TabIndex = 10;
            this.fileTextBox.TabStop = false;
            this.fileTextBox.Text = "";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.dataGridView);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(312, 360);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "読みがな";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridView.Location = new System.Drawing.Point(7, 26);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersWidth = 11;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.Size = new System.Drawing.Size(299, 324);
            this.dataGridView.TabIndex = 11;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "対象文字列";
            this.Column1.Name = "Column1";
            this.Column1.Width = 130;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "読みがな";
            this.Column2.Name = "Column2";
            this.Column2.Width = 260;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(162, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(115, 16);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "読みがなを付ける";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "読みがなリスト";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(316, 383);
            this.Controls.Add(this.tabControl1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::Podcast_Wrapper.Properties.Settings.Default, "Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::Podcast_Wrapper.Properties.Settings.Default.Location;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Podcast Wrapper";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


        #region ○MainForm
        ///* ==============================================
        // *          MainForm function
        // * ==============================================
        // */
        #region ■MainForm
        /// <summary>
        /// MainForm
        /// </summary>
        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        //
        #endregion

        #region ■MainForm_Load
        /// <summary>
        /// MainForm_Load
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //
            mp3Folder = Properties.Settings.Default.MP3Folder;
            // Folders come back as saved; MainForm_Shown checks that they still exist.
            pctFolder = Properties.Settings.Default.PCTFolder;
            //
            checkBox1.Checked = Properties.Settings.Default.RubyEnable;
            //
            StringCollection strs1 = Properties.Settings.Default.Columns1;
            // The two collections hold the grid's target and reading columns, paired by index.
            StringCollection strs2 = Properties.Settings.Default.Columns2;
            //
            if (strs1 != null && strs2 != null) {
                string[] strArray1 = new string[strs1.Count];
                string[] strArray2 = new string[strs2.Count];
                //
                strs1.CopyTo(strArray1, 0);
                strs2.CopyTo(strArray2, 0);
                //
                for (int intRow = 0; intRow < strArray1.Length; intRow++) {
                    // One grid row is rebuilt per saved pair, in saved order, which is also the
                    // order the replacements are applied later.
                    DataGridViewRow dr = new DataGridViewRow();
                    dr.CreateCells(this.dataGridView);
                    dr.Cells[0].Value = strArray1[intRow];    //列0:Column1
                    dr.Cells[1].Value = strArray2[intRow];    //列1:Column2
                    dataGridView.Rows.Add(dr);
                }
                //
                dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount -1];
            }
            //
            // tool tip
            //
            toolTip.SetToolTip(scan_button, "ポッドキャストをスキャンします。");
            toolTip.SetToolTip(paste_button, "アートワークを貼り付けます。");
            toolTip.SetToolTip(skip_button, "アートワークを貼り付けずに、スキャンを続けます。");
        }
        //
        #endregion
        
        #region ■MainForm_FormClosed
        /// <summary>
        /// MainForm_FormClosed
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //
            // Setting Save
            //
            Properties.Settings.Default.MP3Folder = mp3Folder;
            // The folder paths are saved even if the user cancelled a dialog, so an unset or stale
            // path persists and is asked for again on the next start.
            Properties.Settings.Default.PCTFolder = pctFolder;
            //
            Properties.Settings.Default.RubyEnable = checkBox1.Checked;
            Properties.Settings.Default.Save();
            //
            string[] strArray1 = new string[dataGridView.RowCount - 1];
            string[] strArray2 = new string[dataGridView.RowCount - 1];
            //
            StringCollection strs1 = new StringCollection();
            StringCollection strs2 = new StringCollection();
            //
            for (int intRow = 0; intRow < dataGridView.RowCount - 1; intRow++) {
                // FormattedValue turns an empty cell into text, so the saved collections stay the
                // same length as the row count.
                strArray1[intRow] = dataGridView[0, intRow].FormattedValue.ToString();
                strArray2[intRow] = dataGridView[1, intRow].FormattedValue.ToString();
            }
            //
            strs1.AddRange(strArray1);
            strs2.AddRange(strArray2);
            //
            Properties.Settings.Default.Columns1 = strs1;
            Properties.Settings.Default.Columns2 = strs2;
            //
            Properties.Settings.Default.Save();
        }
        //
        #endregion
        
        #region ■MainForm_Shown
        /// <summary>
        /// MainForm_Shown
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            //
            // Settings Reset
            //
            if (ModifierKeys == Keys.Shift) {
                // Only Shift on its own counts, because the test is an exact comparison with
                // Keys.Shift; Shift with Ctrl does not reset anything.
                rst_mp3Folder = true;
                rst_pctFolder = true;
            }
            //
            if (!Directory.Exists(mp3Folder) || rst_mp3Folder) {
                // A dialog opens when the saved folder is gone or a reset was asked for; if the
                // user cancels, the old value stays.
                mp3FolderDialog();
            }
            if (!Directory.Exists(pctFolder) || rst_pctFolder) {
                pctFolderDialog();
            }
            //
            if (Directory.Exists(mp3Folder) && Directory.Exists(pctFolder)) {
                // The artwork tab is selected only when both folders now exist.
                tabControl1.SelectedTab = tabPage1;
            }
            scan_button.Select();
        }
        //
        #endregion
        #endregion


        #region ○scan function
        ///* ==============================================
        // *          scan function
        // * ==============================================
        // */
        #region ■scan_button_Click
        /// <summary>
        /// scan_button_Click
        /// </summary>
        private void scan_button_Click(object sender, EventArgs e)
        {

            if (!scan_enable) return;
            // A failed match must be cleared with skip before a new scan can start.
            if (lost_flg) return;
            scan_enable = false;
            //
            lost_flg = false;
            end_flg = false;
            //
            progressBar1.Value = 0;
            //
            if (!Directory.Exists(mp3Folder) || !Regex.IsMatch(Path.GetFileName(mp3Folder), @"Podcasts?"))
            {
                MessageBox.Show("ポッドキャストフォルダーを設定してください。", Title,
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                scan_enable = true;
                return;
            }
            //
            mp3Files.Clear();
            // The whole tree under the podcast folder is listed again on each scan, so files added
            // since the last scan are included.
            mp3Files = new List<string>(Directory.GetFiles(mp3Folder, "*.mp3", SearchOption.AllDirectories));
            // The bar counts files, and scan_operation adds one for each file it examines.
            progressBar1.Maximum = mp3Files.Count;
            // null makes scan_operation start at the first file instead of after a given one.
            scan_operation(null);
            scan_enable = true;
        }
        //
        #endregion
            
        #region ■paste_button_Click
        /// <summary>
        /// paste_button_Click
        /// </summary>
        private void paste_button_Click(object sender, System.EventArgs e)
        {
            if (!paste_enable) return;
            // Cleared at once so a second click during the run is ignored; scan_operation sets it
            // again when it stops at a new match.
            paste_enable = false;
            //
            string PCTpath = pctFile;
            //
            Image img;
            string imageFormat = null;
            //
            string extension = Path.GetExtension(pctFile).ToLower();
            // Only .png and .gif map to "PNG"; every other extension, including .jpg and .jpeg,
            // maps to "JPG".
            if (extension == ".png" || extension == ".gif")
                imageFormat = "PNG";
            else
                imageFormat = "JPG";
            //
            //-------------------------------------
            // image file
            //-------------------------------------
            try {
                // The image is loaded once and reused for every episode in the run, then disposed
                // when the run ends or a write fails.
                img = Image.FromFile(pctFile);
            }
            catch (Exception ex) {
                MessageBox.Show("画像ファイル '" + Path.GetFileName(pctFile)
                                + "' が読めません。" + ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                skip_button.Select();
                // Leaves paste disabled and sets lost_flg, so only skip can continue past this
                // episode.
                lost_flg = true;
                return;
            }
            //
            paste_loop = true;
            //
            do {
                Cursor.Current = Cursors.WaitCursor;
                //
                if (!myTags.HasPicture && pictureBox.Image != null) {
                    //
                    titlTextBox.Text = null;
                    fileTextBox.Text = null;
                    idTextBox.Text = null;
                    //
                    pictureBox.Image = null;    //fileLookEx chache Clear
                    Application.DoEvents();
                    //
                    myTags.AlbumSort = album_sort;
                    myTags.TitleSort = title_sort;
                    //
                    myTags.PictType = imageFormat;
                    myTags.PictImage = img;
                    myTags.SetPicture = true;
                    // A failed write ends the run with paste disabled and the image disposed, and
                    // the scan does not move on.
                    if (!myTags.WriteTag()) {
                        Cursor.Current = Cursors.Default;
                        img.Dispose();
                        return;
                    }
                }
                // Scans on from the episode just written. The loop repeats while the next episode
                // matched the same image file, so a run of episodes from one show is filled
                // without further clicks. It stops at an episode that matches no image.
                scan_operation(mp3File);
                Cursor.Current = Cursors.Default;
                //
                if (end_flg || lost_flg) return;
            } while (PCTpath == pctFile);
            //
            //-------------------------------------
            // sound play
            //-------------------------------------
            System.Media.SystemSounds.Asterisk.Play();
            //
            img.Dispose();
            paste_loop = false;
            // The timer sets paste_enable again after one tick, at the default interval because
            // none is set; it then stops itself.
            timer.Start();
        }
        //
        #endregion

        #region ■skip_button_Click
        /// <summary>
        /// skip_button_Click
        /// </summary>
        private void skip_button_Click(object sender, System.EventArgs e) {
            // Skip is allowed while an image waits for paste, or after a failed match when paste
            // is not possible.
            if (!paste_enable && !lost_flg) return;
            paste_enable = false;
            lost_flg = false;
            //
            // After a failed match no image is on show, and the scan stops at the next match.
            string PCTpath = pictureBox.Image != null ? pctFile : null;
            //
            do {
                titlTextBox.Text = null;
                fileTextBox.Text = null;
                idTextBox.Text = null;
                //
                pictureBox.Image = null;    //fileLookEx chache Clear
                Application.DoEvents();
                // Resumes after the episode being skipped; it is left without a picture and is met
                // again on the next full scan.
                scan_operation(mp3File);
                Cursor.Current = Cursors.Default;
                //
                if (end_flg || lost_flg) return;
            } while (PCTpath == pctFile);
            //
            timer.Start();
        }
        //
        #endregion

        #region ■scan_operation
        /// <summary>
        /// scan_operation
        /// </summary>
        private void scan_operation(string prvMp3Path) {
            Cursor.Current = Cursors.WaitCursor;
            //
            bool start = false;
            bool exit = false;
            // With a resume path, files are passed over until that exact path is seen; a path not
            // in the list means no file is examined and the scan ends at once.
            if (prvMp3Path == null) start = true;
            //
            titlTextBox.Text = null;
            fileTextBox.Text = null;
            idTextBox.Text = null;
            //
            pictureBox.Image = null;    //fileLookEx chache Clear
            // Clears the display and lets the form repaint before the slow tag reads begin.
            Application.DoEvents();
            //
            //--------------------------------------------------------
            //with List<string>.Find(Predicate)
            //--------------------------------------------------------
            mp3Files.Find((xfl) => {
                if (xfl == prvMp3Path) {
                    start = true;
                    // The resume file itself is not examined again; processing starts with the
                    // file after it.
                    return false;
                }
                if (!start) return false;
                //
                myTags = new ID3Tags(xfl);
                //
                #region kana search
                //
                bool srch_flg = false;
                bool disp_flg = false;
                //
                album_sort = "";
                title_sort = "";
                // Readings are worked out only when the option is on and the file has neither sort
                // tag yet; otherwise both readings stay empty and disp_flg stays false.
                if (checkBox1.Checked && myTags.AlbumSort == "" && myTags.TitleSort == "") {
                    //
                    // AlbumName
                    //
                    string album = myTags.AlbumName.Trim();
                    //
                    // TitleName
                    //
                    string title = System.IO.Path.GetFileNameWithoutExtension(xfl);
                    //
                    // dataGridView strings
                    //
                    string[] strArray1 = new string[dataGridView.RowCount - 1];
                    string[] strArray2 = new string[dataGridView.RowCount - 1];
                    //
                    for (int intRow = 0; intRow < dataGridView.RowCount - 1; intRow++) {
                        strArray1[intRow] = dataGridView[0, intRow].FormattedValue.ToString();
                        strArray2[intRow] = dataGridView[1, intRow].FormattedValue.ToString();
                    }
                    //
                    // *************** AlbumName
                    //
                    if (JchrCheck(album) && myTags.AlbumSort == "")
                    {
                        // srch_flg marks that a reading was made, and disp_flg means the reading
                        // still needs the dialog.
                        srch_flg = true;
                        disp_flg = true;
                        //
                        album_sort = album;
                        // Full-width brackets become half-width or ASCII ones, so 『』 and 「」 both
                        // end up as ｢｣, and 《》 ends up as ().
                        album_sort = album_sort.Replace("「", "｢").Replace("」", "｣");
                        album_sort = album_sort.Replace("『", "｢").Replace("』", "｣");
                        album_sort = album_sort.Replace("（", "(").Replace("）", ")");
                        album_sort = album_sort.Replace("〔", "[").Replace("〕", "]");
                        album_sort = album_sort.Replace("［", "[").Replace("］", "]");
                        album_sort = album_sort.Replace("｛", "{").Replace("｝", "}");
                        album_sort = album_sort.Replace("《", "(").Replace("》", ")");
                        album_sort = album_sort.Replace("【", "[").Replace("】", "]");
                        album_sort = album_sort.Replace("≪", "<").Replace("≫", ">");
                        //
                        for (int intRow = 0; intRow < dataGridView.RowCount - 1; intRow++) {
                            // The target text is looked for as literal text in the unmapped name,
                            // and replaced as literal text in the mapped copy. An empty target
                            // cell is passed over. Rows are applied in grid order, and each one
                            // works on the result of the ones before it.
                            if (strArray1[intRow] != "" && album.Contains(strArray1[intRow])) {
                                // After each replacement the whole string is turned to hiragana,
                                // so katakana left in the name also becomes hiragana.
                                album_sort = Microsoft.VisualBasic.Strings.StrConv(
                                    album_sort.Replace(strArray1[intRow], strArray2[intRow]),
                                    Microsoft.VisualBasic.VbStrConv.Hiragana, 0);
                                // As soon as the mapped name holds only kana and ASCII, the dialog
                                // is not needed for the album, and later rows are not applied.
                                if (!JchrCheck(album_sort)) {
                                    disp_flg = false;
                                    break;
                                }
                            }
                        }
                    }
                    //
                    // *************** TitleName
                    //
                    if (JchrCheck(title) && myTags.TitleSort == "")
                    {
                        string nums = "";
                        srch_flg = true;
                        // The title needs the dialog unless a row makes it kana; then the
                        // album's result decides.
                        bool album_disp = disp_flg;
                        // The title starts out needing the dialog; album_disp keeps the album's
                        // result for when a row makes the title kana.
                        disp_flg = true;
                        //
                        title_sort = title;
                        title_sort = title_sort.Replace("「", "｢").Replace("」", "｣");
                        title_sort = title_sort.Replace("『", "｢").Replace("』", "｣");
                        title_sort = title_sort.Replace("（", "(").Replace("）", ")");
                        title_sort = title_sort.Replace("〔", "[").Replace("〕", "]");
                        title_sort = title_sort.Replace("［", "[").Replace("］", "]");
                        title_sort = title_sort.Replace("｛", "{").Replace("｝", "}");
                        title_sort = title_sort.Replace("《", "(").Replace("》", ")");
                        title_sort = title_sort.Replace("【", "[").Replace("】", "]");
                        title_sort = title_sort.Replace("≪", "<").Replace("≫", ">");
                        //
                        if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+[年月]\d+[月日]放送分")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+[年月]\d+[月日]放送分").Value.Replace("放送分", "ほうそうぶん");
                            // Regex.Replace puts the first match's rewritten text in place of
                            // every match of the pattern.
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+[年月]\d+[月日]放送分", nums);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+[.･]\d+[.･]\d+放送分")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+[.･]\d+[.･]\d+放送分").Value.Replace("放送分", "ほうそうぶん");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+[.･]\d+[.･]\d+放送分", nums);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+[年月]\d+[月日]更新")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+[年月]\d+[月日]更新").Value.Replace("更新", "こうしん");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+[年月]\d+[月日]更新", nums);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+[.･]\d+[.･]\d+更新")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+[.･]\d+[.･]\d+更新").Value.Replace("更新", "こうしん");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+[.･]\d+[.･]\d+更新", nums);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+[年月]\d+[月日]号")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+[年月]\d+[月日]号").Value.Replace("号", "ごう");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+[年月]\d+[月日]号", nums);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+[.･]\d+[.･]\d+号")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+[.･]\d+[.･]\d+号").Value.Replace("号", "ごう");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+[.･]\d+[.･]\d+号", nums);
                        }
                        //
                        if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+年\d+月\d+日")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+年\d+月\d+日").Value;
                            // DateTime.Parse uses the current culture, and a value it cannot read
                            // throws here, out of the scan.
                            DateTime d = DateTime.Parse(nums);
                            //
                            nums = d.ToString().Remove(10).Replace("/", "･");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+年\d+月\d+日", nums);
                        }
                        else if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"\d+[年月]\d+[月日]")) {
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"\d+[年月]\d+[月日]").Value;
                            // The matched text has no year of its own, so Parse fills in the
                            // current year.
                            DateTime d = DateTime.Parse(nums);
                            //
                            nums = d.ToString().Remove(7).Replace("/", "･");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"\d+[年月]\d+[月日]", nums);
                        }
                        //
                        if (System.Text.RegularExpressions.Regex.IsMatch(title_sort, @"第\d+回")) {
                            // For example, "第12回" becomes "だい12かい"; the digits are left as they
                            // are.
                            nums = System.Text.RegularExpressions.Regex.Match(title_sort, @"第\d+回").Value.Replace("第", "だい").Replace("回", "かい");
                            title_sort = System.Text.RegularExpressions.Regex.Replace(title_sort, @"第\d+回", nums);
                        }
                        //
                        for (int intRow = 0; intRow < dataGridView.RowCount - 1; intRow++) {
                            // As for the album, the target is looked for in the title as it was
                            // read, while replacement works on the rewritten copy.
                            if (strArray1[intRow] != "" && title.Contains(strArray1[intRow])) {
                                title_sort = Microsoft.VisualBasic.Strings.StrConv(
                                    title_sort.Replace(strArray1[intRow], strArray2[intRow]),
                                    Microsoft.VisualBasic.VbStrConv.Hiragana, 0);
                                if (!JchrCheck(title_sort)) {
                                    // Once the title is kana, the dialog is shown only if the
                                    // album still needs it.
                                    disp_flg = album_disp;
                                    break;
                                }
                            }
                        }
                    }
                    //
                    // *************** SubForm
                    //
                    bool loop_flg = false;
                    if (srch_flg) {
                        if (disp_flg) {
                            // The dialog opens 100 pixels right of and below the main form, with
                            // the original names and the proposed readings filled in.
                            SubForm sub = new SubForm();      //SubForm Class
                            sub.top = this.Top + 100;
                            sub.left = this.Left + 100;
                            sub.textBox1.Text = album;
                            sub.textBox2.Text = title;
                            sub.textBox3.Text = album_sort;
                            sub.textBox4.Text = title_sort;
                            // Set when the album reading is already free of non-kana characters.
                            sub.nextbox = !JchrCheck(album_sort);   //check match next box for '3'
                            //
                            System.Media.SystemSounds.Asterisk.Play();
                            //
                            do {
                                sub.ShowDialog();
                                album_sort = sub.textBox3.Text;
                                title_sort = sub.textBox4.Text;
                                // A false result means the user declined, so disp_flg stays true
                                // and no reading is written for this file.
                                loop_flg = sub.result;
                                if (!loop_flg) {
                                    disp_flg = true;
                                    break;
                                }
                                else {
                                    // The dialog is shown again until both readings hold only kana
                                    // and ASCII; loop_flg stays true only when neither still has
                                    // such characters.
                                    if (JchrCheck(album_sort)) loop_flg = false;    //SubForm loop
                                    if (JchrCheck(title_sort)) loop_flg = false;    //SubForm loop
                                }
                            } while (!loop_flg);
                            //
                            sub.Dispose();
                            // An accepted dialog clears disp_flg so the readings get written
                            // below; a declined one leaves it set.
                            disp_flg = !loop_flg;
                            Application.DoEvents();
                        }
                    }
                }
                //
                #endregion
                //
                #region subject treatment
                //
                if (!disp_flg && myTags.HasPicture && srch_flg && checkBox1.Checked) {
                    //
                    // Topic display treatment
                    //
                    titlTextBox.Text = myTags.AlbumName.Trim();
                    fileTextBox.Text = System.IO.Path.GetFileNameWithoutExtension(xfl);
                    mp3File = xfl;
                    Application.DoEvents();
                    //
                    // MP3 tag writer
                    //
                    myTags.AlbumSort = album_sort;
                    myTags.TitleSort = title_sort;
                    //
                    myTags.WriteTag();
                    //
                    // Topic display treatment(clear)
                    //
                    titlTextBox.Text = null;
                    fileTextBox.Text = null;
                    Application.DoEvents();
                }
                else if (!disp_flg && !myTags.HasPicture)  // search and disp!
                {
                    //
                    // Topic display treatment
                    //
                    titlTextBox.Text = myTags.AlbumName.Trim();
                    fileTextBox.Text = System.IO.Path.GetFileNameWithoutExtension(xfl);
                    mp3File = xfl;
                    // The ID box holds the tag's IdString without an extension, and it is the
                    // first text images are matched against.
                    idTextBox.Text = System.IO.Path.GetFileNameWithoutExtension(myTags.IdString);
                    Application.DoEvents();
                    //
                    // PCT Find
                    //
                    List<string> strFiles = new List<string>(Directory.GetFiles(pctFolder));

                    // id_name
                    bool pctxst = false;
                    // Only the top level of the picture folder is searched. There are three passes
                    // in priority order: podcast ID, episode name, album name. An image matches
                    // when the text starts or ends with the image's base name, taken as literal
                    // text.
                    strFiles.Find((xpt) => {
                        string ext = System.IO.Path.GetExtension(xpt).ToLower();
                        if (ext != ".jpg" && ext != ".jpe" && ext != ".jpeg" && ext != ".jfif"
                            && ext != ".png" && ext != ".gif")
                            return false;
                        // Escape makes characters in the image name, such as dots or brackets,
                        // match literally.
                        string tit = Regex.Escape(System.IO.Path.GetFileNameWithoutExtension(xpt));
                        // For example, "Show.jpg" matches an ID of either "Show-123" or
                        // "123-Show", but not "A Show B".
                        if (Regex.IsMatch(idTextBox.Text, "^" + tit)
                            || Regex.IsMatch(idTextBox.Text, tit + "$")) {
                            pctFile = xpt;
                            pctxst = true;
                            // The image is loaded from the file each time a match is shown;
                            // clearing pictureBox.Image at the next step releases it.
                            pictureBox.Image = System.Drawing.Image.FromFile(pctFile);
                            Application.DoEvents();
                        }
                        return pctxst;
                    });

                    // title_name
                    strFiles.Find((xpt) => {
                        // Later passes return true at once when an earlier pass already found an
                        // image, so the first match found wins.
                        if (pctxst) return true;

                        string ext = System.IO.Path.GetExtension(xpt).ToLower();
                        if (ext != ".jpg" && ext != ".jpe" && ext != ".jpeg" && ext != ".jfif"
                            && ext != ".png" && ext != ".gif")
                            return false;
                        string tit = Regex.Escape(System.IO.Path.GetFileNameWithoutExtension(xpt));
                        if (Regex.IsMatch(fileTextBox.Text, "^" + tit)
                            || Regex.IsMatch(fileTextBox.Text, tit + "$")) {
                            pctFile = xpt;
                            pctxst = true;
                            pictureBox.Image = System.Drawing.Image.FromFile(pctFile);
                            Application.DoEvents();
                        }
                        return pctxst;
                    });
                    //
                    // album_name
                    strFiles.Find((xpt) => {
                        if (pctxst) return true;

                        string ext = System.IO.Path.GetExtension(xpt).ToLower();
                        if (ext != ".jpg" && ext != ".jpe" && ext != ".jpeg" && ext != ".jfif"
                            && ext != ".png" && ext != ".gif")
                            return false;
                        string tit = Regex.Escape(System.IO.Path.GetFileNameWithoutExtension(xpt));
                        if (Regex.IsMatch(titlTextBox.Text, "^" + tit)
                            || Regex.IsMatch(titlTextBox.Text, tit + "$")) {
                            pctFile = xpt;
                            pctxst = true;
                            pictureBox.Image = System.Drawing.Image.FromFile(pctFile);
                            Application.DoEvents();
                        }
                        return pctxst;
                    });

                    //
                    // File; treatment
                    //
                    if (pctxst) {
                        //
                        // sleep
                        //
                        if (paste_loop)
                            System.Threading.Thread.Sleep(500);
                        else
                            System.Media.SystemSounds.Asterisk.Play();
                        //
                        paste_button.Select();
                        // Paste, and skip, are allowed only from this point on.
                        paste_enable = true;
                    }
                    else
                    {
                        //
                        // not find
                        //
                        MessageBox.Show("該当する画像ファイルが有りません。", Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        skip_button.Select();
                        // With no image found, paste stays disabled and lost_flg makes skip the
                        // only way on, and it also blocks a new scan.
                        lost_flg = true;
                    }
                    //
                    exit = true;
                }
                //
                #endregion

                if (progressBar1.Value < progressBar1.Maximum)
                    progressBar1.Value += 1;

                // false lets Find go on to the next file; true ends the walk at this file.
                return exit;
            });
            
			//
			// End Search
			//
            Cursor.Current = Cursors.Default;
            // An empty file box means no file was left on show, so the walk reached the end of the
            // list.
            if (fileTextBox.Text == "") {
                MessageBox.Show("MP3ファイルのスキャンが終わりました。", Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                progressBar1.Value = 0;
                scan_button.Select();
                lost_flg = false;
                // end_flg stops the paste and skip loops, and clearing lost_flg lets a new scan
                // start.
                end_flg = true;
            }
        }
        //
        #endregion

        #region ■JchrCheck
        /// <summary>
        /// Japanese check
        /// </summary>
        public bool JchrCheck(string inString) {
            // Hiragana is first turned into katakana, then full-width text into narrow form, so
            // any kana becomes half-width katakana and full-width ASCII becomes ASCII. JpnsChr
            // then reports whether anything else is left. For example, a string of only hiragana
            // and digits returns false, while one with a kanji returns true.
            return (JpnsChr(
                 Strings.StrConv(                      //Ruby check
                 Microsoft.VisualBasic.Strings.StrConv(    //Kana check
                 inString, Microsoft.VisualBasic.VbStrConv.Katakana, 0),
                 Microsoft.VisualBasic.VbStrConv.Narrow, 0)
             ));
        }
        //
        /// <summary>
        /// 日本語文字判定
        /// </summary>
        /// <param name="inString">入力文字列</param>
        /// <returns>日本語文字が含まれている場合はTrue</returns>
        public bool JpnsChr(string inString) {
            bool retBool = false;
            // Walks the characters until the first one that counts, returning false for an empty
            // string.
            for (int i = 0; i < inString.Length; i++) {
                int iCode = inString[i]; //文字コード
                //ほとんどの文字列はこれで大丈夫の筈だけど。
                if (iCode < 20 || 0x7f < iCode) { //コントロールⅠ除く半角文字
                    if (iCode < 0xff61 || 0xff9f < iCode) { //半角カタカナ除く
                        retBool = true;
                        break;
                    }
                }
            }
            return retBool;
        }
        //
        #endregion
        #endregion


        #region ○etc function
        ///* ==============================================
        // *          etc function
        // * ==============================================
        // */
        #region ■mp3FolderDialog
        /// <summary>
        /// mp3FolderDialog
        /// </summary>
        private void mp3FolderDialog()
        {
            //
            rst_mp3Folder = false;
            //
            folderBrowserDialog.Description = "MP3ファイルの有るフォルダを選択してください。";
            // The dialog starts at the iTunes podcast folder under Music when one of the two usual
            // layouts exists, and otherwise at Music itself.
            string MyMusic = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            //
            if (Directory.Exists(MyMusic + @"\iTunes\iTunes Media\Podcasts"))
                folderBrowserDialog.SelectedPath = MyMusic + @"\iTunes\iTunes Media\Podcasts";
            else if (Directory.Exists(MyMusic + @"\iTunes\iTunes Music\Podcasts"))
                folderBrowserDialog.SelectedPath = MyMusic + @"\iTunes\iTunes Music\Podcasts";
            else
                folderBrowserDialog.SelectedPath = MyMusic;
            //
            SendKeys.Send("{TAB}{TAB}");
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Any folder is accepted here, but scan_button_Click refuses one whose name does
                // not contain "Podcast".
                mp3Folder = folderBrowserDialog.SelectedPath;
                rst_mp3Folder = false;
            }
        }
        //
        #endregion

        #region ■pctFolderDialog
        /// <summary>
        /// pctFolderDialog
        /// </summary>
        private void pctFolderDialog() {
            //
            rst_pctFolder = false;
            //
            folderBrowserDialog.Description = "画像ファイルの有るフォルダを選択してください。";
            string MyPictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // Unlike the MP3 folder, this always starts at the Pictures folder.
            folderBrowserDialog.SelectedPath = MyPictures;
            //
            SendKeys.Send("{TAB}{TAB}");
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) {
                pctFolder = folderBrowserDialog.SelectedPath;
                rst_pctFolder = false;
            }
        }
        //
        #endregion

        #region ■timer_Tick
        /// <summary>
        /// timer_Tick
        /// </summary>
        private void timer_Tick(object sender, EventArgs e) {
            // Stopped on the first tick, so each Start gives exactly one re-enable of paste.
            timer.Stop();
            paste_enable = true;
        }
        //
        #endregion

        private void MainForm_HelpButtonClicked(object sender, CancelEventArgs e) {
            try {
                // Opens a PDF named after the product next to the executable, through its shell
                // file association; any failure, such as a missing file, shows the error message.
                System.Diagnostics.Process.Start(Application.StartupPath + "\\" + Application.ProductName + ".pdf");
            }
            catch {
                MessageBox.Show("Acrobatファイルが開けません。",
                     Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

    }
}

#endregion
