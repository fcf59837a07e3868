using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace obdaNo.Tests
{
    /// <summary>
    /// Runs the real obdaNoServ service in the test process, on its own IPC port, as the service
    /// host would start it.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        private class HostedService : obdaNo.Serv.Service.Service
        {
            public void Start() { OnStart(null); }
            public void Halt() { OnStop(); }
        }

        private HostedService service;

        public ServiceFixture() { Start(); }

        public void Start()
        {
            service = new HostedService();
            service.Start();
        }

        public void Stop() { service.Halt(); }

        public void Dispose() { Stop(); }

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
