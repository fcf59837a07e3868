// Stand-in for the maker's framework library (Framework.dll), namespaces Framework.PasswordCenter
// and Framework.PasswordCenter.Dialog: the suite's one password. It is kept as a salted PBKDF2 hash
// under HKLM; the dialogs set, check and change it, and while a check or change dialog is open it
// holds the named event that tells other programs so.
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Framework.Library.Enum;

namespace Framework.PasswordCenter
{
    public class PasswordFunctions
    {
        internal const string ChangePasswordEventName = "Global\\ChangePasswordPasswordmutex";
        internal const string CheckPasswordEventName = "Global\\CheckPasswordPasswordmutex";

        private const string StoreKey = @"SOFTWARE\alririo\Empowering Technology 3.0\Framework\PasswordCenter";
        private const int Iterations = 10000;

        /// <summary>True once a password has been set.</summary>
        public bool PasswordExisted()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(StoreKey, false))
                return key != null && key.GetValue("Hash") != null && key.GetValue("Salt") != null;
        }

        /// <summary>
        /// Is a change-password dialog open? Returns false, leaving evtWaitHandle untouched, when
        /// none is; otherwise hands back its event (set) for the caller to close.
        /// </summary>
        public static bool isChangePasswordRunning(ref EventWaitHandle evtWaitHandle)
        {
            try
            {
                evtWaitHandle = EventWaitHandle.OpenExisting(ChangePasswordEventName);
                evtWaitHandle.Set();
                return true;
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                return false;
            }
        }

        internal static void SetPassword(string password)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(StoreKey))
            {
                key.SetValue("Salt", Convert.ToBase64String(salt));
                key.SetValue("Hash", Convert.ToBase64String(Hash(password, salt)));
            }
        }

        internal static bool VerifyPassword(string password)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(StoreKey, false))
            {
                if (key == null || key.GetValue("Hash") == null || key.GetValue("Salt") == null)
                    return false;
                byte[] expected = Convert.FromBase64String((string)key.GetValue("Hash"));
                byte[] actual = Hash(password, Convert.FromBase64String((string)key.GetValue("Salt")));
                int diff = expected.Length ^ actual.Length;
                for (int i = 0; i < expected.Length && i < actual.Length; i++)
                    diff |= expected[i] ^ actual[i];
                return diff == 0;
            }
        }

        private static byte[] Hash(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, Iterations))
                return kdf.GetBytes(32);
        }
    }
}

namespace Framework.PasswordCenter.Dialog
{
    /// <summary>
    /// A password form: rows of captioned password boxes, a message line, OK and Cancel. OK runs
    /// Accept, which answers the error to show, or null to close with OK; Cancel closes with Cancel.
    /// While shown it holds the named event eventName, if it has one.
    /// </summary>
    public abstract class PasswordDialog : Form
    {
        private readonly string eventName;
        private EventWaitHandle runningEvent;
        private int rows;
        private readonly System.Windows.Forms.Label message;
        private readonly System.Windows.Forms.Button okButton;
        private readonly System.Windows.Forms.Button cancelButton;

        internal PasswordDialog(string title, string eventName, bool topMost)
        {
            this.eventName = eventName;
            Text = title;
            TopMost = topMost;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Font = new Font("Segoe UI", 9F);

            message = new System.Windows.Forms.Label();
            message.Name = "lblMessage";
            message.ForeColor = Color.Red;
            message.AutoSize = false;
            okButton = new System.Windows.Forms.Button();
            okButton.Name = "btnOK";
            okButton.Text = "OK";
            okButton.Click += delegate
            {
                string error = Accept();
                if (error == null)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                message.Text = error;
            };
            cancelButton = new System.Windows.Forms.Button();
            cancelButton.Name = "btnCancel";
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(message);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            LayoutRows();
        }

        protected System.Windows.Forms.TextBox AddPasswordBox(string caption, string name)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Text = caption;
            label.Location = new Point(12, 18 + rows * 32);
            label.Size = new Size(150, 20);
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            box.Name = name;
            box.UseSystemPasswordChar = true;
            box.Location = new Point(165, 15 + rows * 32);
            box.Size = new Size(190, 23);
            box.TabIndex = rows;
            Controls.Add(label);
            Controls.Add(box);
            rows++;
            LayoutRows();
            return box;
        }

        private void LayoutRows()
        {
            int top = 15 + rows * 32;
            message.Location = new Point(12, top);
            message.Size = new Size(343, 20);
            okButton.Location = new Point(199, top + 28);
            okButton.TabIndex = rows;
            cancelButton.Location = new Point(280, top + 28);
            cancelButton.TabIndex = rows + 1;
            ClientSize = new Size(367, top + 65);
        }

        /// <summary>The error to show for what was typed, or null when the dialog may close with OK.</summary>
        protected abstract string Accept();

        protected override void OnLoad(EventArgs e)
        {
            if (eventName != null)
                runningEvent = new EventWaitHandle(false, EventResetMode.ManualReset, eventName);
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ReleaseEvent();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseEvent();
            base.Dispose(disposing);
        }

        private void ReleaseEvent()
        {
            if (runningEvent != null)
                runningEvent.Close();
            runningEvent = null;
        }
    }

    /// <summary>Asks the password: OK only for the right one.</summary>
    public class CheckPassword : PasswordDialog
    {
        private readonly System.Windows.Forms.TextBox password;

        public CheckPassword()
            : base("Check Password", PasswordFunctions.CheckPasswordEventName, false)
        {
            password = AddPasswordBox("Password:", "txtPassword");
        }

        protected override string Accept()
        {
            if (password.Text.Length == 0)
                return "Please enter the password.";
            if (!PasswordFunctions.VerifyPassword(password.Text))
            {
                password.Clear();
                password.Focus();
                return "The password is incorrect.";
            }
            return null;
        }
    }

    /// <summary>Sets the password (typed twice).</summary>
    public class PasswordSetupDialog : PasswordDialog
    {
        private readonly System.Windows.Forms.TextBox newPassword;
        private readonly System.Windows.Forms.TextBox confirmPassword;

        public PasswordSetupDialog(PasswordOperation operation, bool topMost)
            : base("Set Password", null, topMost)
        {
            newPassword = AddPasswordBox("New password:", "txtNewPassword");
            confirmPassword = AddPasswordBox("Confirm password:", "txtConfirmPassword");
        }

        protected override string Accept()
        {
            if (newPassword.Text.Length == 0)
                return "Please enter a password.";
            if (newPassword.Text != confirmPassword.Text)
                return "The two passwords do not match.";
            PasswordFunctions.SetPassword(newPassword.Text);
            return null;
        }
    }

    /// <summary>Asks the current password and sets a new one (typed twice).</summary>
    public class ChangePasswordDialog : PasswordDialog
    {
        private readonly System.Windows.Forms.TextBox oldPassword;
        private readonly System.Windows.Forms.TextBox newPassword;
        private readonly System.Windows.Forms.TextBox confirmPassword;

        public ChangePasswordDialog(bool topMost)
            : base("Change Password", PasswordFunctions.ChangePasswordEventName, topMost)
        {
            oldPassword = AddPasswordBox("Current password:", "txtOldPassword");
            newPassword = AddPasswordBox("New password:", "txtNewPassword");
            confirmPassword = AddPasswordBox("Confirm password:", "txtConfirmPassword");
        }

        protected override string Accept()
        {
            if (oldPassword.Text.Length == 0)
                return "Please enter the current password.";
            if (!PasswordFunctions.VerifyPassword(oldPassword.Text))
            {
                oldPassword.Clear();
                oldPassword.Focus();
                return "The current password is incorrect.";
            }
            if (newPassword.Text.Length == 0)
                return "Please enter a new password.";
            if (newPassword.Text != confirmPassword.Text)
                return "The two new passwords do not match.";
            PasswordFunctions.SetPassword(newPassword.Text);
            return null;
        }
    }
}
