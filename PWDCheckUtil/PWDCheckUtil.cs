/*
 * Runs a single-instance, hidden Windows Forms helper that decides whether a device-lock plugin
 * may be uninstalled and records that decision as the "Uninstallable" registry value. Main either
 * brings an already running copy of this executable to the front or runs the form. The constructor
 * sets the UI culture and connects the shared client. When the form is activated it hides itself
 * and calls CheckPWD, which uses ReadInitSetting's count of device lock states to decide whether
 * the password dialog must be passed first. The result is written as "1" or "0" under both the
 * default and the non-WOW64 HKLM views, and the form then closes, which disconnects the client.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using obdaNo.Client;
using obdaNo.Serv.Interface;
using System.Reflection;
using System.Timers;


namespace PWDCheckUtil
{
	public class PWDCheckUtil : System.Windows.Forms.Form
	{
		private const int SW_RESTORE = 9;
		private System.ComponentModel.IContainer components;
		private System.Threading.RegisteredWaitHandle ti = null;

		[DllImport("USER32.DLL", SetLastError = true)]
		private static extern bool ShowWindow(UInt32 hwnd, int nCmdShow);
		
		[DllImport("USER32.DLL", SetLastError = true)]
		private static extern UInt32 SetForegroundWindow(UInt32 hwnd);
		
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int FindWindow(string lpClassName, string lpWindowName);

		
		/// <summary>
		/// Shared by ReadInitSetting, CheckPWD, ClientLogon and the Closed handler: it is created
		/// in the constructor, connected by ClientLogon and disconnected when the form closes.
		/// </summary>
		public obdaNo.Client.Client client = null;
		private AutoResetEvent ev = new AutoResetEvent(false);

		/// <summary>
		/// Raises ClosePWD every 10000 ms once enabled; the constructor attaches the handler with
		/// AutoReset on but leaves the timer disabled.
		/// </summary>
		System.Timers.Timer ClosePWDCheck = new System.Timers.Timer(10000);		//10 seconds

		/// <summary>
		/// The neutral culture is chosen before InitializeComponent loads resources. For fr-FR the
		/// Parent is fr, which becomes the UI culture. A culture whose Parent has an empty name,
		/// such as fr itself, is used as it is.
		/// </summary>
		public PWDCheckUtil()
		{
			string localeString = Framework.Utility.eAPHelper.GetCurrentUICulture().ToString();
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(localeString);

			if(ci.Parent.ToString().Length == 0)
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ci.ToString());
			}
			else
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ci.Parent.ToString());
			}
								
			InitializeComponent();
			// ClientLogon swallows its own exceptions, so this catch is reached by failures from
			// creating the Client or from the timer setup, not by a failed connect; it then marks
			// the plugin not uninstallable in both registry views.
			try
			{
				client = new Client();
				ClientLogon();
				ClosePWDCheck.Elapsed += new ElapsedEventHandler(ClosePWD);
				ClosePWDCheck.AutoReset = true;
				ClosePWDCheck.Enabled   = false;
			}
			catch
			{
				Framework.Utility.Registry regOp = new Framework.Utility.Registry();
				Microsoft.Win32.RegistryKey key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				key.SetValue("Uninstallable", "0");
				key.Close();

				//HKEY_LOCAL_MACHINE(x64) is used to check the flag for uninstall control setting
				key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE_NONE_WOW64, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				key.SetValue("Uninstallable", "0");

				key.Close();
				// Closed once it loads: closed now, before it is shown, it would be disposed before
				// Application.Run gets it.
				Load += delegate { Close(); };
			}		   
		}

		/// <summary>
		/// Writes "1" to both registry views when ReadInitSetting returns 0, meaning no device
		/// reports LOCK_OFF or LOCK_ON, and "0" otherwise, then closes the form either way. It runs
		/// on a timer thread, not the UI thread.
		/// </summary>
		private void ClosePWD(object sender, ElapsedEventArgs e)
		{
			Framework.Utility.Registry regOp = new Framework.Utility.Registry();  
			Microsoft.Win32.RegistryKey key;
			if(ReadInitSetting() == 0)
			{
				key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				key.SetValue("Uninstallable", "1");
				key.Close();
				
				//HKEY_LOCAL_MACHINE(x64) is used to check the flag for uninstall control setting
				key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE_NONE_WOW64, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				key.SetValue("Uninstallable", "1");
				
				key.Close();
				Close();
			}
			else
			{
				key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				key.SetValue("Uninstallable", "0");
				key.Close();

				//HKEY_LOCAL_MACHINE(x64) is used to check the flag for uninstall control setting
				key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE_NONE_WOW64, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				key.SetValue("Uninstallable", "0");
				
				key.Close();
				Close();
			}
		}

    	/// <summary>
    	/// Returns the BaseFolder value of the plugin key under HKLM, or the default Program Files
    	/// path when that value is absent; CheckPWD repeats the same lookup inline with a null
    	/// check on the key.
    	/// </summary>
    	private string GetBaseFolder()
		{
			string baseFolder = "";
			Microsoft.Win32.RegistryKey r = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);
			baseFolder = "C:\\Program Files\\Alririo\\Empowering Technology";
			if(r.GetValue("BaseFolder") == null)
			{
				baseFolder = "C:\\Program Files\\Alririo\\Empowering Technology";
			}
			else
			{
				baseFolder = r.GetValue("BaseFolder").ToString();
			} 

			return baseFolder;
		}   
		
		/// <summary>
		/// A positive ReadInitSetting count requires the password dialog, while a count of 0 skips
		/// it and counts as valid. For example, if only CDROM reports LOCK_ON the count is 1 and
		/// the dialog is shown, but if every device is LOCK_READONLY the count is 0. Every path
		/// ends by closing the form.
		/// </summary>
		public void CheckPWD()
		{
			try
			{
                bool isValidPWD = false;
				if(ReadInitSetting() > 0)
				{   
					Microsoft.Win32.RegistryKey r = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);
					string baseFolder = "C:\\Program Files\\Alririo\\Empowering Technology";
					if(r == null || r.GetValue("BaseFolder") == null)
					{
						baseFolder = "C:\\Program Files\\Alririo\\Empowering Technology";
					}
					else
					{
						baseFolder = r.GetValue("BaseFolder").ToString();
					}                     
					if(r != null)
						r.Close();
					
					Framework.PasswordCenter.Dialog.CheckPassword CheckPWDDialog = new Framework.PasswordCenter.Dialog.CheckPassword();
					// The icon path is built from BaseFolder plus "//obdaNo//obdaNo.ico".
					CheckPWDDialog.Icon = new Icon(baseFolder + "//obdaNo//obdaNo.ico");
					// Only OK and Cancel are handled; any other dialog result leaves isValidPWD
					// false, so the flag becomes "0".
					switch(CheckPWDDialog.ShowDialog(this))
					{
						case DialogResult.OK:
							CheckPWDDialog.Dispose();
							CheckPWDDialog.Icon.Dispose();
							// OK is the only path that calls client.Uninstall; the zero-count path
							// below only stops AutoLockProcess.
							KillAutoLockProcess();
							isValidPWD = true;
							client.Uninstall();
							break;

						case DialogResult.Cancel:
							CheckPWDDialog.Dispose();
							CheckPWDDialog.Icon.Dispose();
							isValidPWD = false;
							break;
					}                    
				}
				else
				{
					KillAutoLockProcess();
					isValidPWD = true;
				}

                // Both the default and the non-WOW64 HKLM views are opened and receive the same
                // value, so a reader in either view sees the same flag.
                Framework.Utility.Registry regOp = new Framework.Utility.Registry();  
				Microsoft.Win32.RegistryKey key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				Microsoft.Win32.RegistryKey key64 = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE_NONE_WOW64, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);

				if( isValidPWD == true)
				{
					if(key != null)
					{
						key.SetValue("Uninstallable", "1");
					}
					else
					{
						// If the obdaNo key is missing, it is created under Framework and reopened
						// writable, and so is the non-WOW64 one. CreateSubKey's return value is not
						// used for writing.
						key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework", true);
						key.CreateSubKey("Plugins\\obdaNo").Close();
						key.Close();
						key = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
						key.SetValue("Uninstallable", "1");
						key64 = regOp.OpenSubKey(Framework.Library.Enum.RegistryRoot.LOCAL_MACHINE_NONE_WOW64, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
					}

					//setting of x64 flag
					key64.SetValue("Uninstallable", "1");		
					key.Close();
					key64.Close();
					Close();
				}
				else
				{
					key.SetValue("Uninstallable", "0");

					//setting of x64 flag
					key64.SetValue("Uninstallable", "0");
					key.Close();
					key64.Close();
					Close();
				}
			}
			catch
			{
				// Any exception above, such as a failing client call in ReadInitSetting or an icon
				// that cannot be loaded, lands here. The flag is forced to "0" in HKCU and in this
				// process's HKLM view, creating the key where it does not exist, and the form
				// closes.
				Microsoft.Win32.RegistryKey key;
				key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				if (key == null)
				{
					Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo");
					key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				}
				key.SetValue("Uninstallable", "0");
				key.Close();

				key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				if (key == null)
				{
					Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo");
					key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
				}
				key.SetValue("Uninstallable", "0");
				Close();
			}
		}//CheckPWD

		/// <summary>
		/// Stops AutoLockProcess only when exactly one process of that name is running; with none
		/// or with several, nothing is killed.
		/// </summary>
		private void KillAutoLockProcess()
		{
			Process[] processes;

			processes = Process.GetProcessesByName("AutoLockProcess");
			if (processes.Length > 0)
			{
				if(1 == processes.GetLength(0))
					processes[0].Kill();
			}
		}

		/// <summary>
		/// Releases the designer components before the base form disposes itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Builds a borderless form kept out of the taskbar, and wires Closed to disconnect the
		/// client and Activated to start the password check.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PWDCheckUtil));
			this.SuspendLayout();
			// 
			// PWDCheckUtil
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.BackgroundImage = null;
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PWDCheckUtil";
			this.ShowInTaskbar = false;
			this.Closed += new System.EventHandler(this.PWDCheckUtil_Closed);
			this.Activated += new System.EventHandler(PWDCheckUtil_Activated);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// If RunningInstance finds another process from this same executable, that process's main
		/// window is shown with command 1 and brought to the foreground, and no second form is
		/// started.
		/// </summary>
		[STAThread]	
		static void Main() 
		{
			Process instance = RunningInstance();
			if (instance == null)
			{
				Application.Run(new PWDCheckUtil());
			}
			else
			{
            	ShowWindow((UInt32)instance.MainWindowHandle.ToInt32(),1);
            	SetForegroundWindow((UInt32)instance.MainWindowHandle.ToInt32());
			}
		}
        
		/// <summary>
		/// Counts lock states over 13 status queries. CDROM, FLOPPY, USB and RemovableDisk each add
		/// 1 for LOCK_OFF or LOCK_ON, while FirewireStorage, IMAGE, CARD_READER, Network and
		/// FirewireDevice add 1 only for LOCK_OFF. Any other status, such as LOCK_READONLY, adds
		/// nothing, so the result runs from 0 to 9 when each device's status stays the same across
		/// calls. Exceptions from the client propagate to the caller.
		/// </summary>
		public int ReadInitSetting()
		{
			    int i = 0;

                if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.CDROM)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;
   
                if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.FLOPPY)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;
					
				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.USB)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;

 				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.CDROM)==obdaNo.Serv.Interface.LockStatus.LOCK_ON)
					i++;

				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.FLOPPY)==obdaNo.Serv.Interface.LockStatus.LOCK_ON)
					i++;
					
				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.USB)==obdaNo.Serv.Interface.LockStatus.LOCK_ON)
					i++;

				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.RemovableDisk)==obdaNo.Serv.Interface.LockStatus.LOCK_ON)
					i++;
				
				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.FirewireStorage)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;
		
				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.IMAGE)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
					i++;

                if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.RemovableDisk)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;

				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.CARD_READER)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;
                
				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.Network)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;

				if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.FirewireDevice)==obdaNo.Serv.Interface.LockStatus.LOCK_OFF)
						i++;

				return i;	
		}

		/// <summary>
		/// Finds another process with the same name whose main module path equals this assembly's
		/// location, after forward slashes are turned into backslashes. Any exception, such as one
		/// from reading MainModule of a process this one cannot inspect, ends the search with null,
		/// and Main then starts a new form.
		/// </summary>
		public static Process RunningInstance() 
		{
			try
			{
				Process current = Process.GetCurrentProcess();
				Process [] processes = Process.GetProcessesByName(current.ProcessName);

				foreach(Process process in processes )
				{
					if (process.Id != current.Id) 
					{	
						if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName) 
						{
							return process;
						}

					}		  
				}
				return null;
			}
			catch
			{
				return null;
			}
		}//RunningInstance

		/// <summary>
		/// The form is hidden before CheckPWD so that only the dialog, owned by this form, is seen;
		/// CheckPWD closes the form on every path.
		/// </summary>
		private void PWDCheckUtil_Activated(object sender, System.EventArgs e)
		{
			this.Hide();
			CheckPWD();
		}

		/// <summary>
		/// Matches the WaitOrTimerCallback signature and closes the form whether or not the wait
		/// timed out.
		/// </summary>
		public void WaitProc(object state, bool timedOut)
		{
			Close();
		}
		/// <summary>
		/// Ignores its arguments and queries the client again; ev is set only when CDROM, FLOPPY
		/// and USB all report LOCK_READONLY at once.
		/// </summary>
		private void client_LockStatusChanged(obdaNo.Serv.Interface.DeviceType type,obdaNo.Serv.Interface.LockStatus status)
		{
			bool cd=false,fd=false,usb=false;
			if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.CDROM)==obdaNo.Serv.Interface.LockStatus.LOCK_READONLY)
				cd=true;
			if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.FLOPPY)==obdaNo.Serv.Interface.LockStatus.LOCK_READONLY)
				fd=true;
			if(client.GetDevLockStatus(obdaNo.Serv.Interface.DeviceType.USB)==obdaNo.Serv.Interface.LockStatus.LOCK_READONLY)
				usb=true;
			if((cd&&fd&&usb)==true)
				ev.Set();
		}

		/// <summary>
		/// Connects the shared client when it exists and is not already connected. Any exception is
		/// swallowed, so a failed connect never reaches the constructor's catch.
		/// </summary>
		private void ClientLogon()
		{
			try
			{
				if(null != client)
				{
					if(false == client.IsConnected)
					{
						client.Connect();
					}
				}
			}
			catch
			{
			}
		}
	    
		/// <summary>
		/// Disconnects the shared client when the form closes, which is the last step of every
		/// CheckPWD path.
		/// </summary>
		private void PWDCheckUtil_Closed(object sender, System.EventArgs e)
		{
			client.DisConnect();
		}
	}
}
