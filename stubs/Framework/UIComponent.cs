// Stand-in for the maker's framework library (Framework.dll), namespace Framework.UIComponent:
// its skinned controls and forms. Each one is the Windows Forms control of the same name (or the
// nearest one) with the properties that the parts set; the skin itself is not drawn.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Framework.UIComponent
{
    /// <summary>The main window of a consumer-skin program: its content goes in uiPanel.</summary>
    public class FormEx : Form
    {
        protected Panel uiPanel;

        public FormEx()
        {
            uiPanel = new Panel();
            uiPanel.Name = "uiPanel";
            Controls.Add(uiPanel);
            KeyPreview = true;
        }

        public Image AppImage { get; set; }
        public Image AppTextImage { get; set; }
        public bool SwitchPanel { get; set; }
        public bool ButtonHelp { get; set; }

        /// <summary>The frame's Help button; here F1 stands for it.</summary>
        protected virtual void OnBtnHelp()
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                OnBtnHelp();
            base.OnKeyDown(e);
        }
    }

    /// <summary>The main window of a business-skin program: its content goes in uiPanel.</summary>
    public class ComForm : FormEx
    {
    }

    /// <summary>A fixed-size dialog window.</summary>
    public class Dialog : Form
    {
        public Dialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>A slide menu's panel, which the plug-in host places and shows.</summary>
    public class BaseMenu : Form
    {
        /// <summary>Which corner of the menu stands at its Location.</summary>
        public enum InsideLayout
        {
            TopLeft
        }

        public BaseMenu()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(2, 41, 68);
            TopMost = true;
        }

        public string AppName { get; set; }

        public virtual void ShowMenu(uint edge, InsideLayout insideLayout)
        {
            Show();
        }

        public virtual void HideMenu()
        {
            Hide();
        }
    }

    public delegate void TabPageChangedHandler(object sender, int index);

    /// <summary>A tab control whose tabs are WidthOfTab x HeightOfTab.</summary>
    public class MainTab : TabControl
    {
        public event TabPageChangedHandler TabPageChangedEvent;

        public MainTab()
        {
            SizeMode = TabSizeMode.Fixed;
        }

        public int WidthOfTab
        {
            get { return ItemSize.Width; }
            set { ItemSize = new Size(value, ItemSize.Height); }
        }

        public int HeightOfTab
        {
            get { return ItemSize.Height; }
            set { ItemSize = new Size(ItemSize.Width, value); }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (TabPageChangedEvent != null)
                TabPageChangedEvent(this, SelectedIndex);
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        public Image TabImage { get; set; }

        /// <summary>The caption on the page's tab.</summary>
        public string TabName
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    public class Label : System.Windows.Forms.Label
    {
        public enum AlignmentLevel
        {
            Default,
            FarLeft,
            Center
        }

        public AlignmentLevel TextAlignmentLevel { get; set; }
        public bool DrawLine { get; set; }
        public bool EllipsisWord { get; set; }
        public Color EnabledTextColor { get; set; }
        public int ImageCount { get; set; }
        public Image SecondImage { get; set; }
        public Image ThirdImage { get; set; }
        public bool SetTransparency { get; set; }
        public bool Sizable { get; set; }
        public bool ToolTipEnabled { get; set; }
    }

    public class Button : System.Windows.Forms.Button
    {
        /// <summary>The skin's dark button face, on which the parts set white text.</summary>
        public Button()
        {
            BackColor = Color.FromArgb(2, 41, 68);
        }

        public bool AutoResizeWithText { get; set; }
        public Image ButtonIcon { get; set; }
        public Color DisableTextColor { get; set; }
        public bool DocksOnTranslucentParent { get; set; }
        public Color EnabledTextColor { get; set; }
        public bool SetTransparency { get; set; }
        public TextRenderingHint TextRendering { get; set; }
    }

    public class RadioButton : System.Windows.Forms.RadioButton
    {
        public bool AutoResize { get; set; }
        public Color EnabledTextColor { get; set; }
    }

    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public bool AutoResize { get; set; }
        public Color EnabledTextColor { get; set; }
    }

    public class TextBox : System.Windows.Forms.TextBox
    {
    }

    public class ListView : System.Windows.Forms.ListView
    {
        public bool ColumnSplitter { get; set; }
        public bool IsCustomBackground { get; set; }
        public Color CustomBackgroundColor1 { get; set; }
        public Color CustomBackgroundColor2 { get; set; }
    }

    public class ListViewItem : System.Windows.Forms.ListViewItem
    {
    }
}
