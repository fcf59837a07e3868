namespace obdaNoMenuPlugin
{
    partial class obdaNoMenu
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Release resources
        /// </summary>
        /// <param name="disposing">true: dispose resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(obdaNoMenu));
            this.titleLabel = new System.Windows.Forms.Label();
            this.topBtn = new Framework.UIComponent.Button();
            this.bottomBtn = new Framework.UIComponent.Button();
            this.oneDeviceLocked = new System.Windows.Forms.Label();
            this.moredevicesarelocked = new System.Windows.Forms.Label();
            this.AlldevicesArelocked = new System.Windows.Forms.Label();
            this.NodeviceIslocked = new System.Windows.Forms.Label();
            this.btnFocus = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Name = "titleLabel";
            // 
            // topBtn
            // 
            this.topBtn.AutoResizeWithText = false;
            this.topBtn.ButtonIcon = null;
            this.topBtn.DisableTextColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.topBtn.DocksOnTranslucentParent = false;
            this.topBtn.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.topBtn, "topBtn");
            this.topBtn.ForeColor = System.Drawing.Color.White;
            this.topBtn.Name = "topBtn";
            this.topBtn.SetTransparency = true;
            this.topBtn.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.topBtn.UseVisualStyleBackColor = true;
            this.topBtn.Click += new System.EventHandler(this.topBtn_Click);
            // 
            // bottomBtn
            // 
            this.bottomBtn.AutoResizeWithText = false;
            this.bottomBtn.ButtonIcon = null;
            this.bottomBtn.DisableTextColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.bottomBtn.DocksOnTranslucentParent = false;
            this.bottomBtn.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.bottomBtn, "bottomBtn");
            this.bottomBtn.ForeColor = System.Drawing.Color.White;
            this.bottomBtn.Name = "bottomBtn";
            this.bottomBtn.SetTransparency = true;
            this.bottomBtn.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.bottomBtn.UseVisualStyleBackColor = true;
            this.bottomBtn.Click += new System.EventHandler(this.bottomBtn_Click);
            // 
            // oneDeviceLocked
            // 
            resources.ApplyResources(this.oneDeviceLocked, "oneDeviceLocked");
            this.oneDeviceLocked.ForeColor = System.Drawing.Color.White;
            this.oneDeviceLocked.Name = "oneDeviceLocked";
            // 
            // moredevicesarelocked
            // 
            resources.ApplyResources(this.moredevicesarelocked, "moredevicesarelocked");
            this.moredevicesarelocked.ForeColor = System.Drawing.Color.White;
            this.moredevicesarelocked.Name = "moredevicesarelocked";
            // 
            // AlldevicesArelocked
            // 
            resources.ApplyResources(this.AlldevicesArelocked, "AlldevicesArelocked");
            this.AlldevicesArelocked.ForeColor = System.Drawing.Color.White;
            this.AlldevicesArelocked.Name = "AlldevicesArelocked";
            // 
            // NodeviceIslocked
            // 
            resources.ApplyResources(this.NodeviceIslocked, "NodeviceIslocked");
            this.NodeviceIslocked.ForeColor = System.Drawing.Color.White;
            this.NodeviceIslocked.Name = "NodeviceIslocked";
            // 
            // btnFocus
            // 
            resources.ApplyResources(this.btnFocus, "btnFocus");
            this.btnFocus.Name = "btnFocus";
            this.btnFocus.UseVisualStyleBackColor = true;
            this.btnFocus.Click += new System.EventHandler(this.btnFocus_Click);
            // 
            // obdaNoMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.btnFocus);
            this.Controls.Add(this.NodeviceIslocked);
            this.Controls.Add(this.AlldevicesArelocked);
            this.Controls.Add(this.moredevicesarelocked);
            this.Controls.Add(this.oneDeviceLocked);
            this.Controls.Add(this.bottomBtn);
            this.Controls.Add(this.topBtn);
            this.Controls.Add(this.titleLabel);
            this.DoubleBuffered = true;
            this.Name = "obdaNoMenu";
            this.VisibleChanged += new System.EventHandler(this.obdaNoMenu_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
