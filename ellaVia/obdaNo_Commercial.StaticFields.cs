/*
 * Holds two static fields shared by all obdaNo_Commercial instances: a Mutex that starts null, and
 * one Process object created when the type loads.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Threading;
using System.Diagnostics;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using Framework.UIComponent;

namespace ellaVia
{
    public partial class obdaNo_Commercial : ComForm
    {
        static Mutex mutex = null;
        static Process HelpProcess = new Process();
    }
}
