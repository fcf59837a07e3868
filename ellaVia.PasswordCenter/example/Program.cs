// Example for ellaViaPasswordCenter: what PasswordFucntion.isCheckPasswordRunning answers before, while and after a
// check-password dialog is open in this process (under Mono, named events are process-local).
// Run it under a display: xvfb-run -a mono build/ellaViaPasswordCenter.Example.exe
using System;
using System.Threading;
using System.Windows.Forms;
using ellaVia.PasswordCenter;
using Framework.PasswordCenter.Dialog;

static class Program
{
    [STAThread]
    static void Main()
    {
        EventWaitHandle evt = null;
        Console.WriteLine("before: " + PasswordFucntion.isCheckPasswordRunning(ref evt));

        using (CheckPassword dialog = new CheckPassword())
        {
            dialog.Shown += delegate
            {
                EventWaitHandle running = null;
                Console.WriteLine("while open: " + PasswordFucntion.isCheckPasswordRunning(ref running));
                if (running != null)
                    running.Close();
                dialog.Close();
            };
            Console.WriteLine("dialog: " + dialog.ShowDialog());
        }

        evt = null;
        Console.WriteLine("after: " + PasswordFucntion.isCheckPasswordRunning(ref evt));
    }
}
