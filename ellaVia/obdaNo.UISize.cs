/*
 * Lays out the main window for one of the UIType values passed in. SetUISize first sets the width
 * of the first separator picture from the shortcut-key label and gives label_Minute a fixed width.
 * For the two 120DPI members it then grows the form, its tab control and a long list of child
 * controls by a factor of 1.25. For every other value it gives only the form and tab control their
 * smaller fixed sizes. Scaling reads each control's current Size and Location, so the result
 * depends on what those hold when the method runs, and a closing switch logs the chosen layout
 * through WriteLog and strLogFileName.
 */
namespace ellaVia
{
    using System;
    using System.Drawing;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using System.Management;
    using System.Security.Cryptography;

    using static ellaVia.Enum;

    using Framework.Utility;
    using Framework.UIComponent;

    using Framework.PasswordCenter;
    using System.Security.AccessControl;
    using System.Security.Principal;

    using global::obdaNo.Client;
    public partial class obdaNo : FormEx
    {
        /// <summary>
        /// Applies the layout for the given UIType; it returns nothing and only changes control
        /// geometry and writes log lines. Nothing guards against repeated calls: on the 120DPI path
        /// every Size and Location is multiplied from its present value, so running it twice gives
        /// 1.5625 times the starting geometry, not 1.25.
        /// </summary>
        private void SetUISize(Enum.UIType uiType)
        {
            int sepLineWidth;
            // The width left for the first separator is 513 minus the shortcut label's width minus
            // a further 24 (4 and 20). For a label 300 wide this gives 513 - 300 - 4 - 20 = 189.
            // The label is read here, before the 120DPI branch scales it, so its unscaled width is
            // used.
            sepLineWidth = 513 - label_Desp_ShortcutKey.Size.Width - 4 - 20;
            // A label wider than 489 would make the value negative, and a Size width cannot be
            // negative, so it is clamped to 0; a 500-wide label gives -11, which becomes 0.
            if (sepLineWidth < 0) sepLineWidth = 0;
            // Only the width changes; the separator keeps its current height. On the 120DPI path
            // this width is scaled again further down, with 20 added.
            picBox_SepLine_1.Size = new Size(sepLineWidth, picBox_SepLine_1.Size.Height);
            // label_Minute gets a width of 150 on every path; the 120DPI branch later scales this
            // to (int)(150 * 1.25) = 187.
            label_Minute.Size = new Size(150, label_Minute.Size.Height);

            // Only the two 120DPI members take the scaling branch; every other value, including
            // both 96DPI members and any value not named here, falls to the else branch.
            if (uiType == UIType.TravelMate_120DPI || uiType == UIType.Aspire_120DPI)
            {
                // These fixed sizes are the else-branch sizes times 1.25 with the fraction
                // dropped: 521 * 1.25 = 651.25 gives 651, and 565 * 1.25 = 706.25 gives 706.
                this.Size = new Size(651, 706);
                // Likewise 513 * 1.25 = 641.25 gives 641, and 432 * 1.25 gives exactly 540.
                obdaNoTab.Size = new Size(641, 540);
                // The tab width follows the same ratio as the else branch: 171 * 1.25 = 213.75,
                // truncated to 213.
                obdaNoTab.WidthOfTab = 213;
                // Height is assigned after Size, so it is the height left in place; on a standard
                // control this replaces the 540 just given with 641.
                obdaNoTab.Height = 641;

                // Every scaled value below is cast back to int, which drops the fraction: a width
                // of 75 becomes 93.75 and then 93. Because each value is truncated on its own,
                // neighbouring controls can end up a pixel off from where one exact scale would
                // put them.
                label_AllDevice.Size = new Size((int)(label_AllDevice.Size.Width * 1.25), (int)(label_AllDevice.Size.Height * 1.25));
                label_Devices.Size = new Size((int)(label_Devices.Size.Width * 1.25), (int)(label_Devices.Size.Height * 1.25));
                label_Authorization.Size = new Size((int)(label_Authorization.Size.Width * 1.25), (int)(label_Authorization.Size.Height * 1.25));
                label_Settings.Size = new Size((int)(label_Settings.Size.Width * 1.25), (int)(label_Settings.Size.Height * 1.25));
                label_RDOnly.Size = new Size((int)(label_RDOnly.Size.Width * 1.25), (int)(label_RDOnly.Size.Height * 1.25));
                label_DeviceName.Size = new Size((int)(label_DeviceName.Size.Width * 1.25), (int)(label_DeviceName.Size.Height * 1.25));
                label_Locked.Size = new Size((int)(label_Locked.Size.Width * 1.25), (int)(label_Locked.Size.Height * 1.25));
                label_Unlock.Size = new Size((int)(label_Unlock.Size.Width * 1.25), (int)(label_Unlock.Size.Height * 1.25));
                label_RHD.Size = new Size((int)(label_RHD.Size.Width * 1.25), (int)(label_RHD.Size.Height * 1.25));
                label_ODD.Size = new Size((int)(label_ODD.Size.Width * 1.25), (int)(label_ODD.Size.Height * 1.25));
                label_FPY.Size = new Size((int)(label_FPY.Size.Width * 1.25), (int)(label_FPY.Size.Height * 1.25));
                label_NHD.Size = new Size((int)(label_NHD.Size.Width * 1.25), (int)(label_NHD.Size.Height * 1.25));
                label_Printer.Size = new Size((int)(label_Printer.Size.Width * 1.25), (int)(label_Printer.Size.Height * 1.25));
                label_BT.Size = new Size((int)(label_BT.Size.Width * 1.25), (int)(label_BT.Size.Height * 1.25));
                label_IR.Size = new Size((int)(label_IR.Size.Width * 1.25), (int)(label_IR.Size.Height * 1.25));
                label_SerPorts.Size = new Size((int)(label_SerPorts.Size.Width * 1.25), (int)(label_SerPorts.Size.Height * 1.25));                
                label_ParPorts.Size = new Size((int)(label_ParPorts.Size.Width * 1.25), (int)(label_ParPorts.Size.Height * 1.25));

                // The Apply button is scaled like the labels above it, so its text area grows by
                // the same factor.
                btn_Apply.Size = new Size((int)(btn_Apply.Size.Width * 1.25), (int)(btn_Apply.Size.Height * 1.25));

                // The description label's width is scaled but its height is set outright to 40, so
                // its starting height has no effect on this path.
                label_Desp.Size = new Size((int)(label_Desp.Size.Width * 1.25), 40);
                picBox_Desp.Size = new Size((int)(picBox_Desp.Size.Width * 1.25), (int)(picBox_Desp.Size.Height * 1.25));


                // Positions are scaled by the same factor as sizes, so gaps between controls grow
                // with them; a control at (40, 120) moves to (50, 150).
                label_AllDevice.Location = new Point((int)(label_AllDevice.Location.X * 1.25), (int)(label_AllDevice.Location.Y * 1.25));
                label_Devices.Location = new Point((int)(label_Devices.Location.X * 1.25), (int)(label_Devices.Location.Y * 1.25));
                label_Authorization.Location = new Point((int)(label_Authorization.Location.X * 1.25), (int)(label_Authorization.Location.Y * 1.25));
                label_Settings.Location = new Point((int)(label_Settings.Location.X * 1.25), (int)(label_Settings.Location.Y * 1.25));
                label_RDOnly.Location = new Point((int)(label_RDOnly.Location.X * 1.25), (int)(label_RDOnly.Location.Y * 1.25));
                label_DeviceName.Location = new Point((int)(label_DeviceName.Location.X * 1.25), (int)(label_DeviceName.Location.Y * 1.25));

                label_Locked.Location = new Point((int)(label_Locked.Location.X * 1.25), (int)(label_Locked.Location.Y * 1.25));
                label_Unlock.Location = new Point((int)(label_Unlock.Location.X * 1.25), (int)(label_Unlock.Location.Y * 1.25));

                label_RHD.Location = new Point((int)(label_RHD.Location.X * 1.25), (int)(label_RHD.Location.Y * 1.25));
                label_ODD.Location = new Point((int)(label_ODD.Location.X * 1.25), (int)(label_ODD.Location.Y * 1.25));
                label_FPY.Location = new Point((int)(label_FPY.Location.X * 1.25), (int)(label_FPY.Location.Y * 1.25));
                label_NHD.Location = new Point((int)(label_NHD.Location.X * 1.25), (int)(label_NHD.Location.Y * 1.25));
                label_Printer.Location = new Point((int)(label_Printer.Location.X * 1.25), (int)(label_Printer.Location.Y * 1.25));
                label_BT.Location = new Point((int)(label_BT.Location.X * 1.25), (int)(label_BT.Location.Y * 1.25));
                label_IR.Location = new Point((int)(label_IR.Location.X * 1.25), (int)(label_IR.Location.Y * 1.25));

                label_SerPorts.Location = new Point((int)(label_SerPorts.Location.X * 1.25), (int)(label_SerPorts.Location.Y * 1.25));
                label_ParPorts.Location = new Point((int)(label_ParPorts.Location.X * 1.25), (int)(label_ParPorts.Location.Y * 1.25));
                // The Apply button, the description label and its picture are moved 6 pixels
                // further down than plain scaling would put them; a Y of 400 becomes 500 + 6 =
                // 506.
                btn_Apply.Location = new Point((int)(btn_Apply.Location.X * 1.25), (int)(btn_Apply.Location.Y * 1.25) + 6);

                label_Desp.Location = new Point((int)(label_Desp.Location.X * 1.25), (int)(label_Desp.Location.Y * 1.25) + 6);
                picBox_Desp.Location = new Point((int)(picBox_Desp.Location.X * 1.25), (int)(picBox_Desp.Location.Y * 1.25) + 6);

                // The picture boxes listed here are moved but never resized, so their size stays
                // whatever it was before this method ran.
                picBox_AllDevices.Location = new Point((int)(picBox_AllDevices.Location.X * 1.25), (int)(picBox_AllDevices.Location.Y * 1.25));
                picBox_RHD.Location = new Point((int)(picBox_RHD.Location.X * 1.25), (int)(picBox_RHD.Location.Y * 1.25));
                picBox_ODD.Location = new Point((int)(picBox_ODD.Location.X * 1.25), (int)(picBox_ODD.Location.Y * 1.25));
                picBox_FPY.Location = new Point((int)(picBox_FPY.Location.X * 1.25), (int)(picBox_FPY.Location.Y * 1.25));
                picBox_NHD.Location = new Point((int)(picBox_NHD.Location.X * 1.25), (int)(picBox_NHD.Location.Y * 1.25));
                picBox_Printer.Location = new Point((int)(picBox_Printer.Location.X * 1.25), (int)(picBox_Printer.Location.Y * 1.25));
                picBox_BT.Location = new Point((int)(picBox_BT.Location.X * 1.25), (int)(picBox_BT.Location.Y * 1.25));
                picBox_IR.Location = new Point((int)(picBox_IR.Location.X * 1.25), (int)(picBox_IR.Location.Y * 1.25));
                picBox_SerPort.Location = new Point((int)(picBox_SerPort.Location.X * 1.25), (int)(picBox_SerPort.Location.Y * 1.25));               
                picBox_ParPort.Location = new Point((int)(picBox_ParPort.Location.X * 1.25), (int)(picBox_ParPort.Location.Y * 1.25));
                // Panels are scaled in size and position, and the radio buttons below get the same
                // factor, so panels and buttons grow together.
                panel_AllDevice.Size = new Size((int)(panel_AllDevice.Size.Width * 1.25), (int)(panel_AllDevice.Size.Height * 1.25));
                panel_RHD.Size = new Size((int)(panel_RHD.Size.Width * 1.25), (int)(panel_RHD.Size.Height * 1.25));
                panel_ODD.Size = new Size((int)(panel_ODD.Size.Width * 1.25), (int)(panel_ODD.Size.Height * 1.25));
                panel_FPY.Size = new Size((int)(panel_FPY.Size.Width * 1.25), (int)(panel_FPY.Size.Height * 1.25));
                panel_NHD.Size = new Size((int)(panel_NHD.Size.Width * 1.25), (int)(panel_NHD.Size.Height * 1.25));
                panel_Printer.Size = new Size((int)(panel_Printer.Size.Width * 1.25), (int)(panel_Printer.Size.Height * 1.25));
                panel_BT.Size = new Size((int)(panel_BT.Size.Width * 1.25), (int)(panel_BT.Size.Height * 1.25));
                panel_IR.Size = new Size((int)(panel_IR.Size.Width * 1.25), (int)(panel_IR.Size.Height * 1.25));
                panel_SerPort.Size = new Size((int)(panel_SerPort.Size.Width * 1.25), (int)(panel_SerPort.Size.Height * 1.25));
                panel_ParPort.Size = new Size((int)(panel_ParPort.Size.Width * 1.25), (int)(panel_ParPort.Size.Height * 1.25));
                panel_AllDevice.Location = new Point((int)(panel_AllDevice.Location.X * 1.25), (int)(panel_AllDevice.Location.Y * 1.25));
                panel_RHD.Location = new Point((int)(panel_RHD.Location.X * 1.25), (int)(panel_RHD.Location.Y * 1.25));
                panel_ODD.Location = new Point((int)(panel_ODD.Location.X * 1.25), (int)(panel_ODD.Location.Y * 1.25));
                panel_FPY.Location = new Point((int)(panel_FPY.Location.X * 1.25), (int)(panel_FPY.Location.Y * 1.25));
                panel_NHD.Location = new Point((int)(panel_NHD.Location.X * 1.25), (int)(panel_NHD.Location.Y * 1.25));
                panel_Printer.Location = new Point((int)(panel_Printer.Location.X * 1.25), (int)(panel_Printer.Location.Y * 1.25));
                panel_BT.Location = new Point((int)(panel_BT.Location.X * 1.25), (int)(panel_BT.Location.Y * 1.25));
                panel_IR.Location = new Point((int)(panel_IR.Location.X * 1.25), (int)(panel_IR.Location.Y * 1.25));
                panel_SerPort.Location = new Point((int)(panel_SerPort.Location.X * 1.25), (int)(panel_SerPort.Location.Y * 1.25));
                panel_ParPort.Location = new Point((int)(panel_ParPort.Location.X * 1.25), (int)(panel_ParPort.Location.Y * 1.25));
                ///////////////////////////////////////////////////Panel/////////////////////////////////////////////////////////////////////////
                radBtn_AllDevice_Lock.Size = new Size((int)(radBtn_AllDevice_Lock.Size.Width * 1.25), (int)(radBtn_AllDevice_Lock.Size.Height * 1.25));
                radBtn_AllDevice_Unlock.Size = new Size((int)(radBtn_AllDevice_Unlock.Size.Width * 1.25), (int)(radBtn_AllDevice_Unlock.Size.Height * 1.25));

                // RHD, ODD, FPY and NHD each have three radio buttons (RdOnly, Lock, Unlock),
                // while AllDevice, Printer, BT, IR, SerPort and ParPort have only Lock and Unlock.
                // Adding a button to any row needs matching Size and Location lines in this
                // branch, or it keeps its old geometry beside scaled neighbours.
                radBtn_RHD_RdOnly.Size = new Size((int)(radBtn_RHD_RdOnly.Size.Width * 1.25), (int)(radBtn_RHD_RdOnly.Size.Height * 1.25));
                radBtn_RHD_Lock.Size = new Size((int)(radBtn_RHD_Lock.Size.Width * 1.25), (int)(radBtn_RHD_Lock.Size.Height * 1.25));
                radBtn_RHD_Unlock.Size = new Size((int)(radBtn_RHD_Unlock.Size.Width * 1.25), (int)(radBtn_RHD_Unlock.Size.Height * 1.25));

                radBtn_ODD_RdOnly.Size = new Size((int)(radBtn_ODD_RdOnly.Size.Width * 1.25), (int)(radBtn_ODD_RdOnly.Size.Height * 1.25));
                radBtn_ODD_Lock.Size = new Size((int)(radBtn_ODD_Lock.Size.Width * 1.25), (int)(radBtn_ODD_Lock.Size.Height * 1.25));
                radBtn_ODD_Unlock.Size = new Size((int)(radBtn_ODD_Unlock.Size.Width * 1.25), (int)(radBtn_ODD_Unlock.Size.Height * 1.25));

                radBtn_FPY_RdOnly.Size = new Size((int)(radBtn_FPY_RdOnly.Size.Width * 1.25), (int)(radBtn_FPY_RdOnly.Size.Height * 1.25));
                radBtn_FPY_Lock.Size = new Size((int)(radBtn_FPY_Lock.Size.Width * 1.25), (int)(radBtn_FPY_Lock.Size.Height * 1.25));
                radBtn_FPY_Unlock.Size = new Size((int)(radBtn_FPY_Unlock.Size.Width * 1.25), (int)(radBtn_FPY_Unlock.Size.Height * 1.25));

                radBtn_NHD_RdOnly.Size = new Size((int)(radBtn_NHD_RdOnly.Size.Width * 1.25), (int)(radBtn_NHD_RdOnly.Size.Height * 1.25));
                radBtn_NHD_Lock.Size = new Size((int)(radBtn_NHD_Lock.Size.Width * 1.25), (int)(radBtn_NHD_Lock.Size.Height * 1.25));
                radBtn_NHD_Unlock.Size = new Size((int)(radBtn_NHD_Unlock.Size.Width * 1.25), (int)(radBtn_NHD_Unlock.Size.Height * 1.25));

                radBtn_Printer_Lock.Size = new Size((int)(radBtn_Printer_Lock.Size.Width * 1.25), (int)(radBtn_Printer_Lock.Size.Height * 1.25));
                radBtn_Printer_Unlock.Size = new Size((int)(radBtn_Printer_Unlock.Size.Width * 1.25), (int)(radBtn_Printer_Unlock.Size.Height * 1.25));

                radBtn_BT_Lock.Size = new Size((int)(radBtn_BT_Lock.Size.Width * 1.25), (int)(radBtn_BT_Lock.Size.Height * 1.25));
                radBtn_BT_Unlock.Size = new Size((int)(radBtn_BT_Unlock.Size.Width * 1.25), (int)(radBtn_BT_Unlock.Size.Height * 1.25));

                radBtn_IR_Lock.Size = new Size((int)(radBtn_IR_Lock.Size.Width * 1.25), (int)(radBtn_IR_Lock.Size.Height * 1.25));
                radBtn_IR_Unlock.Size = new Size((int)(radBtn_IR_Unlock.Size.Width * 1.25), (int)(radBtn_IR_Unlock.Size.Height * 1.25));
                radBtn_SerPort_Lock.Size = new Size((int)(radBtn_SerPort_Lock.Size.Width * 1.25), (int)(radBtn_SerPort_Lock.Size.Height * 1.25));
                radBtn_SerPort_Unlock.Size = new Size((int)(radBtn_SerPort_Unlock.Size.Width * 1.25), (int)(radBtn_SerPort_Unlock.Size.Height * 1.25));
                radBtn_ParPort_Lock.Size = new Size((int)(radBtn_ParPort_Lock.Size.Width * 1.25), (int)(radBtn_ParPort_Lock.Size.Height * 1.25));
                radBtn_ParPort_Unlock.Size = new Size((int)(radBtn_ParPort_Unlock.Size.Width * 1.25), (int)(radBtn_ParPort_Unlock.Size.Height * 1.25));

                // Locations are scaled after the sizes, but each line reads only its own control's
                // values, so swapping the size and location blocks would not change the result.
                radBtn_AllDevice_Lock.Location = new Point((int)(radBtn_AllDevice_Lock.Location.X * 1.25), (int)(radBtn_AllDevice_Lock.Location.Y * 1.25));
                radBtn_AllDevice_Unlock.Location = new Point((int)(radBtn_AllDevice_Unlock.Location.X * 1.25), (int)(radBtn_AllDevice_Unlock.Location.Y * 1.25));

                radBtn_RHD_RdOnly.Location = new Point((int)(radBtn_RHD_RdOnly.Location.X * 1.25), (int)(radBtn_RHD_RdOnly.Location.Y * 1.25));
                radBtn_RHD_Lock.Location = new Point((int)(radBtn_RHD_Lock.Location.X * 1.25), (int)(radBtn_RHD_Lock.Location.Y * 1.25));
                radBtn_RHD_Unlock.Location = new Point((int)(radBtn_RHD_Unlock.Location.X * 1.25), (int)(radBtn_RHD_Unlock.Location.Y * 1.25));

                radBtn_ODD_RdOnly.Location = new Point((int)(radBtn_ODD_RdOnly.Location.X * 1.25), (int)(radBtn_ODD_RdOnly.Location.Y * 1.25));
                radBtn_ODD_Lock.Location = new Point((int)(radBtn_ODD_Lock.Location.X * 1.25), (int)(radBtn_ODD_Lock.Location.Y * 1.25));
                radBtn_ODD_Unlock.Location = new Point((int)(radBtn_ODD_Unlock.Location.X * 1.25), (int)(radBtn_ODD_Unlock.Location.Y * 1.25));

                radBtn_FPY_RdOnly.Location = new Point((int)(radBtn_FPY_RdOnly.Location.X * 1.25), (int)(radBtn_FPY_RdOnly.Location.Y * 1.25));
                radBtn_FPY_Lock.Location = new Point((int)(radBtn_FPY_Lock.Location.X * 1.25), (int)(radBtn_FPY_Lock.Location.Y * 1.25));
                radBtn_FPY_Unlock.Location = new Point((int)(radBtn_FPY_Unlock.Location.X * 1.25), (int)(radBtn_FPY_Unlock.Location.Y * 1.25));

                radBtn_NHD_RdOnly.Location = new Point((int)(radBtn_NHD_RdOnly.Location.X * 1.25), (int)(radBtn_NHD_RdOnly.Location.Y * 1.25));
                radBtn_NHD_Lock.Location = new Point((int)(radBtn_NHD_Lock.Location.X * 1.25), (int)(radBtn_NHD_Lock.Location.Y * 1.25));
                radBtn_NHD_Unlock.Location = new Point((int)(radBtn_NHD_Unlock.Location.X * 1.25), (int)(radBtn_NHD_Unlock.Location.Y * 1.25));

                radBtn_Printer_Lock.Location = new Point((int)(radBtn_Printer_Lock.Location.X * 1.25), (int)(radBtn_Printer_Lock.Location.Y * 1.25));
                radBtn_Printer_Unlock.Location = new Point((int)(radBtn_Printer_Unlock.Location.X * 1.25), (int)(radBtn_Printer_Unlock.Location.Y * 1.25));

                radBtn_BT_Lock.Location = new Point((int)(radBtn_BT_Lock.Location.X * 1.25), (int)(radBtn_BT_Lock.Location.Y * 1.25));
                radBtn_BT_Unlock.Location = new Point((int)(radBtn_BT_Unlock.Location.X * 1.25), (int)(radBtn_BT_Unlock.Location.Y * 1.25));

                radBtn_IR_Lock.Location = new Point((int)(radBtn_IR_Lock.Location.X * 1.25), (int)(radBtn_IR_Lock.Location.Y * 1.25));
                radBtn_IR_Unlock.Location = new Point((int)(radBtn_IR_Unlock.Location.X * 1.25), (int)(radBtn_IR_Unlock.Location.Y * 1.25));

                radBtn_SerPort_Lock.Location = new Point((int)(radBtn_SerPort_Lock.Location.X * 1.25), (int)(radBtn_SerPort_Lock.Location.Y * 1.25));
                radBtn_SerPort_Unlock.Location = new Point((int)(radBtn_SerPort_Unlock.Location.X * 1.25), (int)(radBtn_SerPort_Unlock.Location.Y * 1.25));
                radBtn_ParPort_Lock.Location = new Point((int)(radBtn_ParPort_Lock.Location.X * 1.25), (int)(radBtn_ParPort_Lock.Location.Y * 1.25));
                radBtn_ParPort_Unlock.Location = new Point((int)(radBtn_ParPort_Unlock.Location.X * 1.25), (int)(radBtn_ParPort_Unlock.Location.Y * 1.25));
                ///////////////////////////////////////////////////Panel/////////////////////////////////////////////////////////////////////////
                //Tab of Authorization
                AuthPage.Size = new Size((int)(AuthPage.Size.Width * 1.25), (int)(AuthPage.Size.Height * 1.25));
                // The authorization page was scaled just above; its three description labels, the
                // device list and its two buttons follow with the same factor.
                label_Desp1.Size = new Size((int)(label_Desp1.Size.Width * 1.25), (int)(label_Desp1.Size.Height * 1.25));
                label_Desp2.Size = new Size((int)(label_Desp2.Size.Width * 1.25), (int)(label_Desp2.Size.Height * 1.25));
                label_Desp3.Size = new Size((int)(label_Desp3.Size.Width * 1.25), (int)(label_Desp3.Size.Height * 1.25));

                // The list view's size is scaled here, and its column widths are scaled separately
                // at the end of the branch, because resizing a ListView does not widen its
                // columns.
                listView_Devices.Size = new Size((int)(listView_Devices.Size.Width * 1.25), (int)(listView_Devices.Size.Height * 1.25));
                btn_Auth.Size = new Size((int)(btn_Auth.Size.Width * 1.25), (int)(btn_Auth.Size.Height * 1.25));
                btn_Disable.Size = new Size((int)(btn_Disable.Size.Width * 1.25), (int)(btn_Disable.Size.Height * 1.25));

                // The page is also moved by the same factor; a page placed at (0, 0) stays there,
                // since zero scales to zero.
                AuthPage.Location = new Point((int)(AuthPage.Location.X * 1.25), (int)(AuthPage.Location.Y * 1.25));
                label_Desp1.Location = new Point((int)(label_Desp1.Location.X * 1.25), (int)(label_Desp1.Location.Y * 1.25));
                label_Desp2.Location = new Point((int)(label_Desp2.Location.X * 1.25), (int)(label_Desp2.Location.Y * 1.25));
                label_Desp3.Location = new Point((int)(label_Desp3.Location.X * 1.25), (int)(label_Desp3.Location.Y * 1.25));

                listView_Devices.Location = new Point((int)(listView_Devices.Location.X * 1.25), (int)(listView_Devices.Location.Y * 1.25));
                btn_Auth.Location = new Point((int)(btn_Auth.Location.X * 1.25), (int)(btn_Auth.Location.Y * 1.25));
                btn_Disable.Location = new Point((int)(btn_Disable.Location.X * 1.25), (int)(btn_Disable.Location.Y * 1.25));

                //Tab of Settings
                SettingPage.Size = new Size((int)(SettingPage.Size.Width * 1.25), (int)(SettingPage.Size.Height * 1.25));
                // The shortcut label is scaled only now, after its unscaled width was already used
                // above to work out the separator width.
                label_Desp_ShortcutKey.Size = new Size((int)(label_Desp_ShortcutKey.Size.Width * 1.25), (int)(label_Desp_ShortcutKey.Size.Height * 1.25));
                // The separator, already set to the computed width, is scaled and then given 20
                // more pixels; from 189 this is (int)236.25 + 20 = 256. The second separator and
                // pictureBox1 get the same extra 20.
                picBox_SepLine_1.Size = new Size((int)(picBox_SepLine_1.Size.Width * 1.25)+20, (int)(picBox_SepLine_1.Size.Height * 1.25));
                label_Desp_ShortCut_Desp2.Size = new Size((int)(label_Desp_ShortCut_Desp2.Size.Width * 1.25), (int)(label_Desp_ShortCut_Desp2.Size.Height * 1.25));
                txtBox_ShortCut.Size = new Size((int)(txtBox_ShortCut.Size.Width * 1.25), (int)(txtBox_ShortCut.Size.Height * 1.25));
                label_AutoLock_Desp1.Size = new Size((int)(label_AutoLock_Desp1.Size.Width * 1.25), (int)(label_AutoLock_Desp1.Size.Height * 1.25));
                picBox_SepLine_2.Size = new Size((int)(picBox_SepLine_2.Size.Width * 1.25)+20, (int)(picBox_SepLine_2.Size.Height * 1.25));

                chkBox_AutoLock.Size = new Size((int)(chkBox_AutoLock.Size.Width * 1.25), (int)(chkBox_AutoLock.Size.Height * 1.25));
                label_Wait.Size = new Size((int)(label_Wait.Size.Width * 1.25), (int)(label_Wait.Size.Height * 1.25));
                AutoLockTime.Size = new Size((int)(AutoLockTime.Size.Width * 1.25), (int)(AutoLockTime.Size.Height * 1.25));
                // label_Minute's width here starts from the 150 set at the top of the method,
                // giving 187; its height is scaled from whatever it held.
                label_Minute.Size = new Size((int)(label_Minute.Size.Width * 1.25), (int)(label_Minute.Size.Height * 1.25));

                label1.Size = new Size((int)(label1.Size.Width * 1.25), (int)(label1.Size.Height * 1.25));
                pictureBox1.Size = new Size((int)(pictureBox1.Size.Width * 1.25)+20, (int)(pictureBox1.Size.Height * 1.25));
                label2.Size = new Size((int)(label2.Size.Width * 1.25), (int)(label2.Size.Height * 1.25));
                btn_SetPWD.Size = new Size((int)(btn_SetPWD.Size.Width * 1.25), (int)(btn_SetPWD.Size.Height * 1.25));

                // The settings page and its children are moved after being resized; as elsewhere,
                // each coordinate is truncated separately.
                SettingPage.Location = new Point((int)(SettingPage.Location.X * 1.25), (int)(SettingPage.Location.Y * 1.25));
                label_Desp_ShortcutKey.Location = new Point((int)(label_Desp_ShortcutKey.Location.X * 1.25), (int)(label_Desp_ShortcutKey.Location.Y * 1.25));
                picBox_SepLine_1.Location = new Point((int)(picBox_SepLine_1.Location.X * 1.25), (int)(picBox_SepLine_1.Location.Y * 1.25));
                label_Desp_ShortCut_Desp2.Location = new Point((int)(label_Desp_ShortCut_Desp2.Location.X * 1.25), (int)(label_Desp_ShortCut_Desp2.Location.Y * 1.25));
                txtBox_ShortCut.Location = new Point((int)(txtBox_ShortCut.Location.X * 1.25), (int)(txtBox_ShortCut.Location.Y * 1.25));
                label_AutoLock_Desp1.Location = new Point((int)(label_AutoLock_Desp1.Location.X * 1.25), (int)(label_AutoLock_Desp1.Location.Y * 1.25));
                picBox_SepLine_2.Location = new Point((int)(picBox_SepLine_2.Location.X * 1.25), (int)(picBox_SepLine_2.Location.Y * 1.25));

                chkBox_AutoLock.Location = new Point((int)(chkBox_AutoLock.Location.X * 1.25), (int)(chkBox_AutoLock.Location.Y * 1.25));
                label_Wait.Location = new Point((int)(label_Wait.Location.X * 1.25), (int)(label_Wait.Location.Y * 1.25));
                AutoLockTime.Location = new Point((int)(AutoLockTime.Location.X * 1.25), (int)(AutoLockTime.Location.Y * 1.25));
                label_Minute.Location = new Point((int)(label_Minute.Location.X * 1.25), (int)(label_Minute.Location.Y * 1.25));

                label1.Location = new Point((int)(label1.Location.X * 1.25), (int)(label1.Location.Y * 1.25));
                pictureBox1.Location = new Point((int)(pictureBox1.Location.X * 1.25), (int)(pictureBox1.Location.Y * 1.25));
                label2.Location = new Point((int)(label2.Location.X * 1.25), (int)(label2.Location.Y * 1.25));
                btn_SetPWD.Location = new Point((int)(btn_SetPWD.Location.X * 1.25), (int)(btn_SetPWD.Location.Y * 1.25));

                // Columns are picked by position, so the list view must have at least two columns
                // when this runs, or the collection indexer throws. The second column gets 2
                // pixels more than plain scaling: a width of 100 becomes 125 + 2 = 127.
                listView_Devices.Columns[0].Width = (int)(listView_Devices.Columns[0].Width * 1.25);
                listView_Devices.Columns[1].Width = (int)(listView_Devices.Columns[1].Width * 1.25)+2;

                // This log line is written only on the 120DPI path, in addition to the line the
                // switch below writes for the same value.
                WriteLog(strLogFileName, "SetODDDriveIcon singz TravelMate_120DPI");
            }
            else
            {
                // For any value that is not a 120DPI member, only the form and the tab control are
                // sized; child controls keep their current geometry apart from the separator and
                // label_Minute widths set at the top.
                this.Size = new Size(521, 565);
                obdaNoTab.Size = new Size(513, 432);
                obdaNoTab.WidthOfTab = 171;
                // As in the other branch, Height is assigned after Size, so on a standard control
                // the height just given is replaced, here 432 by 513.
                obdaNoTab.Height = 513;
            }
            // The switch only logs and runs after the layout is applied on either path; it has no
            // default, so a value outside these four members writes no line here.
            switch (uiType)            
            {
                case UIType.TravelMate_96DPI:
                    WriteLog(strLogFileName, " SetUISize TravelMate_96DPI ");
                    break;
                case UIType.TravelMate_120DPI:
                    WriteLog(strLogFileName, " SetUISize ravelMate_120DPI ");
                    break;
                case UIType.Aspire_96DPI:
                    WriteLog(strLogFileName, " SetUISize Aspire_96DPI ");
                    break;
                case UIType.Aspire_120DPI:
                    WriteLog(strLogFileName, " SetUISize Aspire_120DPI ");
                    break;
            }
          
        }
    }
}
