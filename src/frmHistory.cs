using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zAngA
{
    /// <summary>
    /// Lists Res.History, newest first; the chosen term is looked up again through
    /// frmMain.RepeatHistory and DoIt.
    /// </summary>
    public class frmHistory : Form
    {
        private ListBox lstHistory;
        private Button btnRepeat;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstHistory = new System.Windows.Forms.ListBox();
            this.btnRepeat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstHistory
            // 
            this.lstHistory.Location = new System.Drawing.Point(12, 12);
            this.lstHistory.Name = "lstHistory";
            this.lstHistory.Size = new System.Drawing.Size(260, 160);
            this.lstHistory.TabIndex = 0;
            this.lstHistory.DoubleClick += new System.EventHandler(this.Repeat);
            // 
            // btnRepeat
            // 
            this.btnRepeat.Location = new System.Drawing.Point(197, 180);
            this.btnRepeat.Name = "btnRepeat";
            this.btnRepeat.Size = new System.Drawing.Size(75, 25);
            this.btnRepeat.TabIndex = 1;
            this.btnRepeat.Text = "Repeat";
            this.btnRepeat.Click += new System.EventHandler(this.Repeat);
            // 
            // frmHistory
            // 
            this.AcceptButton = this.btnRepeat;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 215);
            this.Controls.Add(this.lstHistory);
            this.Controls.Add(this.btnRepeat);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHistory";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zAngA! History";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmHistory_Load);
            this.ResumeLayout(false);

        }

        private IContainer components = null;

        public frmHistory()
        {
            this.InitializeComponent();
        }

        private void frmHistory_Load(object sender, EventArgs e)
        {
            this.lstHistory.Items.AddRange(Res.History.ToArray());
            this.lstHistory.SelectedIndex = 0;
        }

        private void Repeat(object sender, EventArgs e)
        {
            if (this.lstHistory.SelectedItem == null)
                return;
            Program.f_Main.RepeatHistory = this.lstHistory.SelectedItem.ToString();
            Program.f_Main.DoIt(Program.f_Main.RepeatHistory);
            this.Close();
        }
    }
}
