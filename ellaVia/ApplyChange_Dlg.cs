using System.Drawing;
using System.Windows.Forms;

namespace ellaVia
{
    /// <summary>
    /// Asked on closing while device changes wait for Apply: OK applies them (after the password
    /// check), Cancel drops them.
    /// </summary>
    public class ApplyChange_Dlg : Form
    {
        public ApplyChange_Dlg()
        {
            Text = "obdaNo";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);
            Controls.Add(new Label { Text = "Apply the changed device settings?", Location = new Point(12, 15), Size = new Size(276, 30) });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(120, 60) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(210, 60) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
