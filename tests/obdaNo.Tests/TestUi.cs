using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Framework.PasswordCenter;
using Framework.PasswordCenter.Dialog;
using Xunit;

namespace obdaNo.Tests
{
    /// <summary>What the window tests share: a form's private members, the dialogs it opens, the settings it reads.</summary>
    public static class TestUi
    {
        public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public const string FrameworkKey = @"SOFTWARE\alririo\Empowering Technology 3.0\Framework";
        public static readonly string[] NewSecret = { "txtNewPassword", "secret", "txtConfirmPassword", "secret" };

        [DllImport("libc")]
        public static extern int seteuid(int uid);

        public static void SetPassword(string password)
        {
            typeof(PasswordFunctions).GetMethod("SetPassword", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { password });
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Private).GetValue(form);
        }

        public static object Call(object form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, Private).Invoke(form, args);
        }

        public static void Click(object form, string handler) { Call(form, handler, null, EventArgs.Empty); }

        public static void Send(Form form, int msg, int wParam)
        {
            Call(form, "WndProc", Message.Create(IntPtr.Zero, msg, (IntPtr)wParam, IntPtr.Zero));
        }

        public static void Key(Form form, Keys keys)
        {
            Call(form, "txtBox_ShortCut_KeyDown", null, new KeyEventArgs(keys));
            Call(form, "txtBox_ShortCut_KeyUp", null, new KeyEventArgs(keys));
        }

        public static string Plugin(string name)
        {
            return (string)Registry.LocalMachine.OpenSubKey(FrameworkKey + @"\Plugins\obdaNo").GetValue(name);
        }

        public static string[] Pw(string password) { return new[] { "txtPassword", password }; }

        // Runs the action and answers the dialogs that it opens, from inside their modal loop: a
        // password dialog gets the next set of boxes typed and OK pressed (with none left it is
        // closed: Cancel); any other dialog gets OK. Answers the dialogs' types, in order.
        public static List<Type> Answer(Action action, params string[][] entries)
        {
            Queue<string[]> queue = new Queue<string[]>(entries);
            List<Type> asked = new List<Type>();
            using (Timer timer = new Timer { Interval = 300 })
            {
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (dialog == null)
                        return;
                    asked.Add(dialog.GetType());
                    if (!(dialog is PasswordDialog))
                        dialog.DialogResult = DialogResult.OK;
                    else if (queue.Count == 0)
                        dialog.Close();
                    else
                    {
                        string[] entry = queue.Dequeue();
                        for (int i = 0; i < entry.Length; i += 2)
                            dialog.Controls[entry[i]].Text = entry[i + 1];
                        ((Button)dialog.Controls["btnOK"]).PerformClick();
                    }
                };
                timer.Start();
                action();
            }
            return asked;
        }

        // Handles the window messages, and the client events posted through them, until done, for
        // up to five seconds.
        public static void Until(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        // Runs the test with the Windows stand-in's drive letter: on a folder of its own.
        public static void WithDrive(char letter, Action test)
        {
            Environment.SetEnvironmentVariable("WIN32_DRIVES", letter + "=" + Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "obdaNoDrive" + letter)).FullName);
            try
            {
                test();
            }
            finally
            {
                Environment.SetEnvironmentVariable("WIN32_DRIVES", null);
            }
        }

        // Runs the test with BaseFolder on a folder of its own, whose AutoLockProcess.exe is a
        // stand-in that notes it ran; the test gets the stand-in's path.
        public static void WithAutoLockProcess(string folder, Action<string> test)
        {
            string baseFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), folder)).FullName;
            string program = Path.Combine(Directory.CreateDirectory(Path.Combine(baseFolder, "eLock", "AutoLockProcess")).FullName, "AutoLockProcess.exe");
            File.WriteAllText(program, "#!/bin/sh\ntouch \"$0.ran\"\n");
            Process.Start("chmod", "+x " + program).WaitForExit();
            File.Delete(program + ".ran");
            object saved = Registry.LocalMachine.OpenSubKey(FrameworkKey).GetValue("BaseFolder");
            Registry.LocalMachine.CreateSubKey(FrameworkKey).SetValue("BaseFolder", baseFolder);
            try
            {
                test(program);
            }
            finally
            {
                Registry.LocalMachine.CreateSubKey(FrameworkKey).SetValue("BaseFolder", saved);
            }
        }

        // Whether the program has run, waiting up to five seconds for it.
        public static bool Ran(string program)
        {
            for (int i = 0; i < 50 && !File.Exists(program + ".ran"); i++)
                System.Threading.Thread.Sleep(100);
            return File.Exists(program + ".ran");
        }

        // Stands in for the resources' manager: each image it hands out is 6x6 in a colour of its
        // own name, which is also its Tag, so that a run can tell which image went where.
        public class NamedImages : System.Resources.ResourceManager
        {
            public static System.Drawing.Color Of(string name)
            {
                int hash = name.GetHashCode();
                return System.Drawing.Color.FromArgb(255, hash & 255, (hash >> 8) & 255, (hash >> 16) & 255);
            }

            public override object GetObject(string name, System.Globalization.CultureInfo culture)
            {
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(6, 6) { Tag = name };
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image))
                    graphics.Clear(Of(name));
                return image;
            }

            public static void Use(Action action)
            {
                FieldInfo manager = typeof(ellaVia.obdaNo).Assembly.GetType("ellaVia.Properties.Resources").GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
                object saved = manager.GetValue(null);
                manager.SetValue(null, new NamedImages());
                try
                {
                    action();
                }
                finally
                {
                    manager.SetValue(null, saved);
                }
            }
        }

        // Paints one part of a label (its frame or its captions) on white, with NamedImages.
        public static System.Drawing.Bitmap Paint(UserControl label, string part)
        {
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(600, 500);
            using (label)
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image))
            {
                graphics.Clear(System.Drawing.Color.White);
                NamedImages.Use(() => label.GetType().GetMethod(part, Private | BindingFlags.Public).Invoke(label, new object[] { new PaintEventArgs(graphics, new System.Drawing.Rectangle(0, 0, 600, 500)) }));
            }
            return image;
        }

        // The first column of the caption row (y 40 to 160) that has a dark pixel.
        public static int Leftmost(System.Drawing.Bitmap image)
        {
            return Enumerable.Range(0, image.Width).First(x => Enumerable.Range(40, 120).Any(y => image.GetPixel(x, y).R < 128));
        }
    }
}
