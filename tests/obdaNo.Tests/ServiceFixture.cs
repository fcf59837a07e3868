using System;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace obdaNo.Tests
{
    /// <summary>
    /// Runs the real obdaNoServ service in the test process, on its own IPC port, as the service
    /// host would start it, and registers the process as the services that AutoLockProcess and obdaNoMenuPlugin ask the
    /// service manager about: this one, and the framework's, whose plug-in host the tests play.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        private class HostedService : obdaNo.Serv.Service.Service
        {
            public void Start() { OnStart(null); }
            public void Halt() { OnStop(); }
        }

        private static readonly string[] Services = { "obdaNoService", "Empowering Technology Service" };
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services\";
        private readonly object[] registered = new object[Services.Length];
        private HostedService service;

        public ServiceFixture()
        {
            for (int i = 0; i < Services.Length; i++)
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServicesKey + Services[i]))
                {
                    registered[i] = key.GetValue("ImagePath");
                    key.SetValue("ImagePath", Environment.GetCommandLineArgs()[0]);
                }
            Start();
        }

        public void Start()
        {
            service = new HostedService();
            service.Start();
        }

        public void Stop() { service.Halt(); }

        public void Dispose()
        {
            Stop();
            for (int i = 0; i < Services.Length; i++)
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServicesKey + Services[i]))
                    if (registered[i] == null)
                        key.DeleteValue("ImagePath", false);
                    else
                        key.SetValue("ImagePath", registered[i]);
        }

        public static obdaNo.Client.Client Connected()
        {
            obdaNo.Client.Client client = new obdaNo.Client.Client();
            client.Connect();
            Assert.True(client.IsConnected);
            return client;
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}
