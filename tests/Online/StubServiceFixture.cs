using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Online
{
    /// <summary>
    /// Starts the stand-in service (stubs/VokabelService, built with the tests) on a free loopback
    /// port and points the program at it through SERVICE_LOCATOR_URI.
    /// </summary>
    public class StubServiceFixture : IDisposable
    {
        private readonly int Port;

        private Process Service;

        public StubServiceFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Environment.SetEnvironmentVariable("SERVICE_LOCATOR_URI", "http://127.0.0.1:" + Port + "/services");
            Start();
        }

        public void Start()
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "VokabelService.dll"));
            info.ArgumentList.Add(Port.ToString());
            Service = Process.Start(info);

            // The service writes its first line once it listens.
            Service.StandardOutput.ReadLine();
        }

        public void Stop()
        {
            Service.Kill();
            Service.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
        }
    }

    [CollectionDefinition("StubService")]
    public class StubServiceCollection : ICollectionFixture<StubServiceFixture>
    {
    }
}
