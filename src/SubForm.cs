/*
 * A fixed-size modal dialog that shows an album name and a file name read-only and takes their
 * readings in textBox3 and textBox4. The caller fills the public text boxes and sets top, left and
 * nextbox before showing it. Load moves it to (left, top), VisibleChanged puts the cursor in
 * textBox4 when nextbox is true and in textBox3 otherwise, and FormClosing stores in result
 * whether it closed with OK. The OK and Cancel buttons are the accept and cancel buttons, so Enter
 * and Esc close it through them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


#region ◎Forms - SubForm

namespace Podcast_Wrapper
{
    /// <summary>
    /// SubForm class
    /// </summary>
    public class SubForm : Form
    {
        #region Components/Variable
        //-----------------------------------------------
        // Components
        //-----------------------------------------------
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each label captions the box below it, laid out top to bottom as label1, label3, label2,
        /// label4, so the album's reading sits between the album name and the file name.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Public so the caller can fill and read them. textBox1 and textBox2 are read-only with
        /// TabStop off, which leaves textBox3 (TabIndex 0) and textBox4 (TabIndex 1) as the only
        /// boxes Tab reaches.
        /// </summary>
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.TextBox textBox3;
        public System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Button ok_button;
        private System.Windows.Forms.Button cancel_button;
        //
        //-----------------------------------------------
        // Variable
        //-----------------------------------------------
        /// <summary>
        /// Screen position the dialog opens at.
        /// </summary>
        public int top;
        /// <summary>
        /// Applied only in SubForm_Load, which runs once per instance, so changing top or left
        /// before a later ShowDialog of the same instance does not move it.
        /// </summary>
        public int left;
        /// <summary>
        /// True when the album reading is already fine, so the cursor starts in textBox4.
        /// </summary>
        public bool nextbox;
        /// <summary>
        /// True when the dialog was closed with OK.
        /// </summary>
        public bool result;
        //
        #endregion


        #region ○InitializeComponent/Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null in this class, so this guard skips it and only base.Dispose
            // runs.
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.ok_button = new System.Windows.Forms.Button();
            this.cancel_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "ポッドキャスト名 (アルバム名)";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(11, 26);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(290, 19);
            this.textBox1.TabIndex = 4;
            this.textBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "アルバム名の読みがな";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(11, 68);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(290, 19);
            this.textBox3.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "ファイル名";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(11, 116);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(290, 19);
            this.textBox2.TabIndex = 5;
            this.textBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "ファイル名の読みがな";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(11, 158);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(290, 19);
            this.textBox4.TabIndex = 1;
            // 
            // ok_button
            // 
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.ForeColor = System.Drawing.Color.Blue;
            this.ok_button.Location = new System.Drawing.Point(105, 192);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(95, 23);
            this.ok_button.TabIndex = 2;
            this.ok_button.Text = "OK";
            this.ok_button.UseVisualStyleBackColor = true;
            // 
            // cancel_button
            // 
            this.cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_button.ForeColor = System.Drawing.Color.Red;
            this.cancel_button.Location = new System.Drawing.Point(206, 192);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(95, 23);
            this.cancel_button.TabIndex = 3;
            this.cancel_button.Text = "キャンセル";
            this.cancel_button.UseVisualStyleBackColor = true;
            // 
            // SubForm
            // 
            this.AcceptButton = this.ok_button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancel_button;
            this.ClientSize = new System.Drawing.Size(313, 227);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.ok_button);
            this.Controls.Add(this.cancel_button);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "読みがな";
            this.Load += new System.EventHandler(this.SubForm_Load);
            this.VisibleChanged += new System.EventHandler(this.SubForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion


        #region ○SubForm
        ///* ==============================================
        // *          SubForm function
        // * ==============================================
        // */
        #region ■SubForm
        /// <summary>
        /// SubForm
        /// </summary>
        public SubForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        //
        #endregion

        #region ■SubForm_Load
        /// <summary>
        /// SubForm_Load
        /// </summary>
        private void SubForm_Load(object sender, EventArgs e)
        {
            this.Location = new Point(left, top);
        }
        //
        #endregion

        #region ■SubForm_VisibleChanged
        /// <summary>
        /// SubForm_VisibleChanged
        /// </summary>
        private void SubForm_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the dialog opens, the cursor starts in the reading that needs work.
            if (this.Visible) {
                // nextbox is read on each showing, so the caller can change it between showings
                // without making a new dialog.
                this.ActiveControl = nextbox ? textBox4 : textBox3;
            }
        }
        //
        #endregion

        #region ■SubForm_FormClosing
        /// <summary>
        /// SubForm_FormClosing
        /// </summary>
        private void SubForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the title bar or Esc counts as cancel; a modal dialog is only hidden, so
            // ShowDialog can open it again with its text kept.
            result = (this.DialogResult == DialogResult.OK);
        }
        //
        #endregion
        #endregion

    }
}

#endregion
