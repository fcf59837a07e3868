// Stand-in for the maker's framework library (Framework.dll), namespace Framework.PluginInterface:
// what the slide-menu host asks of a plug-in.
using System;
using System.Collections.Generic;
using System.Drawing;
using Framework.UIComponent;

namespace Framework.PluginInterface
{
    public enum UILayoutEnum
    {
        Button
    }

    public enum UpdateObject
    {
        Text
    }

    public class UpdateEventArgs : EventArgs
    {
        public UpdateEventArgs(int id)
        {
            ID = id;
            UpdateObjects = new List<UpdateObject>();
        }

        public int ID { get; private set; }

        public List<UpdateObject> UpdateObjects { get; private set; }
    }

    public delegate void UpdateHandler(object sender, UpdateEventArgs e);

    public interface ISlideMenu
    {
        int ID { get; }
        UILayoutEnum Type { get; }
        BaseMenu Menu { get; }
        bool Ready { get; }
        string AppName { get; }
        event UpdateHandler OnUpdateMenu;
        void ShowMenu(uint edge, Point startPostion);
        void HideMenu();
        void CloseMenu();
    }
}
