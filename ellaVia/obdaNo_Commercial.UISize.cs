/*
 * Lays out the obdaNo_Commercial form for a given UI type by resizing the window and its tab
 * control, and for the two 120 DPI types by enlarging and moving the form's controls by a factor
 * of 1.25. SetUISize first sets the width of the shortcut-key separator line and the minutes
 * label, then picks a layout in a switch on uiType, and finally writes a log entry naming the
 * type. Each scaling step multiplies a control's current Size or Location, so the 120 DPI branch
 * expects the controls to still hold their unscaled layout when it runs. A second 120 DPI call
 * would scale them again, to 1.5625 times their original values.
 */
#region

	#region Using Directives	

using obdaNo.Client;
using Framework.UIComponent;
using Framework.PasswordCenter;
using Framework.Library;
using Framework.Utility;
using obdaNo.Serv.Interface;

using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.ServiceProcess;

	#endregion

#endregion

#region Namespace

namespace ellaVia
{
	#region obdaNo_Commercial
	///<summary>
	///obdaNo_Commercial Class - obdaNo_Commercial is for Commercial Platform
	///</summary>
	public partial class obdaNo_Commercial : Framework.UIComponent.ComForm
	{
		/// <summary>
		/// Applies the layout for uiType to the controls of this form. The 120 DPI types and the 96
		/// DPI or unknown types take different branches, and only the 120 DPI branch touches
		/// individual controls. Every scaled value goes through an (int) cast, which truncates
		/// toward zero, so a 1-pixel remainder can be lost at each step. For example, a width of 75
		/// becomes 93.75 and is stored as 93.
		/// </summary>
		private void SetUISize(Enum.UIType uiType)
		{
			// 513 is the same width the 96 DPI branch gives the tab control, so the separator line
			// is fitted to the unscaled tab width.
			int panelWidth = 513;
			int iWidth;
			// The separator line fills what remains of the panel width after the shortcut-key
			// label, minus 4 and 20 pixels of spacing. For example, a label 200 pixels wide gives
			// 513 - 200 - 4 - 20 = 289.
			iWidth = panelWidth - label_Desp_ShortcutKey.Size.Width - 4 - 20;
			// A label wider than 489 pixels would make the width negative, so it is clamped to 0
			// and the line is simply not visible.
			if (iWidth < 0)
				iWidth = 0;
			// Only the width changes and the line keeps its designer height. In the 120 DPI branch
			// this width is scaled again and 20 is added, so 289 becomes (int)(361.25 + 20) = 381.
			picBox_SepLine_1.Size=new Size(iWidth, picBox_SepLine_1.Size.Height);
			// The minutes label gets a fixed width of 150 before the switch. At 120 DPI it is then
			// scaled to (int)187.5 = 187, and otherwise it stays at 150.
			label_Minute.Size=new Size(150, label_Minute.Size.Height);
			// The switch selects one layout for uiType. A TravelMate or Aspire type at 120 DPI
			// uses the same scaled layout, and anything else uses the base layout.
			switch (uiType)
			{
				case Enum.UIType.TravelMate_120DPI:
				case Enum.UIType.Aspire_120DPI:
					// The window and tab sizes are fixed numbers rather than computed from the
					// current size, so repeating the call does not enlarge them further. They
					// equal the base layout times 1.25, truncated: 521 x 505 becomes 651 x 631,
					// and 513 x 432 becomes 641 x 540.
					this.Size = new Size(651, 631);
					obdaNoTab.Size = new Size(641, 540);
					// The tab width is 171 * 1.25 = 213.75, truncated to 213.
					obdaNoTab.WidthOfTab = (int)(171 * 1.25);
					// The height is 513 + 128 = 641, the same as the truncated 513 * 1.25 used for
					// the tab control's width.
					obdaNoTab.Height = 513 + 128;
					// Labels and the apply button on the devices page are enlarged in both
					// directions by 1.25 from their current size.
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
					btn_Apply.Size = new Size((int)(btn_Apply.Size.Width * 1.25), (int)(btn_Apply.Size.Height * 1.25));
					// The height of the description label is fixed at 40 rather than scaled, while
					// its width is still scaled by 1.25.
					label_Desp.Size = new Size((int)(label_Desp.Size.Width * 1.25), 40);
					picBox_Desp.Size = new Size((int)(picBox_Desp.Size.Width * 1.25), (int)(picBox_Desp.Size.Height * 1.25));

					// Each Location is measured from the top left of the control's own container.
					// Scaling X and Y by the same 1.25 as the sizes therefore keeps the gaps
					// between controls in proportion.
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
					// After scaling, the apply button, the description label and its picture box
					// are moved a further 6 pixels down.
					btn_Apply.Location = new Point((int)(btn_Apply.Location.X * 1.25), (int)(btn_Apply.Location.Y * 1.25) + 6);
					label_Desp.Location = new Point((int)(label_Desp.Location.X * 1.25), (int)(label_Desp.Location.Y * 1.25) + 6);
					picBox_Desp.Location = new Point((int)(picBox_Desp.Location.X * 1.25), (int)(picBox_Desp.Location.Y * 1.25) + 6);
					
					// The device picture boxes are only moved, not resized, so their images keep
					// their original pixel size.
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

					// Device panels are resized and moved by the same 1.25 factor as the labels,
					// so their placement matches their rows.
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
					
					// Every lock, unlock and read-only radio button is enlarged by 1.25. Some
					// devices have a read-only option and others do not, so a new button must be
					// added to both this list and the matching Location list below.
					radBtn_AllDevice_Lock.Size = new Size((int)(radBtn_AllDevice_Lock.Size.Width * 1.25), (int)(radBtn_AllDevice_Lock.Size.Height * 1.25));
					radBtn_AllDevice_Unlock.Size = new Size((int)(radBtn_AllDevice_Unlock.Size.Width * 1.25), (int)(radBtn_AllDevice_Unlock.Size.Height * 1.25));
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

					// The same radio buttons are moved by 1.25. A control that appears in the Size
					// list but not here keeps its designer position while growing.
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

					// The authorization page, its description labels, the device list and its two
					// buttons are scaled in size here and in position below.
					AuthPage.Size = new Size((int)(AuthPage.Size.Width * 1.25), (int)(AuthPage.Size.Height * 1.25));
					label_Desp1.Size = new Size((int)(label_Desp1.Size.Width * 1.25), (int)(label_Desp1.Size.Height * 1.25));
					label_Desp2.Size = new Size((int)(label_Desp2.Size.Width * 1.25), (int)(label_Desp2.Size.Height * 1.25));
					label_Desp3.Size = new Size((int)(label_Desp3.Size.Width * 1.25), (int)(label_Desp3.Size.Height * 1.25));
					listView_Devices.Size = new Size((int)(listView_Devices.Size.Width * 1.25), (int)(listView_Devices.Size.Height * 1.25));
					btn_Auth.Size = new Size((int)(btn_Auth.Size.Width * 1.25), (int)(btn_Auth.Size.Height * 1.25));
					btn_Disable.Size = new Size((int)(btn_Disable.Size.Width * 1.25), (int)(btn_Disable.Size.Height * 1.25));
					
					AuthPage.Location = new Point((int)(AuthPage.Location.X * 1.25), (int)(AuthPage.Location.Y * 1.25));
					label_Desp1.Location = new Point((int)(label_Desp1.Location.X * 1.25), (int)(label_Desp1.Location.Y * 1.25));
					label_Desp2.Location = new Point((int)(label_Desp2.Location.X * 1.25), (int)(label_Desp2.Location.Y * 1.25));
					label_Desp3.Location = new Point((int)(label_Desp3.Location.X * 1.25), (int)(label_Desp3.Location.Y * 1.25));
					listView_Devices.Location = new Point((int)(listView_Devices.Location.X * 1.25), (int)(listView_Devices.Location.Y * 1.25));
					btn_Auth.Location = new Point((int)(btn_Auth.Location.X * 1.25), (int)(btn_Auth.Location.Y * 1.25));
					btn_Disable.Location = new Point((int)(btn_Disable.Location.X * 1.25), (int)(btn_Disable.Location.Y * 1.25));

					// The settings page and its shortcut-key controls are enlarged by 1.25.
					SettingPage.Size = new Size((int)(SettingPage.Size.Width * 1.25), (int)(SettingPage.Size.Height * 1.25));
					label_Desp_ShortcutKey.Size = new Size((int)(label_Desp_ShortcutKey.Size.Width * 1.25), (int)(label_Desp_ShortcutKey.Size.Height * 1.25));
					// The separator line is scaled and then lengthened by 20 pixels, starting from
					// the width computed before the switch rather than the designer width.
					picBox_SepLine_1.Size = new Size((int)(picBox_SepLine_1.Size.Width * 1.25 + 20), (int)(picBox_SepLine_1.Size.Height * 1.25));
					label_Desp_ShortCut_Desp2.Size = new Size((int)(label_Desp_ShortCut_Desp2.Size.Width * 1.25), (int)(label_Desp_ShortCut_Desp2.Size.Height * 1.25));
					txtBox_ShortCut.Size = new Size((int)(txtBox_ShortCut.Size.Width * 1.25), (int)(txtBox_ShortCut.Size.Height * 1.25));
					
					label_AutoLock_Desp1.Size = new Size((int)(label_AutoLock_Desp1.Size.Width * 1.25), (int)(label_AutoLock_Desp1.Size.Height * 1.25));
					// The second separator line gets the same 1.25 scale plus 20, but it starts
					// from its designer width because it was not adjusted before the switch.
					picBox_SepLine_2.Size = new Size((int)(picBox_SepLine_2.Size.Width * 1.25 + 20), (int)(picBox_SepLine_2.Size.Height * 1.25));
					chkBox_AutoLock.Size = new Size((int)(chkBox_AutoLock.Size.Width * 1.25), (int)(chkBox_AutoLock.Size.Height * 1.25));
					label_Wait.Size = new Size((int)(label_Wait.Size.Width * 1.25), (int)(label_Wait.Size.Height * 1.25));
					AutoLockTime.Size = new Size((int)(AutoLockTime.Size.Width * 1.25), (int)(AutoLockTime.Size.Height * 1.25));
					// This scales the width of 150 set before the switch, not the designer width.
					label_Minute.Size = new Size((int)(label_Minute.Size.Width * 1.25), (int)(label_Minute.Size.Height * 1.25));
					
					label1.Size = new Size((int)(label1.Size.Width * 1.25), (int)(label1.Size.Height * 1.25));
					// pictureBox1 gets the same extra 20 pixels as the two separator lines.
					pictureBox1.Size = new Size((int)(pictureBox1.Size.Width * 1.25 + 20), (int)(pictureBox1.Size.Height * 1.25));
					label2.Size = new Size((int)(label2.Size.Width * 1.25), (int)(label2.Size.Height * 1.25));
					btn_SetPWD.Size = new Size((int)(btn_SetPWD.Size.Width * 1.25), (int)(btn_SetPWD.Size.Height * 1.25));


					// The settings page and all its child controls are moved by 1.25, in the same
					// order as they were resized above.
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
					// Column widths of the device list are scaled to match the wider list. This
					// needs at least two columns, because indexing a column that does not exist
					// throws.
					listView_Devices.Columns[0].Width =(int)(listView_Devices.Columns[0].Width * 1.25);
					// The second column also gets 2 extra pixels, so a width of 100 becomes 125 +
					// 2 = 127.
					listView_Devices.Columns[1].Width =(int)(listView_Devices.Columns[1].Width * 1.25)+2;
							// Writes a log entry to strLogFileName through WriteLog when the 120
							// DPI branch finishes.
							WriteLog(strLogFileName, "SetODDDriveIcon jdoe TravelMate_120DPI");
					break;
				// The 96 DPI types and any unrecognized value fall into the base layout.
				case Enum.UIType.TravelMate_96DPI:
				case Enum.UIType.Aspire_96DPI:
				default:
					// Only the window and tab control are set back to the base numbers. Individual
					// controls keep whatever size and position they already have, so controls
					// already scaled by the 120 DPI branch stay enlarged.
					base.Size = new Size(521, 505);
					obdaNoTab.Size = new Size(513, 432);
					obdaNoTab.WidthOfTab = 171;
					// This equals panelWidth, which the separator line width was computed from.
					obdaNoTab.Height = 513;
					break;
			}
			// The second switch only logs the chosen type. It has no default, so an unrecognized
			// value writes no entry here, even though the first switch already applied the base
			// layout for it.
			switch (uiType)
			{
				case Enum.UIType.TravelMate_96DPI:
						WriteLog(strLogFileName, " SetUISize TravelMate_96DPI ");
					break;
				case Enum.UIType.TravelMate_120DPI:
					WriteLog(strLogFileName, " SetUISize ravelMate_120DPI ");
					break;
				case Enum.UIType.Aspire_96DPI:
					WriteLog(strLogFileName, " SetUISize Aspire_96DPI ");
					break;
				case Enum.UIType.Aspire_120DPI:
					WriteLog(strLogFileName, " SetUISize Aspire_120DPI ");
					break;
			}
		}
	}
	#endregion
}
#endregion
