using System.Drawing;
using System.Windows.Forms;

namespace ellaVia
{
    /// <summary>
    /// Shown before the password check when network drives are newly set to read-only.
    /// </summary>
    public class NetDeviceMessage_Dlg : Form
    {
        public NetDeviceMessage_Dlg()
        {
            Text = "obdaNo";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);
            Controls.Add(new Label { Text = "Network drives will be read-only.", Location = new Point(12, 15), Size = new Size(276, 30) });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(210, 60) };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
