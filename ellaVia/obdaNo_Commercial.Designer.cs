namespace ellaVia
{
    using System;
    using System.Windows.Forms;
    using Framework.UIComponent;

    public partial class obdaNo_Commercial : ComForm
    {
        // Methods
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(obdaNo_Commercial));
            this.SettingPage = new Framework.UIComponent.TabPage();
            this.label2 = new Framework.UIComponent.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new Framework.UIComponent.Label();
            this.btn_SetPWD = new Framework.UIComponent.Button();
            this.label_Minute = new Framework.UIComponent.Label();
            this.AutoLockTime = new System.Windows.Forms.NumericUpDown();
            this.label_Wait = new Framework.UIComponent.Label();
            this.chkBox_AutoLock = new Framework.UIComponent.CheckBox();
            this.picBox_SepLine_2 = new System.Windows.Forms.PictureBox();
            this.label_AutoLock_Desp1 = new Framework.UIComponent.Label();
            this.txtBox_ShortCut = new Framework.UIComponent.TextBox();
            this.label_Desp_ShortCut_Desp2 = new Framework.UIComponent.Label();
            this.picBox_SepLine_1 = new System.Windows.Forms.PictureBox();
            this.label_Desp_ShortcutKey = new Framework.UIComponent.Label();
            this.AuthPage = new Framework.UIComponent.TabPage();
            this.label_Unauthorized = new Framework.UIComponent.Label();
            this.label_Authorized = new Framework.UIComponent.Label();
            this.label_RSD = new Framework.UIComponent.Label();
            this.btn_Disable = new Framework.UIComponent.Button();
            this.btn_Auth = new Framework.UIComponent.Button();
            this.listView_Devices = new Framework.UIComponent.ListView();
            this.Device_Name = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.label_Desp2 = new System.Windows.Forms.Label();
            this.label_Desp1 = new System.Windows.Forms.Label();
            this.label_Desp3 = new Framework.UIComponent.Label();
            this.DevicePage = new Framework.UIComponent.TabPage();
            this.label_RHD = new Framework.UIComponent.Label();
            this.btn_Apply = new Framework.UIComponent.Button();
            this.label_Desp = new System.Windows.Forms.Label();
            this.picBox_Desp = new System.Windows.Forms.PictureBox();
            this.panel_ParPort = new System.Windows.Forms.Panel();
            this.radBtn_ParPort_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_ParPort_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_SerPort = new System.Windows.Forms.Panel();
            this.radBtn_SerPort_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_SerPort_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_IR = new System.Windows.Forms.Panel();
            this.radBtn_IR_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_IR_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_BT = new System.Windows.Forms.Panel();
            this.radBtn_BT_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_BT_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_Printer = new System.Windows.Forms.Panel();
            this.radBtn_Printer_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_Printer_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_NHD = new System.Windows.Forms.Panel();
            this.radBtn_NHD_RdOnly = new Framework.UIComponent.RadioButton();
            this.radBtn_NHD_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_NHD_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_FPY = new System.Windows.Forms.Panel();
            this.radBtn_FPY_RdOnly = new Framework.UIComponent.RadioButton();
            this.radBtn_FPY_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_FPY_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_ODD = new System.Windows.Forms.Panel();
            this.radBtn_ODD_RdOnly = new Framework.UIComponent.RadioButton();
            this.radBtn_ODD_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_ODD_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_RHD = new System.Windows.Forms.Panel();
            this.radBtn_RHD_RdOnly = new Framework.UIComponent.RadioButton();
            this.radBtn_RHD_Lock = new Framework.UIComponent.RadioButton();
            this.radBtn_RHD_Unlock = new Framework.UIComponent.RadioButton();
            this.panel_AllDevice = new System.Windows.Forms.Panel();
            this.radBtn_AllDevice_Unlock = new Framework.UIComponent.RadioButton();
            this.radBtn_AllDevice_Lock = new Framework.UIComponent.RadioButton();
            this.label_ParPorts = new Framework.UIComponent.Label();
            this.label_SerPorts = new Framework.UIComponent.Label();
            this.label_IR = new Framework.UIComponent.Label();
            this.label_BT = new Framework.UIComponent.Label();
            this.label_Printer = new Framework.UIComponent.Label();
            this.label_NHD = new Framework.UIComponent.Label();
            this.label_FPY = new Framework.UIComponent.Label();
            this.label_ODD = new Framework.UIComponent.Label();
            this.label_AllDevice = new Framework.UIComponent.Label();
            this.picBox_ParPort = new System.Windows.Forms.PictureBox();
            this.picBox_SerPort = new System.Windows.Forms.PictureBox();
            this.picBox_IR = new System.Windows.Forms.PictureBox();
            this.picBox_BT = new System.Windows.Forms.PictureBox();
            this.picBox_Printer = new System.Windows.Forms.PictureBox();
            this.picBox_NHD = new System.Windows.Forms.PictureBox();
            this.picBox_FPY = new System.Windows.Forms.PictureBox();
            this.picBox_ODD = new System.Windows.Forms.PictureBox();
            this.picBox_RHD = new System.Windows.Forms.PictureBox();
            this.picBox_AllDevices = new System.Windows.Forms.PictureBox();
            this.label_Unlock = new Framework.UIComponent.Label();
            this.label_Locked = new Framework.UIComponent.Label();
            this.label_RDOnly = new Framework.UIComponent.Label();
            this.label_DeviceName = new Framework.UIComponent.Label();
            this.label_Settings = new Framework.UIComponent.Label();
            this.label_Authorization = new Framework.UIComponent.Label();
            this.label_Devices = new Framework.UIComponent.Label();
            this.obdaNoTab = new Framework.UIComponent.MainTab();
            this.uiPanel.SuspendLayout();
            this.SettingPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoLockTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SepLine_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SepLine_1)).BeginInit();
            this.AuthPage.SuspendLayout();
            this.DevicePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Desp)).BeginInit();
            this.panel_ParPort.SuspendLayout();
            this.panel_SerPort.SuspendLayout();
            this.panel_IR.SuspendLayout();
            this.panel_BT.SuspendLayout();
            this.panel_Printer.SuspendLayout();
            this.panel_NHD.SuspendLayout();
            this.panel_FPY.SuspendLayout();
            this.panel_ODD.SuspendLayout();
            this.panel_RHD.SuspendLayout();
            this.panel_AllDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_IR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_BT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Printer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_NHD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_FPY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ODD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_RHD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_AllDevices)).BeginInit();
            this.obdaNoTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel
            // 
            this.uiPanel.Controls.Add(this.label_Settings);
            this.uiPanel.Controls.Add(this.label_Authorization);
            this.uiPanel.Controls.Add(this.label_Devices);
            this.uiPanel.Controls.Add(this.obdaNoTab);
            resources.ApplyResources(this.uiPanel, "uiPanel");
            // 
            // SettingPage
            // 
            this.SettingPage.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.SettingPage.Controls.Add(this.label2);
            this.SettingPage.Controls.Add(this.pictureBox1);
            this.SettingPage.Controls.Add(this.label1);
            this.SettingPage.Controls.Add(this.btn_SetPWD);
            this.SettingPage.Controls.Add(this.label_Minute);
            this.SettingPage.Controls.Add(this.AutoLockTime);
            this.SettingPage.Controls.Add(this.label_Wait);
            this.SettingPage.Controls.Add(this.chkBox_AutoLock);
            this.SettingPage.Controls.Add(this.picBox_SepLine_2);
            this.SettingPage.Controls.Add(this.label_AutoLock_Desp1);
            this.SettingPage.Controls.Add(this.txtBox_ShortCut);
            this.SettingPage.Controls.Add(this.label_Desp_ShortCut_Desp2);
            this.SettingPage.Controls.Add(this.picBox_SepLine_1);
            this.SettingPage.Controls.Add(this.label_Desp_ShortcutKey);
            resources.ApplyResources(this.SettingPage, "SettingPage");
            this.SettingPage.Name = "SettingPage";
            this.SettingPage.TabName = null;
            this.SettingPage.VisibleChanged += new System.EventHandler(this.SettingPage_VisibleChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label2.DrawLine = false;
            this.label2.EllipsisWord = false;
            this.label2.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label2.Image = null;
            this.label2.ImageCount = -1;
            this.label2.Name = "label2";
            this.label2.SecondImage = null;
            this.label2.SetTransparency = false;
            this.label2.Sizable = false;
            this.label2.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label2.ThirdImage = null;
            this.label2.ToolTipEnabled = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label1.DrawLine = false;
            this.label1.EllipsisWord = false;
            this.label1.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label1.Image = null;
            this.label1.ImageCount = -1;
            this.label1.Name = "label1";
            this.label1.SecondImage = null;
            this.label1.SetTransparency = false;
            this.label1.Sizable = false;
            this.label1.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label1.ThirdImage = null;
            this.label1.ToolTipEnabled = true;
            // 
            // btn_SetPWD
            // 
            this.btn_SetPWD.AutoResizeWithText = true;
            this.btn_SetPWD.ButtonIcon = null;
            this.btn_SetPWD.DisableTextColor = System.Drawing.Color.FromArgb(((int)(90)), ((int)(90)), ((int)(90)));
            this.btn_SetPWD.DocksOnTranslucentParent = false;
            this.btn_SetPWD.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_SetPWD, "btn_SetPWD");
            this.btn_SetPWD.ForeColor = System.Drawing.Color.White;
            this.btn_SetPWD.Name = "btn_SetPWD";
            this.btn_SetPWD.SetTransparency = false;
            this.btn_SetPWD.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btn_SetPWD.UseVisualStyleBackColor = true;
            this.btn_SetPWD.Click += new System.EventHandler(this.btn_SetPWD_Click);
            // 
            // label_Minute
            // 
            resources.ApplyResources(this.label_Minute, "label_Minute");
            this.label_Minute.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_Minute.DrawLine = false;
            this.label_Minute.EllipsisWord = false;
            this.label_Minute.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Minute.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Minute.Image = null;
            this.label_Minute.ImageCount = -1;
            this.label_Minute.Name = "label_Minute";
            this.label_Minute.SecondImage = null;
            this.label_Minute.SetTransparency = false;
            this.label_Minute.Sizable = false;
            this.label_Minute.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Minute.ThirdImage = null;
            this.label_Minute.ToolTipEnabled = true;
            // 
            // AutoLockTime
            // 
            resources.ApplyResources(this.AutoLockTime, "AutoLockTime");
            this.AutoLockTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AutoLockTime.Name = "AutoLockTime";
            this.AutoLockTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AutoLockTime.ValueChanged += new System.EventHandler(this.AutoLockTime_ValueChanged);
            // 
            // label_Wait
            // 
            this.label_Wait.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_Wait.DrawLine = false;
            this.label_Wait.EllipsisWord = false;
            this.label_Wait.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Wait, "label_Wait");
            this.label_Wait.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Wait.Image = null;
            this.label_Wait.ImageCount = -1;
            this.label_Wait.Name = "label_Wait";
            this.label_Wait.SecondImage = null;
            this.label_Wait.SetTransparency = false;
            this.label_Wait.Sizable = false;
            this.label_Wait.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Wait.ThirdImage = null;
            this.label_Wait.ToolTipEnabled = true;
            // 
            // chkBox_AutoLock
            // 
            this.chkBox_AutoLock.AutoResize = false;
            this.chkBox_AutoLock.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.chkBox_AutoLock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.chkBox_AutoLock, "chkBox_AutoLock");
            this.chkBox_AutoLock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.chkBox_AutoLock.Name = "chkBox_AutoLock";
            this.chkBox_AutoLock.UseVisualStyleBackColor = true;
            this.chkBox_AutoLock.Enter += new System.EventHandler(this.chkBox_AutoLock_Enter);
            this.chkBox_AutoLock.CheckedChanged += new System.EventHandler(this.chkBox_AutoLock_CheckedChanged);
            // 
            // picBox_SepLine_2
            // 
            this.picBox_SepLine_2.BackColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.picBox_SepLine_2, "picBox_SepLine_2");
            this.picBox_SepLine_2.Name = "picBox_SepLine_2";
            this.picBox_SepLine_2.TabStop = false;
            // 
            // label_AutoLock_Desp1
            // 
            this.label_AutoLock_Desp1.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_AutoLock_Desp1.DrawLine = false;
            this.label_AutoLock_Desp1.EllipsisWord = false;
            this.label_AutoLock_Desp1.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_AutoLock_Desp1, "label_AutoLock_Desp1");
            this.label_AutoLock_Desp1.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_AutoLock_Desp1.Image = null;
            this.label_AutoLock_Desp1.ImageCount = -1;
            this.label_AutoLock_Desp1.Name = "label_AutoLock_Desp1";
            this.label_AutoLock_Desp1.SecondImage = null;
            this.label_AutoLock_Desp1.SetTransparency = false;
            this.label_AutoLock_Desp1.Sizable = false;
            this.label_AutoLock_Desp1.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_AutoLock_Desp1.ThirdImage = null;
            this.label_AutoLock_Desp1.ToolTipEnabled = true;
            // 
            // txtBox_ShortCut
            // 
            resources.ApplyResources(this.txtBox_ShortCut, "txtBox_ShortCut");
            this.txtBox_ShortCut.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.txtBox_ShortCut.Name = "txtBox_ShortCut";
            this.txtBox_ShortCut.Enter += new System.EventHandler(this.txtBox_ShortCut_Enter);
            this.txtBox_ShortCut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBox_ShortCut_KeyUp);
            this.txtBox_ShortCut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_ShortCut_KeyDown);
            // 
            // label_Desp_ShortCut_Desp2
            // 
            this.label_Desp_ShortCut_Desp2.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_Desp_ShortCut_Desp2.DrawLine = false;
            this.label_Desp_ShortCut_Desp2.EllipsisWord = true;
            this.label_Desp_ShortCut_Desp2.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Desp_ShortCut_Desp2, "label_Desp_ShortCut_Desp2");
            this.label_Desp_ShortCut_Desp2.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Desp_ShortCut_Desp2.Image = null;
            this.label_Desp_ShortCut_Desp2.ImageCount = -1;
            this.label_Desp_ShortCut_Desp2.Name = "label_Desp_ShortCut_Desp2";
            this.label_Desp_ShortCut_Desp2.SecondImage = null;
            this.label_Desp_ShortCut_Desp2.SetTransparency = false;
            this.label_Desp_ShortCut_Desp2.Sizable = true;
            this.label_Desp_ShortCut_Desp2.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Desp_ShortCut_Desp2.ThirdImage = null;
            this.label_Desp_ShortCut_Desp2.ToolTipEnabled = true;
            // 
            // picBox_SepLine_1
            // 
            this.picBox_SepLine_1.BackColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.picBox_SepLine_1, "picBox_SepLine_1");
            this.picBox_SepLine_1.Name = "picBox_SepLine_1";
            this.picBox_SepLine_1.TabStop = false;
            // 
            // label_Desp_ShortcutKey
            // 
            resources.ApplyResources(this.label_Desp_ShortcutKey, "label_Desp_ShortcutKey");
            this.label_Desp_ShortcutKey.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_Desp_ShortcutKey.DrawLine = false;
            this.label_Desp_ShortcutKey.EllipsisWord = false;
            this.label_Desp_ShortcutKey.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Desp_ShortcutKey.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Desp_ShortcutKey.Image = null;
            this.label_Desp_ShortcutKey.ImageCount = -1;
            this.label_Desp_ShortcutKey.Name = "label_Desp_ShortcutKey";
            this.label_Desp_ShortcutKey.SecondImage = null;
            this.label_Desp_ShortcutKey.SetTransparency = false;
            this.label_Desp_ShortcutKey.Sizable = false;
            this.label_Desp_ShortcutKey.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Desp_ShortcutKey.ThirdImage = null;
            this.label_Desp_ShortcutKey.ToolTipEnabled = true;
            // 
            // AuthPage
            // 
            resources.ApplyResources(this.AuthPage, "AuthPage");
            this.AuthPage.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.AuthPage.Controls.Add(this.label_Unauthorized);
            this.AuthPage.Controls.Add(this.label_Authorized);
            this.AuthPage.Controls.Add(this.label_RSD);
            this.AuthPage.Controls.Add(this.btn_Disable);
            this.AuthPage.Controls.Add(this.btn_Auth);
            this.AuthPage.Controls.Add(this.listView_Devices);
            this.AuthPage.Controls.Add(this.label_Desp2);
            this.AuthPage.Controls.Add(this.label_Desp1);
            this.AuthPage.Controls.Add(this.label_Desp3);
            this.AuthPage.Name = "AuthPage";
            this.AuthPage.TabName = null;
            // 
            // label_Unauthorized
            // 
            resources.ApplyResources(this.label_Unauthorized, "label_Unauthorized");
            this.label_Unauthorized.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_Unauthorized.DrawLine = false;
            this.label_Unauthorized.EllipsisWord = false;
            this.label_Unauthorized.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Unauthorized.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Unauthorized.Image = null;
            this.label_Unauthorized.ImageCount = -1;
            this.label_Unauthorized.Name = "label_Unauthorized";
            this.label_Unauthorized.SecondImage = null;
            this.label_Unauthorized.SetTransparency = false;
            this.label_Unauthorized.Sizable = false;
            this.label_Unauthorized.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Unauthorized.ThirdImage = null;
            this.label_Unauthorized.ToolTipEnabled = true;
            // 
            // label_Authorized
            // 
            resources.ApplyResources(this.label_Authorized, "label_Authorized");
            this.label_Authorized.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_Authorized.DrawLine = false;
            this.label_Authorized.EllipsisWord = false;
            this.label_Authorized.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Authorized.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Authorized.Image = null;
            this.label_Authorized.ImageCount = -1;
            this.label_Authorized.Name = "label_Authorized";
            this.label_Authorized.SecondImage = null;
            this.label_Authorized.SetTransparency = false;
            this.label_Authorized.Sizable = false;
            this.label_Authorized.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Authorized.ThirdImage = null;
            this.label_Authorized.ToolTipEnabled = true;
            // 
            // label_RSD
            // 
            resources.ApplyResources(this.label_RSD, "label_RSD");
            this.label_RSD.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_RSD.DrawLine = false;
            this.label_RSD.EllipsisWord = false;
            this.label_RSD.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_RSD.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_RSD.Image = null;
            this.label_RSD.ImageCount = -1;
            this.label_RSD.Name = "label_RSD";
            this.label_RSD.SecondImage = null;
            this.label_RSD.SetTransparency = false;
            this.label_RSD.Sizable = false;
            this.label_RSD.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_RSD.ThirdImage = null;
            this.label_RSD.ToolTipEnabled = true;
            // 
            // btn_Disable
            // 
            this.btn_Disable.AutoResizeWithText = true;
            this.btn_Disable.ButtonIcon = null;
            this.btn_Disable.DisableTextColor = System.Drawing.Color.FromArgb(((int)(90)), ((int)(90)), ((int)(90)));
            this.btn_Disable.DocksOnTranslucentParent = false;
            this.btn_Disable.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_Disable, "btn_Disable");
            this.btn_Disable.ForeColor = System.Drawing.Color.White;
            this.btn_Disable.Name = "btn_Disable";
            this.btn_Disable.SetTransparency = false;
            this.btn_Disable.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btn_Disable.UseVisualStyleBackColor = true;
            this.btn_Disable.Click += new System.EventHandler(this.btn_Disable_Click);
            // 
            // btn_Auth
            // 
            this.btn_Auth.AutoResizeWithText = true;
            this.btn_Auth.ButtonIcon = null;
            this.btn_Auth.DisableTextColor = System.Drawing.Color.FromArgb(((int)(90)), ((int)(90)), ((int)(90)));
            this.btn_Auth.DocksOnTranslucentParent = false;
            this.btn_Auth.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_Auth, "btn_Auth");
            this.btn_Auth.ForeColor = System.Drawing.Color.White;
            this.btn_Auth.Name = "btn_Auth";
            this.btn_Auth.SetTransparency = false;
            this.btn_Auth.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btn_Auth.UseVisualStyleBackColor = true;
            this.btn_Auth.Click += new System.EventHandler(this.btn_Auth_Click);
            // 
            // listView_Devices
            // 
            this.listView_Devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Device_Name,
            this.Status});
            this.listView_Devices.ColumnSplitter = true;
            this.listView_Devices.CustomBackgroundColor1 = System.Drawing.Color.FromArgb(((int)(230)), ((int)(230)), ((int)(230)));
            this.listView_Devices.CustomBackgroundColor2 = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            resources.ApplyResources(this.listView_Devices, "listView_Devices");
            this.listView_Devices.FullRowSelect = true;
            this.listView_Devices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Devices.IsCustomBackground = true;
            this.listView_Devices.MultiSelect = false;
            this.listView_Devices.Name = "listView_Devices";
            this.listView_Devices.UseCompatibleStateImageBehavior = false;
            this.listView_Devices.View = System.Windows.Forms.View.Details;
            this.listView_Devices.SelectedIndexChanged += new System.EventHandler(this.listView_Devices_SelectedIndexChanged);
            // 
            // Device_Name
            // 
            resources.ApplyResources(this.Device_Name, "Device_Name");
            // 
            // Status
            // 
            resources.ApplyResources(this.Status, "Status");
            // 
            // label_Desp2
            // 
            this.label_Desp2.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            resources.ApplyResources(this.label_Desp2, "label_Desp2");
            this.label_Desp2.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Desp2.Name = "label_Desp2";
            // 
            // label_Desp1
            // 
            this.label_Desp1.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            resources.ApplyResources(this.label_Desp1, "label_Desp1");
            this.label_Desp1.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Desp1.Name = "label_Desp1";
            // 
            // label_Desp3
            // 
            this.label_Desp3.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.label_Desp3.DrawLine = false;
            this.label_Desp3.EllipsisWord = false;
            this.label_Desp3.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Desp3, "label_Desp3");
            this.label_Desp3.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Desp3.Image = null;
            this.label_Desp3.ImageCount = -1;
            this.label_Desp3.Name = "label_Desp3";
            this.label_Desp3.SecondImage = null;
            this.label_Desp3.SetTransparency = false;
            this.label_Desp3.Sizable = false;
            this.label_Desp3.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Desp3.ThirdImage = null;
            this.label_Desp3.ToolTipEnabled = true;
            // 
            // DevicePage
            // 
            this.DevicePage.BackColor = System.Drawing.Color.FromArgb(((int)(246)), ((int)(246)), ((int)(246)));
            this.DevicePage.Controls.Add(this.label_RHD);
            this.DevicePage.Controls.Add(this.btn_Apply);
            this.DevicePage.Controls.Add(this.label_Desp);
            this.DevicePage.Controls.Add(this.picBox_Desp);
            this.DevicePage.Controls.Add(this.panel_ParPort);
            this.DevicePage.Controls.Add(this.panel_SerPort);
            this.DevicePage.Controls.Add(this.panel_IR);
            this.DevicePage.Controls.Add(this.panel_BT);
            this.DevicePage.Controls.Add(this.panel_Printer);
            this.DevicePage.Controls.Add(this.panel_NHD);
            this.DevicePage.Controls.Add(this.panel_FPY);
            this.DevicePage.Controls.Add(this.panel_ODD);
            this.DevicePage.Controls.Add(this.panel_RHD);
            this.DevicePage.Controls.Add(this.panel_AllDevice);
            this.DevicePage.Controls.Add(this.label_ParPorts);
            this.DevicePage.Controls.Add(this.label_SerPorts);
            this.DevicePage.Controls.Add(this.label_IR);
            this.DevicePage.Controls.Add(this.label_BT);
            this.DevicePage.Controls.Add(this.label_Printer);
            this.DevicePage.Controls.Add(this.label_NHD);
            this.DevicePage.Controls.Add(this.label_FPY);
            this.DevicePage.Controls.Add(this.label_ODD);
            this.DevicePage.Controls.Add(this.label_AllDevice);
            this.DevicePage.Controls.Add(this.picBox_ParPort);
            this.DevicePage.Controls.Add(this.picBox_SerPort);
            this.DevicePage.Controls.Add(this.picBox_IR);
            this.DevicePage.Controls.Add(this.picBox_BT);
            this.DevicePage.Controls.Add(this.picBox_Printer);
            this.DevicePage.Controls.Add(this.picBox_NHD);
            this.DevicePage.Controls.Add(this.picBox_FPY);
            this.DevicePage.Controls.Add(this.picBox_ODD);
            this.DevicePage.Controls.Add(this.picBox_RHD);
            this.DevicePage.Controls.Add(this.picBox_AllDevices);
            this.DevicePage.Controls.Add(this.label_Unlock);
            this.DevicePage.Controls.Add(this.label_Locked);
            this.DevicePage.Controls.Add(this.label_RDOnly);
            this.DevicePage.Controls.Add(this.label_DeviceName);
            resources.ApplyResources(this.DevicePage, "DevicePage");
            this.DevicePage.Name = "DevicePage";
            this.DevicePage.TabName = null;
            this.DevicePage.Enter += new System.EventHandler(this.DevicePage_Enter);
            this.DevicePage.VisibleChanged += new System.EventHandler(this.DevicePage_VisibleChanged);
            this.DevicePage.MouseLeave += new System.EventHandler(this.DevicePage_MouseLeave);
            this.DevicePage.Leave += new System.EventHandler(this.DevicePage_Leave);
            this.DevicePage.MouseHover += new System.EventHandler(this.DevicePage_MouseHover);
            this.DevicePage.EnabledChanged += new System.EventHandler(this.DevicePage_EnabledChanged);
            // 
            // label_RHD
            // 
            this.label_RHD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_RHD.DrawLine = false;
            this.label_RHD.EllipsisWord = false;
            this.label_RHD.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_RHD, "label_RHD");
            this.label_RHD.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_RHD.Image = null;
            this.label_RHD.ImageCount = -1;
            this.label_RHD.Name = "label_RHD";
            this.label_RHD.SecondImage = null;
            this.label_RHD.SetTransparency = false;
            this.label_RHD.Sizable = false;
            this.label_RHD.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_RHD.ThirdImage = null;
            this.label_RHD.ToolTipEnabled = true;
            // 
            // btn_Apply
            // 
            this.btn_Apply.AutoResizeWithText = true;
            this.btn_Apply.ButtonIcon = null;
            this.btn_Apply.DisableTextColor = System.Drawing.Color.FromArgb(((int)(90)), ((int)(90)), ((int)(90)));
            this.btn_Apply.DocksOnTranslucentParent = false;
            this.btn_Apply.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_Apply, "btn_Apply");
            this.btn_Apply.ForeColor = System.Drawing.Color.White;
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.SetTransparency = false;
            this.btn_Apply.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btn_Apply.UseVisualStyleBackColor = true;
            this.btn_Apply.Click += new System.EventHandler(this.btn_Apply_Click);
            // 
            // label_Desp
            // 
            this.label_Desp.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.label_Desp, "label_Desp");
            this.label_Desp.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Desp.Name = "label_Desp";
            // 
            // picBox_Desp
            // 
            this.picBox_Desp.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_Desp, "picBox_Desp");
            this.picBox_Desp.Name = "picBox_Desp";
            this.picBox_Desp.TabStop = false;
            // 
            // panel_ParPort
            // 
            this.panel_ParPort.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_ParPort.Controls.Add(this.radBtn_ParPort_Lock);
            this.panel_ParPort.Controls.Add(this.radBtn_ParPort_Unlock);
            resources.ApplyResources(this.panel_ParPort, "panel_ParPort");
            this.panel_ParPort.Name = "panel_ParPort";
            // 
            // radBtn_ParPort_Lock
            // 
            this.radBtn_ParPort_Lock.AutoResize = false;
            this.radBtn_ParPort_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_ParPort_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_ParPort_Lock, "radBtn_ParPort_Lock");
            this.radBtn_ParPort_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_ParPort_Lock.Name = "radBtn_ParPort_Lock";
            this.radBtn_ParPort_Lock.TabStop = true;
            this.radBtn_ParPort_Lock.UseVisualStyleBackColor = false;
            this.radBtn_ParPort_Lock.CheckedChanged += new System.EventHandler(this.radioButton_ParPort_CheckedChanged);
            // 
            // radBtn_ParPort_Unlock
            // 
            this.radBtn_ParPort_Unlock.AutoResize = false;
            this.radBtn_ParPort_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_ParPort_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_ParPort_Unlock, "radBtn_ParPort_Unlock");
            this.radBtn_ParPort_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_ParPort_Unlock.Name = "radBtn_ParPort_Unlock";
            this.radBtn_ParPort_Unlock.TabStop = true;
            this.radBtn_ParPort_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_ParPort_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_ParPort_CheckedChanged);
            // 
            // panel_SerPort
            // 
            this.panel_SerPort.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_SerPort.Controls.Add(this.radBtn_SerPort_Lock);
            this.panel_SerPort.Controls.Add(this.radBtn_SerPort_Unlock);
            resources.ApplyResources(this.panel_SerPort, "panel_SerPort");
            this.panel_SerPort.Name = "panel_SerPort";
            // 
            // radBtn_SerPort_Lock
            // 
            this.radBtn_SerPort_Lock.AutoResize = false;
            this.radBtn_SerPort_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_SerPort_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_SerPort_Lock, "radBtn_SerPort_Lock");
            this.radBtn_SerPort_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_SerPort_Lock.Name = "radBtn_SerPort_Lock";
            this.radBtn_SerPort_Lock.TabStop = true;
            this.radBtn_SerPort_Lock.UseVisualStyleBackColor = false;
            this.radBtn_SerPort_Lock.CheckedChanged += new System.EventHandler(this.radioButton_SerPort_CheckedChanged);
            // 
            // radBtn_SerPort_Unlock
            // 
            this.radBtn_SerPort_Unlock.AutoResize = false;
            this.radBtn_SerPort_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_SerPort_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_SerPort_Unlock, "radBtn_SerPort_Unlock");
            this.radBtn_SerPort_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_SerPort_Unlock.Name = "radBtn_SerPort_Unlock";
            this.radBtn_SerPort_Unlock.TabStop = true;
            this.radBtn_SerPort_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_SerPort_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_SerPort_CheckedChanged);
            // 
            // panel_IR
            // 
            this.panel_IR.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_IR.Controls.Add(this.radBtn_IR_Lock);
            this.panel_IR.Controls.Add(this.radBtn_IR_Unlock);
            resources.ApplyResources(this.panel_IR, "panel_IR");
            this.panel_IR.Name = "panel_IR";
            // 
            // radBtn_IR_Lock
            // 
            this.radBtn_IR_Lock.AutoResize = false;
            this.radBtn_IR_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_IR_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_IR_Lock, "radBtn_IR_Lock");
            this.radBtn_IR_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_IR_Lock.Name = "radBtn_IR_Lock";
            this.radBtn_IR_Lock.TabStop = true;
            this.radBtn_IR_Lock.UseVisualStyleBackColor = false;
            this.radBtn_IR_Lock.CheckedChanged += new System.EventHandler(this.radioButton_IR_CheckedChanged);
            // 
            // radBtn_IR_Unlock
            // 
            this.radBtn_IR_Unlock.AutoResize = false;
            this.radBtn_IR_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_IR_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_IR_Unlock, "radBtn_IR_Unlock");
            this.radBtn_IR_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_IR_Unlock.Name = "radBtn_IR_Unlock";
            this.radBtn_IR_Unlock.TabStop = true;
            this.radBtn_IR_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_IR_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_IR_CheckedChanged);
            // 
            // panel_BT
            // 
            this.panel_BT.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_BT.Controls.Add(this.radBtn_BT_Lock);
            this.panel_BT.Controls.Add(this.radBtn_BT_Unlock);
            resources.ApplyResources(this.panel_BT, "panel_BT");
            this.panel_BT.Name = "panel_BT";
            // 
            // radBtn_BT_Lock
            // 
            this.radBtn_BT_Lock.AutoResize = false;
            this.radBtn_BT_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_BT_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_BT_Lock, "radBtn_BT_Lock");
            this.radBtn_BT_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_BT_Lock.Name = "radBtn_BT_Lock";
            this.radBtn_BT_Lock.TabStop = true;
            this.radBtn_BT_Lock.UseVisualStyleBackColor = false;
            this.radBtn_BT_Lock.CheckedChanged += new System.EventHandler(this.radioButton_BT_CheckedChanged);
            // 
            // radBtn_BT_Unlock
            // 
            this.radBtn_BT_Unlock.AutoResize = false;
            this.radBtn_BT_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_BT_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_BT_Unlock, "radBtn_BT_Unlock");
            this.radBtn_BT_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_BT_Unlock.Name = "radBtn_BT_Unlock";
            this.radBtn_BT_Unlock.TabStop = true;
            this.radBtn_BT_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_BT_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_BT_CheckedChanged);
            // 
            // panel_Printer
            // 
            this.panel_Printer.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_Printer.Controls.Add(this.radBtn_Printer_Lock);
            this.panel_Printer.Controls.Add(this.radBtn_Printer_Unlock);
            resources.ApplyResources(this.panel_Printer, "panel_Printer");
            this.panel_Printer.Name = "panel_Printer";
            // 
            // radBtn_Printer_Lock
            // 
            this.radBtn_Printer_Lock.AutoResize = false;
            this.radBtn_Printer_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_Printer_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_Printer_Lock, "radBtn_Printer_Lock");
            this.radBtn_Printer_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_Printer_Lock.Name = "radBtn_Printer_Lock";
            this.radBtn_Printer_Lock.TabStop = true;
            this.radBtn_Printer_Lock.UseVisualStyleBackColor = false;
            this.radBtn_Printer_Lock.CheckedChanged += new System.EventHandler(this.radioButton_Printer_CheckedChanged);
            // 
            // radBtn_Printer_Unlock
            // 
            this.radBtn_Printer_Unlock.AutoResize = false;
            this.radBtn_Printer_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_Printer_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_Printer_Unlock, "radBtn_Printer_Unlock");
            this.radBtn_Printer_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_Printer_Unlock.Name = "radBtn_Printer_Unlock";
            this.radBtn_Printer_Unlock.TabStop = true;
            this.radBtn_Printer_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_Printer_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_Printer_CheckedChanged);
            // 
            // panel_NHD
            // 
            this.panel_NHD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_NHD.Controls.Add(this.radBtn_NHD_RdOnly);
            this.panel_NHD.Controls.Add(this.radBtn_NHD_Lock);
            this.panel_NHD.Controls.Add(this.radBtn_NHD_Unlock);
            resources.ApplyResources(this.panel_NHD, "panel_NHD");
            this.panel_NHD.Name = "panel_NHD";
            // 
            // radBtn_NHD_RdOnly
            // 
            this.radBtn_NHD_RdOnly.AutoResize = false;
            this.radBtn_NHD_RdOnly.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_NHD_RdOnly.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_NHD_RdOnly, "radBtn_NHD_RdOnly");
            this.radBtn_NHD_RdOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_NHD_RdOnly.Name = "radBtn_NHD_RdOnly";
            this.radBtn_NHD_RdOnly.TabStop = true;
            this.radBtn_NHD_RdOnly.UseVisualStyleBackColor = false;
            this.radBtn_NHD_RdOnly.CheckedChanged += new System.EventHandler(this.radioButton_NHD_CheckedChanged);
            // 
            // radBtn_NHD_Lock
            // 
            this.radBtn_NHD_Lock.AutoResize = false;
            this.radBtn_NHD_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_NHD_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_NHD_Lock, "radBtn_NHD_Lock");
            this.radBtn_NHD_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_NHD_Lock.Name = "radBtn_NHD_Lock";
            this.radBtn_NHD_Lock.TabStop = true;
            this.radBtn_NHD_Lock.UseVisualStyleBackColor = false;
            this.radBtn_NHD_Lock.CheckedChanged += new System.EventHandler(this.radioButton_NHD_CheckedChanged);
            // 
            // radBtn_NHD_Unlock
            // 
            this.radBtn_NHD_Unlock.AutoResize = false;
            this.radBtn_NHD_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_NHD_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_NHD_Unlock, "radBtn_NHD_Unlock");
            this.radBtn_NHD_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_NHD_Unlock.Name = "radBtn_NHD_Unlock";
            this.radBtn_NHD_Unlock.TabStop = true;
            this.radBtn_NHD_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_NHD_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_NHD_CheckedChanged);
            // 
            // panel_FPY
            // 
            this.panel_FPY.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_FPY.Controls.Add(this.radBtn_FPY_RdOnly);
            this.panel_FPY.Controls.Add(this.radBtn_FPY_Lock);
            this.panel_FPY.Controls.Add(this.radBtn_FPY_Unlock);
            resources.ApplyResources(this.panel_FPY, "panel_FPY");
            this.panel_FPY.Name = "panel_FPY";
            // 
            // radBtn_FPY_RdOnly
            // 
            this.radBtn_FPY_RdOnly.AutoResize = false;
            this.radBtn_FPY_RdOnly.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_FPY_RdOnly.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_FPY_RdOnly, "radBtn_FPY_RdOnly");
            this.radBtn_FPY_RdOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_FPY_RdOnly.Name = "radBtn_FPY_RdOnly";
            this.radBtn_FPY_RdOnly.TabStop = true;
            this.radBtn_FPY_RdOnly.UseVisualStyleBackColor = false;
            this.radBtn_FPY_RdOnly.CheckedChanged += new System.EventHandler(this.radioButton_FPY_CheckedChanged);
            // 
            // radBtn_FPY_Lock
            // 
            this.radBtn_FPY_Lock.AutoResize = false;
            this.radBtn_FPY_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_FPY_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_FPY_Lock, "radBtn_FPY_Lock");
            this.radBtn_FPY_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_FPY_Lock.Name = "radBtn_FPY_Lock";
            this.radBtn_FPY_Lock.TabStop = true;
            this.radBtn_FPY_Lock.UseVisualStyleBackColor = false;
            this.radBtn_FPY_Lock.CheckedChanged += new System.EventHandler(this.radioButton_FPY_CheckedChanged);
            // 
            // radBtn_FPY_Unlock
            // 
            this.radBtn_FPY_Unlock.AutoResize = false;
            this.radBtn_FPY_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_FPY_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_FPY_Unlock, "radBtn_FPY_Unlock");
            this.radBtn_FPY_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_FPY_Unlock.Name = "radBtn_FPY_Unlock";
            this.radBtn_FPY_Unlock.TabStop = true;
            this.radBtn_FPY_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_FPY_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_FPY_CheckedChanged);
            // 
            // panel_ODD
            // 
            this.panel_ODD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_ODD.Controls.Add(this.radBtn_ODD_RdOnly);
            this.panel_ODD.Controls.Add(this.radBtn_ODD_Lock);
            this.panel_ODD.Controls.Add(this.radBtn_ODD_Unlock);
            resources.ApplyResources(this.panel_ODD, "panel_ODD");
            this.panel_ODD.Name = "panel_ODD";
            // 
            // radBtn_ODD_RdOnly
            // 
            this.radBtn_ODD_RdOnly.AutoResize = false;
            this.radBtn_ODD_RdOnly.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_ODD_RdOnly.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_ODD_RdOnly, "radBtn_ODD_RdOnly");
            this.radBtn_ODD_RdOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_ODD_RdOnly.Name = "radBtn_ODD_RdOnly";
            this.radBtn_ODD_RdOnly.TabStop = true;
            this.radBtn_ODD_RdOnly.UseVisualStyleBackColor = false;
            this.radBtn_ODD_RdOnly.CheckedChanged += new System.EventHandler(this.radioButton_ODD_CheckedChanged);
            // 
            // radBtn_ODD_Lock
            // 
            this.radBtn_ODD_Lock.AutoResize = false;
            this.radBtn_ODD_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_ODD_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_ODD_Lock, "radBtn_ODD_Lock");
            this.radBtn_ODD_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_ODD_Lock.Name = "radBtn_ODD_Lock";
            this.radBtn_ODD_Lock.TabStop = true;
            this.radBtn_ODD_Lock.UseVisualStyleBackColor = false;
            this.radBtn_ODD_Lock.CheckedChanged += new System.EventHandler(this.radioButton_ODD_CheckedChanged);
            // 
            // radBtn_ODD_Unlock
            // 
            this.radBtn_ODD_Unlock.AutoResize = false;
            this.radBtn_ODD_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_ODD_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_ODD_Unlock, "radBtn_ODD_Unlock");
            this.radBtn_ODD_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_ODD_Unlock.Name = "radBtn_ODD_Unlock";
            this.radBtn_ODD_Unlock.TabStop = true;
            this.radBtn_ODD_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_ODD_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_ODD_CheckedChanged);
            // 
            // panel_RHD
            // 
            this.panel_RHD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.panel_RHD.Controls.Add(this.radBtn_RHD_RdOnly);
            this.panel_RHD.Controls.Add(this.radBtn_RHD_Lock);
            this.panel_RHD.Controls.Add(this.radBtn_RHD_Unlock);
            resources.ApplyResources(this.panel_RHD, "panel_RHD");
            this.panel_RHD.Name = "panel_RHD";
            // 
            // radBtn_RHD_RdOnly
            // 
            this.radBtn_RHD_RdOnly.AutoResize = false;
            this.radBtn_RHD_RdOnly.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_RHD_RdOnly.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_RHD_RdOnly, "radBtn_RHD_RdOnly");
            this.radBtn_RHD_RdOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_RHD_RdOnly.Name = "radBtn_RHD_RdOnly";
            this.radBtn_RHD_RdOnly.TabStop = true;
            this.radBtn_RHD_RdOnly.UseVisualStyleBackColor = false;
            this.radBtn_RHD_RdOnly.CheckedChanged += new System.EventHandler(this.radioButton_RHD_CheckedChanged);
            // 
            // radBtn_RHD_Lock
            // 
            this.radBtn_RHD_Lock.AutoResize = false;
            this.radBtn_RHD_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_RHD_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_RHD_Lock, "radBtn_RHD_Lock");
            this.radBtn_RHD_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_RHD_Lock.Name = "radBtn_RHD_Lock";
            this.radBtn_RHD_Lock.TabStop = true;
            this.radBtn_RHD_Lock.UseVisualStyleBackColor = false;
            this.radBtn_RHD_Lock.CheckedChanged += new System.EventHandler(this.radioButton_RHD_CheckedChanged);
            // 
            // radBtn_RHD_Unlock
            // 
            this.radBtn_RHD_Unlock.AutoResize = false;
            this.radBtn_RHD_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.radBtn_RHD_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_RHD_Unlock, "radBtn_RHD_Unlock");
            this.radBtn_RHD_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_RHD_Unlock.Name = "radBtn_RHD_Unlock";
            this.radBtn_RHD_Unlock.TabStop = true;
            this.radBtn_RHD_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_RHD_Unlock.CheckedChanged += new System.EventHandler(this.radioButton_RHD_CheckedChanged); 
            // 
            // panel_AllDevice
            // 
            this.panel_AllDevice.BackColor = System.Drawing.Color.FromArgb(((int)(234)), ((int)(239)), ((int)(242)));
            this.panel_AllDevice.Controls.Add(this.radBtn_AllDevice_Unlock);
            this.panel_AllDevice.Controls.Add(this.radBtn_AllDevice_Lock);
            resources.ApplyResources(this.panel_AllDevice, "panel_AllDevice");
            this.panel_AllDevice.Name = "panel_AllDevice";
            // 
            // radBtn_AllDevice_Unlock
            // 
            this.radBtn_AllDevice_Unlock.AutoResize = false;
            this.radBtn_AllDevice_Unlock.BackColor = System.Drawing.Color.FromArgb(((int)(234)), ((int)(239)), ((int)(242)));
            this.radBtn_AllDevice_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_AllDevice_Unlock, "radBtn_AllDevice_Unlock");
            this.radBtn_AllDevice_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_AllDevice_Unlock.Name = "radBtn_AllDevice_Unlock";
            this.radBtn_AllDevice_Unlock.TabStop = true;
            this.radBtn_AllDevice_Unlock.UseVisualStyleBackColor = false;
            this.radBtn_AllDevice_Unlock.Click += new System.EventHandler(this.radBtn_AllDevice_Unlock_Click);
            this.radBtn_AllDevice_Unlock.CheckedChanged += new System.EventHandler(this.radBtn_AllDevice_Unlock_CheckedChanged);
            // 
            // radBtn_AllDevice_Lock
            // 
            this.radBtn_AllDevice_Lock.AutoResize = false;
            this.radBtn_AllDevice_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(234)), ((int)(239)), ((int)(242)));
            this.radBtn_AllDevice_Lock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.radBtn_AllDevice_Lock, "radBtn_AllDevice_Lock");
            this.radBtn_AllDevice_Lock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.radBtn_AllDevice_Lock.Name = "radBtn_AllDevice_Lock";
            this.radBtn_AllDevice_Lock.TabStop = true;
            this.radBtn_AllDevice_Lock.UseVisualStyleBackColor = false;
            this.radBtn_AllDevice_Lock.Click += new System.EventHandler(this.radBtn_AllDevice_Lock_Click);
            this.radBtn_AllDevice_Lock.CheckedChanged += new System.EventHandler(this.radBtn_AllDevice_Lock_CheckedChanged);
            // 
            // label_ParPorts
            // 
            this.label_ParPorts.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_ParPorts.DrawLine = false;
            this.label_ParPorts.EllipsisWord = false;
            this.label_ParPorts.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_ParPorts, "label_ParPorts");
            this.label_ParPorts.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_ParPorts.Image = null;
            this.label_ParPorts.ImageCount = -1;
            this.label_ParPorts.Name = "label_ParPorts";
            this.label_ParPorts.SecondImage = null;
            this.label_ParPorts.SetTransparency = false;
            this.label_ParPorts.Sizable = false;
            this.label_ParPorts.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_ParPorts.ThirdImage = null;
            this.label_ParPorts.ToolTipEnabled = true;
            // 
            // label_SerPorts
            // 
            this.label_SerPorts.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_SerPorts.DrawLine = false;
            this.label_SerPorts.EllipsisWord = false;
            this.label_SerPorts.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_SerPorts, "label_SerPorts");
            this.label_SerPorts.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_SerPorts.Image = null;
            this.label_SerPorts.ImageCount = -1;
            this.label_SerPorts.Name = "label_SerPorts";
            this.label_SerPorts.SecondImage = null;
            this.label_SerPorts.SetTransparency = false;
            this.label_SerPorts.Sizable = false;
            this.label_SerPorts.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_SerPorts.ThirdImage = null;
            this.label_SerPorts.ToolTipEnabled = true;
            // 
            // label_IR
            // 
            this.label_IR.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_IR.DrawLine = false;
            this.label_IR.EllipsisWord = false;
            this.label_IR.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_IR, "label_IR");
            this.label_IR.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_IR.Image = null;
            this.label_IR.ImageCount = -1;
            this.label_IR.Name = "label_IR";
            this.label_IR.SecondImage = null;
            this.label_IR.SetTransparency = false;
            this.label_IR.Sizable = false;
            this.label_IR.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_IR.ThirdImage = null;
            this.label_IR.ToolTipEnabled = true;
            // 
            // label_BT
            // 
            this.label_BT.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_BT.DrawLine = false;
            this.label_BT.EllipsisWord = false;
            this.label_BT.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_BT, "label_BT");
            this.label_BT.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_BT.Image = null;
            this.label_BT.ImageCount = -1;
            this.label_BT.Name = "label_BT";
            this.label_BT.SecondImage = null;
            this.label_BT.SetTransparency = false;
            this.label_BT.Sizable = false;
            this.label_BT.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_BT.ThirdImage = null;
            this.label_BT.ToolTipEnabled = true;
            // 
            // label_Printer
            // 
            this.label_Printer.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_Printer.DrawLine = false;
            this.label_Printer.EllipsisWord = false;
            this.label_Printer.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Printer, "label_Printer");
            this.label_Printer.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Printer.Image = null;
            this.label_Printer.ImageCount = -1;
            this.label_Printer.Name = "label_Printer";
            this.label_Printer.SecondImage = null;
            this.label_Printer.SetTransparency = false;
            this.label_Printer.Sizable = false;
            this.label_Printer.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Printer.ThirdImage = null;
            this.label_Printer.ToolTipEnabled = true;
            // 
            // label_NHD
            // 
            this.label_NHD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_NHD.DrawLine = false;
            this.label_NHD.EllipsisWord = false;
            this.label_NHD.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_NHD, "label_NHD");
            this.label_NHD.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_NHD.Image = null;
            this.label_NHD.ImageCount = -1;
            this.label_NHD.Name = "label_NHD";
            this.label_NHD.SecondImage = null;
            this.label_NHD.SetTransparency = false;
            this.label_NHD.Sizable = false;
            this.label_NHD.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_NHD.ThirdImage = null;
            this.label_NHD.ToolTipEnabled = true;
            // 
            // label_FPY
            // 
            this.label_FPY.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_FPY.DrawLine = false;
            this.label_FPY.EllipsisWord = false;
            this.label_FPY.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_FPY, "label_FPY");
            this.label_FPY.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_FPY.Image = null;
            this.label_FPY.ImageCount = -1;
            this.label_FPY.Name = "label_FPY";
            this.label_FPY.SecondImage = null;
            this.label_FPY.SetTransparency = false;
            this.label_FPY.Sizable = false;
            this.label_FPY.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_FPY.ThirdImage = null;
            this.label_FPY.ToolTipEnabled = true;
            // 
            // label_ODD
            // 
            this.label_ODD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            this.label_ODD.DrawLine = false;
            this.label_ODD.EllipsisWord = false;
            this.label_ODD.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_ODD, "label_ODD");
            this.label_ODD.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_ODD.Image = null;
            this.label_ODD.ImageCount = -1;
            this.label_ODD.Name = "label_ODD";
            this.label_ODD.SecondImage = null;
            this.label_ODD.SetTransparency = false;
            this.label_ODD.Sizable = false;
            this.label_ODD.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_ODD.ThirdImage = null;
            this.label_ODD.ToolTipEnabled = true;
            // 
            // label_AllDevice
            // 
            this.label_AllDevice.BackColor = System.Drawing.Color.FromArgb(((int)(234)), ((int)(239)), ((int)(242)));
            this.label_AllDevice.DrawLine = false;
            this.label_AllDevice.EllipsisWord = false;
            this.label_AllDevice.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_AllDevice, "label_AllDevice");
            this.label_AllDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_AllDevice.Image = null;
            this.label_AllDevice.ImageCount = -1;
            this.label_AllDevice.Name = "label_AllDevice";
            this.label_AllDevice.SecondImage = null;
            this.label_AllDevice.SetTransparency = false;
            this.label_AllDevice.Sizable = false;
            this.label_AllDevice.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_AllDevice.ThirdImage = null;
            this.label_AllDevice.ToolTipEnabled = true;
            // 
            // picBox_ParPort
            // 
            this.picBox_ParPort.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_ParPort, "picBox_ParPort");
            this.picBox_ParPort.Name = "picBox_ParPort";
            this.picBox_ParPort.TabStop = false;
            // 
            // picBox_SerPort
            // 
            this.picBox_SerPort.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_SerPort, "picBox_SerPort");
            this.picBox_SerPort.Name = "picBox_SerPort";
            this.picBox_SerPort.TabStop = false;
            // 
            // picBox_IR
            // 
            this.picBox_IR.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_IR, "picBox_IR");
            this.picBox_IR.Name = "picBox_IR";
            this.picBox_IR.TabStop = false;
            // 
            // picBox_BT
            // 
            this.picBox_BT.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_BT, "picBox_BT");
            this.picBox_BT.Name = "picBox_BT";
            this.picBox_BT.TabStop = false;
            // 
            // picBox_Printer
            // 
            this.picBox_Printer.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_Printer, "picBox_Printer");
            this.picBox_Printer.Name = "picBox_Printer";
            this.picBox_Printer.TabStop = false;
            // 
            // picBox_NHD
            // 
            this.picBox_NHD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_NHD, "picBox_NHD");
            this.picBox_NHD.Name = "picBox_NHD";
            this.picBox_NHD.TabStop = false;
            // 
            // picBox_FPY
            // 
            this.picBox_FPY.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_FPY, "picBox_FPY");
            this.picBox_FPY.Name = "picBox_FPY";
            this.picBox_FPY.TabStop = false;
            // 
            // picBox_ODD
            // 
            this.picBox_ODD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_ODD, "picBox_ODD");
            this.picBox_ODD.Name = "picBox_ODD";
            this.picBox_ODD.TabStop = false;
            // 
            // picBox_RHD
            // 
            this.picBox_RHD.BackColor = System.Drawing.Color.FromArgb(((int)(229)), ((int)(236)), ((int)(239)));
            resources.ApplyResources(this.picBox_RHD, "picBox_RHD");
            this.picBox_RHD.Name = "picBox_RHD";
            this.picBox_RHD.TabStop = false; 
            // 
            // picBox_AllDevices
            // 
            this.picBox_AllDevices.BackColor = System.Drawing.Color.FromArgb(((int)(234)), ((int)(239)), ((int)(242)));
            resources.ApplyResources(this.picBox_AllDevices, "picBox_AllDevices");
            this.picBox_AllDevices.Name = "picBox_AllDevices";
            this.picBox_AllDevices.TabStop = false;
            // 
            // label_Unlock
            // 
            this.label_Unlock.BackColor = System.Drawing.Color.Transparent;
            this.label_Unlock.DrawLine = false;
            this.label_Unlock.EllipsisWord = false;
            this.label_Unlock.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Unlock, "label_Unlock");
            this.label_Unlock.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Unlock.Image = null;
            this.label_Unlock.ImageCount = -1;
            this.label_Unlock.Name = "label_Unlock";
            this.label_Unlock.SecondImage = null;
            this.label_Unlock.SetTransparency = false;
            this.label_Unlock.Sizable = false;
            this.label_Unlock.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Unlock.ThirdImage = null;
            this.label_Unlock.ToolTipEnabled = true;
            // 
            // label_Locked
            // 
            this.label_Locked.BackColor = System.Drawing.Color.Transparent;
            this.label_Locked.DrawLine = false;
            this.label_Locked.EllipsisWord = false;
            this.label_Locked.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Locked, "label_Locked");
            this.label_Locked.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Locked.Image = null;
            this.label_Locked.ImageCount = -1;
            this.label_Locked.Name = "label_Locked";
            this.label_Locked.SecondImage = null;
            this.label_Locked.SetTransparency = false;
            this.label_Locked.Sizable = false;
            this.label_Locked.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Locked.ThirdImage = null;
            this.label_Locked.ToolTipEnabled = true;
            // 
            // label_RDOnly
            // 
            this.label_RDOnly.BackColor = System.Drawing.Color.Transparent;
            this.label_RDOnly.DrawLine = false;
            this.label_RDOnly.EllipsisWord = false;
            this.label_RDOnly.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_RDOnly, "label_RDOnly");
            this.label_RDOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_RDOnly.Image = null;
            this.label_RDOnly.ImageCount = -1;
            this.label_RDOnly.Name = "label_RDOnly";
            this.label_RDOnly.SecondImage = null;
            this.label_RDOnly.SetTransparency = false;
            this.label_RDOnly.Sizable = false;
            this.label_RDOnly.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_RDOnly.ThirdImage = null;
            this.label_RDOnly.ToolTipEnabled = true;
            // 
            // label_DeviceName
            // 
            this.label_DeviceName.BackColor = System.Drawing.Color.Transparent;
            this.label_DeviceName.DrawLine = false;
            this.label_DeviceName.EllipsisWord = false;
            this.label_DeviceName.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_DeviceName, "label_DeviceName");
            this.label_DeviceName.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_DeviceName.Image = null;
            this.label_DeviceName.ImageCount = -1;
            this.label_DeviceName.Name = "label_DeviceName";
            this.label_DeviceName.SecondImage = null;
            this.label_DeviceName.SetTransparency = false;
            this.label_DeviceName.Sizable = true;
            this.label_DeviceName.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_DeviceName.ThirdImage = null;
            this.label_DeviceName.ToolTipEnabled = true;
            // 
            // label_Settings
            // 
            this.label_Settings.BackColor = System.Drawing.Color.Transparent;
            this.label_Settings.DrawLine = false;
            this.label_Settings.EllipsisWord = false;
            this.label_Settings.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Settings, "label_Settings");
            this.label_Settings.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Settings.Image = null;
            this.label_Settings.ImageCount = -1;
            this.label_Settings.Name = "label_Settings";
            this.label_Settings.SecondImage = null;
            this.label_Settings.SetTransparency = false;
            this.label_Settings.Sizable = false;
            this.label_Settings.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Settings.ThirdImage = null;
            this.label_Settings.ToolTipEnabled = true;
            // 
            // label_Authorization
            // 
            this.label_Authorization.BackColor = System.Drawing.Color.Transparent;
            this.label_Authorization.DrawLine = false;
            this.label_Authorization.EllipsisWord = false;
            this.label_Authorization.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Authorization, "label_Authorization");
            this.label_Authorization.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Authorization.Image = null;
            this.label_Authorization.ImageCount = -1;
            this.label_Authorization.Name = "label_Authorization";
            this.label_Authorization.SecondImage = null;
            this.label_Authorization.SetTransparency = false;
            this.label_Authorization.Sizable = false;
            this.label_Authorization.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Authorization.ThirdImage = null;
            this.label_Authorization.ToolTipEnabled = true;
            // 
            // label_Devices
            // 
            this.label_Devices.BackColor = System.Drawing.Color.Transparent;
            this.label_Devices.DrawLine = false;
            this.label_Devices.EllipsisWord = false;
            this.label_Devices.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            resources.ApplyResources(this.label_Devices, "label_Devices");
            this.label_Devices.ForeColor = System.Drawing.Color.FromArgb(((int)(2)), ((int)(41)), ((int)(68)));
            this.label_Devices.Image = null;
            this.label_Devices.ImageCount = -1;
            this.label_Devices.Name = "label_Devices";
            this.label_Devices.SecondImage = null;
            this.label_Devices.SetTransparency = false;
            this.label_Devices.Sizable = false;
            this.label_Devices.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.FarLeft;
            this.label_Devices.ThirdImage = null;
            this.label_Devices.ToolTipEnabled = true;
            // 
            // obdaNoTab
            // 
            this.obdaNoTab.Controls.Add(this.DevicePage);
            this.obdaNoTab.Controls.Add(this.AuthPage);
            this.obdaNoTab.Controls.Add(this.SettingPage);
            resources.ApplyResources(this.obdaNoTab, "obdaNoTab");
            this.obdaNoTab.HeightOfTab = 29;
            this.obdaNoTab.Name = "obdaNoTab";
            this.obdaNoTab.SelectedIndex = 0;
            this.obdaNoTab.WidthOfTab = 160;
            this.obdaNoTab.TabPageChangedEvent += new Framework.UIComponent.TabPageChangedHandler(this.obdaNoTab_TabPageChangedEvent);
            // 
            // obdaNo_Commercial
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "obdaNo_Commercial";
            this.ShowIcon = true;
            this.SwitchPanel = true;
            this.Shown += new System.EventHandler(this.obdaNo_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.obdaNo_FormClosing);
            this.Load += new System.EventHandler(this.obdaNo_Commercial_Load);
            this.uiPanel.ResumeLayout(false);
            this.SettingPage.ResumeLayout(false);
            this.SettingPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoLockTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SepLine_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SepLine_1)).EndInit();
            this.AuthPage.ResumeLayout(false);
            this.AuthPage.PerformLayout();
            this.DevicePage.ResumeLayout(false);
            this.DevicePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Desp)).EndInit();
            this.panel_ParPort.ResumeLayout(false);
            this.panel_SerPort.ResumeLayout(false);
            this.panel_IR.ResumeLayout(false);
            this.panel_BT.ResumeLayout(false);
            this.panel_Printer.ResumeLayout(false);
            this.panel_NHD.ResumeLayout(false);
            this.panel_FPY.ResumeLayout(false);
            this.panel_ODD.ResumeLayout(false);
            this.panel_RHD.ResumeLayout(false);
            this.panel_AllDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_IR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_BT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_Printer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_NHD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_FPY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ODD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_RHD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_AllDevices)).EndInit();
            this.obdaNoTab.ResumeLayout(false);
            this.obdaNoTab.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
