/*
 * Shows a dialog with an icon, a description label and an OK button. Text, images and layout come
 * from the form's resources. Clicking OK disposes the form, which also closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Framework.UIComponent;

namespace ellaVia
{
    /// <summary>
    /// Summary description for UserPrivilege.
    /// </summary>
    public class UserPrivilege : Dialog
    {
        /// <summary>
        /// InitializeComponent looks up resources by these field names, so renaming a control also
        /// means renaming its resource keys.
        /// </summary>
        private System.Windows.Forms.Label label_Desp1;
        private PictureBox picBox_Icon;
        private Framework.UIComponent.Button btn_OK;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public UserPrivilege()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose call, not on the finalizer
            // path; the base form is cleaned up in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPrivilege));
            this.label_Desp1 = new System.Windows.Forms.Label();
            this.picBox_Icon = new System.Windows.Forms.PictureBox();
            this.btn_OK = new Framework.UIComponent.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Desp1
            // 
            resources.ApplyResources(this.label_Desp1, "label_Desp1");
            this.label_Desp1.ForeColor = System.Drawing.Color.Black;
            this.label_Desp1.Name = "label_Desp1";
            // 
            // picBox_Icon
            // 
            resources.ApplyResources(this.picBox_Icon, "picBox_Icon");
            this.picBox_Icon.Name = "picBox_Icon";
            this.picBox_Icon.TabStop = false;
            // 
            // btn_OK
            // 
            this.btn_OK.AutoResizeWithText = true;
            this.btn_OK.ButtonIcon = null;
            this.btn_OK.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.btn_OK.DocksOnTranslucentParent = false;
            this.btn_OK.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.ForeColor = System.Drawing.Color.White;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.SetTransparency = false;
            this.btn_OK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.label_Desp1);
            this.Controls.Add(this.picBox_Icon);
            this.Name = "UserPrivilege";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Icon)).EndInit();
            this.ResumeLayout(false);

        }

        #region event handler

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Disposing instead of only closing also frees the window handle, so this instance
            // cannot be shown again afterwards.
            this.Dispose();
        }

        #endregion
    }
}
