using com.minera.Mvvm.Services.Dispatcher;
using com.minera.Mvvm.Services.Version;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Online
{
    /// <summary>
    /// Starts the stand-in service (stubs/VokabelService, built with the tests) on a free loopback
    /// port, points the program at it through SERVICE_LOCATOR_URI and registers what the program
    /// registers at start; only the dispatcher is the tests' own.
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

            ApplicationVersion version = new ApplicationVersion();
            version.Init(typeof(StubServiceFixture).Assembly.FullName);
            IoC.Register(version);
            IoC.Register(new SharedObjects());
            IoC.Register<IDispatcherService>(new DirectDispatcher());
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

        /// <summary>
        /// Waits up to ten seconds for what the program does in the background.
        /// </summary>
        public static async Task Until(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                await Task.Delay(50);
            }

            Assert.True(condition());
        }

        private class DirectDispatcher : IDispatcherService
        {
            public void CheckBeginInvokeOnUI(Action action)
            {
                action();
            }

            public void RunLaterOnUI(Action action)
            {
                action();
            }
        }
    }

    [CollectionDefinition("StubService")]
    public class StubServiceCollection : ICollectionFixture<StubServiceFixture>
    {
    }
}
