namespace OriginsLauncher.Updater
{
    partial class Updater
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Updater));
            this.mtbLauncherInfo = new MetroFramework.Controls.MetroTextBox();
            this.mbtnUpdate = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // mtbLauncherInfo
            // 
            this.mtbLauncherInfo.Lines = new string[] {
        "LauncherInformation"};
            this.mtbLauncherInfo.Location = new System.Drawing.Point(23, 63);
            this.mtbLauncherInfo.MaxLength = 32767;
            this.mtbLauncherInfo.Multiline = true;
            this.mtbLauncherInfo.Name = "mtbLauncherInfo";
            this.mtbLauncherInfo.PasswordChar = '\0';
            this.mtbLauncherInfo.ReadOnly = true;
            this.mtbLauncherInfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mtbLauncherInfo.SelectedText = "";
            this.mtbLauncherInfo.Size = new System.Drawing.Size(238, 67);
            this.mtbLauncherInfo.TabIndex = 99;
            this.mtbLauncherInfo.Text = "LauncherInformation";
            this.mtbLauncherInfo.UseSelectable = true;
            // 
            // mbtnUpdate
            // 
            this.mbtnUpdate.Enabled = false;
            this.mbtnUpdate.Location = new System.Drawing.Point(182, 136);
            this.mbtnUpdate.Name = "mbtnUpdate";
            this.mbtnUpdate.Size = new System.Drawing.Size(79, 23);
            this.mbtnUpdate.TabIndex = 0;
            this.mbtnUpdate.Text = "Update";
            this.mbtnUpdate.UseSelectable = true;
            this.mbtnUpdate.Click += new System.EventHandler(this.mbtnUpdate_Click);
            // 
            // Updater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 180);
            this.Controls.Add(this.mbtnUpdate);
            this.Controls.Add(this.mtbLauncherInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Updater";
            this.Text = "Updater";
            this.Load += new System.EventHandler(this.Updater_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private MetroFramework.Controls.MetroTextBox mtbLauncherInfo;
        private MetroFramework.Controls.MetroButton mbtnUpdate;
    }
}
