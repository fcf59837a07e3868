// Stand-in for the maker's framework host, which loads obdaNoMenuPlugin into its slide menu. It
// does the host's part and no more: creates the plug-in, waits for OnUpdateMenu from a Ready
// plug-in, shows its Text, reads Menu and shows it beside the host; closing hides and closes it.
using System;
using System.Drawing;
using System.Windows.Forms;
using Framework.PluginInterface;

namespace PluginHost
{
    class PluginHost : Form
    {
        private readonly ISlideMenu plugin = new obdaNoMenuPlugin.obdaNoMenuPlugin();
        private readonly Label entry = new Label();

        private PluginHost()
        {
            Text = "Plug-in host";
            ClientSize = new Size(220, 142);
            entry.Dock = DockStyle.Fill;
            Controls.Add(entry);
            plugin.OnUpdateMenu += OnUpdateMenu;
            FormClosing += delegate { plugin.HideMenu(); plugin.CloseMenu(); };
        }

        private void OnUpdateMenu(object sender, UpdateEventArgs e)
        {
            Console.WriteLine("OnUpdateMenu: ID {0}, {1}; Ready {2}", e.ID, string.Join(", ", e.UpdateObjects), plugin.Ready);
            if (e.ID != plugin.ID || !plugin.Ready)
                return;
            if (e.UpdateObjects.Contains(UpdateObject.Text))
                entry.Text = plugin.AppName;
            try
            {
                Console.WriteLine("Menu: " + plugin.Menu.Name);
                plugin.ShowMenu(0, new Point(Right, Top));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Menu: " + ex);
            }
        }

        [STAThread]
        static void Main()
        {
            // A plug-in's fault is reported and the host goes on, as Windows Forms does on Windows.
            Application.ThreadException += (sender, e) => Console.Error.WriteLine("Plug-in: " + e.Exception);
            Application.Run(new PluginHost());
        }
    }
}
