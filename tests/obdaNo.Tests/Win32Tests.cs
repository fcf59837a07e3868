using System;
using System.Reflection;
using Xunit;

namespace obdaNo.Tests
{
    public class Win32Tests
    {
        // The admin check reads the token's groups from the Windows stand-in (stubs/win32), which
        // holds BUILTIN\Administrators for root only.
        [Fact]
        public void IsAdminAnswersForTheUserRunningThisProcess()
        {
            PropertyInfo isAdmin = typeof(obdaNoMenuPlugin.obdaNoMenuPlugin).Assembly
                .GetType("obdaNoMenuPlugin.CommonFunction", true).GetProperty("IsAdmin");
            Assert.Equal(Environment.UserName == "root", (bool)isAdmin.GetValue(null));
        }
    }
}
