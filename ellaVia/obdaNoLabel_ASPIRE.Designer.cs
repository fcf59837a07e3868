namespace ellaVia
{
    partial class obdaNoLabel_ASPIRE
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new Framework.UIComponent.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.label1.DrawLine = false;
            this.label1.EllipsisWord = false;
            this.label1.EnabledTextColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Image = null;
            this.label1.ImageCount = -1;
            this.label1.Location = new System.Drawing.Point(37, 244);
            this.label1.Name = "label1";
            this.label1.SecondImage = null;
            this.label1.SetTransparency = false;
            this.label1.Sizable = false;
            this.label1.Size = new System.Drawing.Size(38, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.TextAlignmentLevel = default(Framework.UIComponent.Label.AlignmentLevel);
            this.label1.ThirdImage = null;
            this.label1.Visible = false;
            // 
            // obdaNoLabel_ASPIRE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.Controls.Add(this.label1);
            this.Name = "obdaNoLabel_ASPIRE";
            this.Size = new System.Drawing.Size(458, 303);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Framework.UIComponent.Label label1;
    }
}
