using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace zAngA
{
    /// <summary>
    /// Shows Res.ZangaSettings; Save puts the choices into it and writes them to Settings.bin, the
    /// file Res.LoadSettings reads, Cancel changes nothing.
    /// </summary>
    public class frmSettings : Form
    {
        private Label lblNative;
        private ComboBox cmbNative;
        private Label lblTargets;
        private CheckedListBox lstTargets;
        private CheckBox chkTranslation;
        private CheckBox chkSearch;
        private CheckBox chkSpecialKeys;
        private CheckBox chkWikipedia;
        private Button btnSave;
        private Button btnCancel;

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
            this.lblNative = new System.Windows.Forms.Label();
            this.cmbNative = new System.Windows.Forms.ComboBox();
            this.lblTargets = new System.Windows.Forms.Label();
            this.lstTargets = new System.Windows.Forms.CheckedListBox();
            this.chkTranslation = new System.Windows.Forms.CheckBox();
            this.chkSearch = new System.Windows.Forms.CheckBox();
            this.chkSpecialKeys = new System.Windows.Forms.CheckBox();
            this.chkWikipedia = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNative
            // 
            this.lblNative.AutoSize = true;
            this.lblNative.Location = new System.Drawing.Point(12, 12);
            this.lblNative.Name = "lblNative";
            this.lblNative.Size = new System.Drawing.Size(94, 13);
            this.lblNative.TabIndex = 0;
            this.lblNative.Text = "Native language:";
            // 
            // cmbNative
            // 
            this.cmbNative.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNative.Location = new System.Drawing.Point(130, 9);
            this.cmbNative.Name = "cmbNative";
            this.cmbNative.Size = new System.Drawing.Size(180, 21);
            this.cmbNative.TabIndex = 1;
            // 
            // lblTargets
            // 
            this.lblTargets.AutoSize = true;
            this.lblTargets.Location = new System.Drawing.Point(12, 40);
            this.lblTargets.Name = "lblTargets";
            this.lblTargets.Size = new System.Drawing.Size(103, 13);
            this.lblTargets.TabIndex = 2;
            this.lblTargets.Text = "Target languages:";
            // 
            // lstTargets
            // 
            this.lstTargets.CheckOnClick = true;
            this.lstTargets.Location = new System.Drawing.Point(130, 40);
            this.lstTargets.Name = "lstTargets";
            this.lstTargets.Size = new System.Drawing.Size(180, 184);
            this.lstTargets.TabIndex = 3;
            // 
            // chkTranslation
            // 
            this.chkTranslation.AutoSize = true;
            this.chkTranslation.Location = new System.Drawing.Point(15, 236);
            this.chkTranslation.Name = "chkTranslation";
            this.chkTranslation.Size = new System.Drawing.Size(100, 17);
            this.chkTranslation.TabIndex = 4;
            this.chkTranslation.Text = "Translation";
            // 
            // chkSearch
            // 
            this.chkSearch.AutoSize = true;
            this.chkSearch.Location = new System.Drawing.Point(15, 259);
            this.chkSearch.Name = "chkSearch";
            this.chkSearch.Size = new System.Drawing.Size(100, 17);
            this.chkSearch.TabIndex = 5;
            this.chkSearch.Text = "Web search";
            // 
            // chkSpecialKeys
            // 
            this.chkSpecialKeys.AutoSize = true;
            this.chkSpecialKeys.Location = new System.Drawing.Point(15, 282);
            this.chkSpecialKeys.Name = "chkSpecialKeys";
            this.chkSpecialKeys.Size = new System.Drawing.Size(200, 17);
            this.chkSpecialKeys.TabIndex = 6;
            this.chkSpecialKeys.Text = "Hot keys (1-9, W, Esc, Ctrl+F12)";
            // 
            // chkWikipedia
            // 
            this.chkWikipedia.AutoSize = true;
            this.chkWikipedia.Location = new System.Drawing.Point(15, 305);
            this.chkWikipedia.Name = "chkWikipedia";
            this.chkWikipedia.Size = new System.Drawing.Size(200, 17);
            this.chkWikipedia.TabIndex = 7;
            this.chkWikipedia.Text = "Highlight Wikipedia links";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(154, 335);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(235, 335);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 372);
            this.Controls.Add(this.lblNative);
            this.Controls.Add(this.cmbNative);
            this.Controls.Add(this.lblTargets);
            this.Controls.Add(this.lstTargets);
            this.Controls.Add(this.chkTranslation);
            this.Controls.Add(this.chkSearch);
            this.Controls.Add(this.chkSpecialKeys);
            this.Controls.Add(this.chkWikipedia);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zAngA! Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components = null;

        public frmSettings()
        {
            this.InitializeComponent();
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            Settings sett = Res.ZangaSettings ?? new Settings();
            foreach (Gapi.Language.Language lang in Lang.LangList)
            {
                this.cmbNative.Items.Add(lang);
                this.lstTargets.Items.Add(lang, sett.TargetLanguages.Contains(lang));
            }
            this.cmbNative.SelectedItem = sett.NativeLanguage;
            this.chkTranslation.Checked = sett.UseTranslation;
            this.chkSearch.Checked = sett.UseSearch;
            this.chkSpecialKeys.Checked = sett.UseSpecialKeys;
            this.chkWikipedia.Checked = sett.HighLightWikipediaLinks;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Settings sett = new Settings();
            sett.NativeLanguage = (Gapi.Language.Language)this.cmbNative.SelectedItem;
            sett.TargetLanguages = this.lstTargets.CheckedItems.Cast<Gapi.Language.Language>().ToList();
            sett.UseTranslation = this.chkTranslation.Checked;
            sett.UseSearch = this.chkSearch.Checked;
            sett.UseSpecialKeys = this.chkSpecialKeys.Checked;
            sett.HighLightWikipediaLinks = this.chkWikipedia.Checked;
            Res.ZangaSettings = sett;
            using (System.IO.FileStream stream = new System.IO.FileStream("Settings.bin", System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, sett);
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
