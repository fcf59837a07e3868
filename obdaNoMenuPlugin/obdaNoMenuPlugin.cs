/*
 * Exposes an obdaNoMenu through the ISlideMenu plugin interface and creates it lazily on the first
 * read of Menu. The constructor starts a timer that fires once after three seconds, marks the
 * plugin ready and raises OnUpdateMenu asking for a Text update. Show, hide and close act only on
 * a menu that already exists.
 */
using System;
using System.Drawing;

using Framework.PluginInterface;
using Framework.UIComponent;

namespace obdaNoMenuPlugin
{
    public class obdaNoMenuPlugin : ISlideMenu
    {
        /// <summary>
        /// Returned by ID and carried in the update event arguments so listeners can tell which
        /// plugin changed.
        /// </summary>
        private readonly int id = 3000;
        private UILayoutEnum type = UILayoutEnum.Button;
        private BaseMenu menu = null;
        private bool ready = false;

        private System.Windows.Forms.Timer timer = null;

        public event UpdateHandler OnUpdateMenu = null;

        public int ID
        {
            get
            {
                return id;
            }
        }

        public UILayoutEnum Type
        {
            get
            {
                return type;
            }
        }

        public BaseMenu Menu
        {
            get
            {
                if (menu == null)
                {
                    menu = new obdaNoMenu();
                    // Clears the cached field when the menu is disposed, so the next read of Menu
                    // builds a fresh obdaNoMenu instead of returning a disposed one.
                    menu.Disposed += new EventHandler(menu_Disposed);
                }

                return menu;
            }
        }

        public bool Ready
        {
            get
            {
                return ready;
            }
        }

        public string AppName
        {
            get
            {
                return "Alririo obdaNo Management";
            }
        }

        public void ShowMenu(uint edge, System.Drawing.Point startPostion)
        {
            // Checks the field, not the Menu property, so nothing is shown until Menu has been
            // read at least once.
            if (menu != null)
            {
                menu.Location = startPostion;
                menu.ShowMenu(edge, BaseMenu.InsideLayout.TopLeft);
            }
        }

        public void HideMenu()
        {
            if (menu != null)
                menu.HideMenu();

        }

        public void CloseMenu()
        {
            if (menu != null)
                menu.Dispose();
        }

        public obdaNoMenuPlugin()
        {
            timer = new System.Windows.Forms.Timer();
            // Windows Forms timers count in milliseconds, so this is a three-second delay.
            timer.Interval = 3000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer on the first tick makes the ready signal fire only once.
            timer.Enabled = false;
            ready = true;

            // With no subscriber at tick time, no update is raised later, though Ready still
            // becomes true.
            if (OnUpdateMenu != null)
            {
                UpdateEventArgs args = new UpdateEventArgs(id);
                args.UpdateObjects.Add(UpdateObject.Text);

                OnUpdateMenu(this, args);
            }
        }

        private void menu_Disposed(object sender, EventArgs e)
        {
            menu = null;
        }
    }
}
