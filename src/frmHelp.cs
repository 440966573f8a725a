/*
 * Shows help text in a read-only, scrollable box inside a gradient panel. The window fades in on
 * Load and fades out when Exit is clicked. Both timers tick every 10 ms and step Opacity by 0.05,
 * and HideTimer closes the form when Opacity reaches 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zAngA
{
    public class frmHelp : Form
    {
        private Notification.A1Panel myPanel;
        private TextBox txt;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem oKToolStripMenuItem;
        private Timer HideTimer;
        private Timer ShowTimer;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHelp));
            this.myPanel = new Notification.A1Panel();
            this.txt = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.oKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HideTimer = new System.Windows.Forms.Timer(this.components);
            this.ShowTimer = new System.Windows.Forms.Timer(this.components);
            this.myPanel.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myPanel
            // 
            this.myPanel.BackColor = System.Drawing.SystemColors.Control;
            this.myPanel.BorderColor = System.Drawing.Color.Transparent;
            this.myPanel.Controls.Add(this.txt);
            this.myPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel.GradientEndColor = System.Drawing.Color.SteelBlue;
            this.myPanel.GradientStartColor = System.Drawing.Color.Black;
            this.myPanel.Image = null;
            this.myPanel.ImageLocation = new System.Drawing.Point(4, 4);
            this.myPanel.Location = new System.Drawing.Point(0, 24);
            this.myPanel.Name = "myPanel";
            this.myPanel.Size = new System.Drawing.Size(502, 456);
            this.myPanel.TabIndex = 1;
            // 
            // txt
            // 
            this.txt.BackColor = System.Drawing.Color.White;
            this.txt.Location = new System.Drawing.Point(12, 27);
            this.txt.Multiline = true;
            this.txt.Name = "txt";
            this.txt.ReadOnly = true;
            this.txt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt.Size = new System.Drawing.Size(471, 407);
            this.txt.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oKToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(502, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // oKToolStripMenuItem
            // 
            this.oKToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.oKToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("oKToolStripMenuItem.Image")));
            this.oKToolStripMenuItem.Name = "oKToolStripMenuItem";
            this.oKToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.oKToolStripMenuItem.Text = "Exit";
            this.oKToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // HideTimer
            // 
            this.HideTimer.Interval = 10;
            this.HideTimer.Tick += new System.EventHandler(this.HideTimer_Tick);
            // 
            // ShowTimer
            // 
            this.ShowTimer.Interval = 10;
            this.ShowTimer.Tick += new System.EventHandler(this.ShowTimer_Tick);
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(502, 480);
            this.Controls.Add(this.myPanel);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHelp";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zAngA! Help";
            this.TransparencyKey = System.Drawing.Color.DimGray;
            this.Load += new System.EventHandler(this.frmHelp_Load);
            this.myPanel.ResumeLayout(false);
            this.myPanel.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components = null;

        public frmHelp()
        {
            this.InitializeComponent();
        }

        private void frmHelp_Load(object sender, EventArgs e)
        {
            this.ShowTimer.Enabled = true;
        }

        /// <summary>
        /// Stops any fade-in still running, so the two timers do not push Opacity in opposite
        /// directions.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowTimer.Enabled = false;
            this.HideTimer.Enabled = true;
        }

        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            if (base.Opacity != 1.0)
            {
                base.Opacity += 0.05;
            }
            else
            {
                this.ShowTimer.Enabled = false;
                // Clears any selection in the read-only text once the fade-in finishes.
                this.txt.DeselectAll();
            }
        }

        private void HideTimer_Tick(object sender, EventArgs e)
        {
            if (base.Opacity != 0.0)
            {
                base.Opacity -= 0.05;
            }
            else
            {
                this.HideTimer.Enabled = false;
                base.Close();
            }
        }
    }
}
