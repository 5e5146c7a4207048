/*
 * Starts the renderer service under mono-service from a fresh temporary folder, drives it through
 * its manager object as a web page would, and shuts it down again. RunningService writes a
 * configuration that gives the manager port first and the worker ports after it, waits until every
 * one of those ports accepts connections, and exposes the manager through a .NET Remoting HTTP
 * proxy. Requests and service state cross that proxy as BinaryFormatter bytes. Disposing reads the
 * worker process ids while the manager still answers, stops the service through the pid in its
 * lock file, kills any worker still alive, and deletes the folder. The last test maps installer
 * options to the service account and start type.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Xceed.Chart.Renderer.Service;
using Xceed.Chart.Server;
using Xceed.Chart.Server.Service;
using Xunit;

// 026 renderer service with 021's service manager: each test starts the service under mono-service
// from a folder of its own (the built files and a configuration on free loopback ports), talks to it
// as a page does, and stops it.
public class ChartRendererServiceTests
{
    /// <summary>
    /// This value is written into the configuration and passed with every manager call. Tests that
    /// expect a refusal send a different string.
    /// </summary>
    const string Password = "secret";

    sealed class RunningService : IDisposable
    {
        /// <summary>
        /// Every instance gets a folder of its own, so services never share assemblies,
        /// configuration or lock file.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "renderer-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        public readonly int RendererPort;

        /// <summary>
        /// limits is raw attribute text inserted into the configuration element just before it
        /// closes, so it must be empty or contain complete attributes.
        /// </summary>
        public RunningService(int workers, string limits = "")
        {
            // The service needs workers + 1 consecutive free ports. With 2 workers and Port 40000,
            // the manager takes 40000 and the workers take 40001 and 40002.
            Port = FreePorts(workers + 1);
            RendererPort = Port + 1;
            Directory.CreateDirectory(Folder);
            // Only files whose names start with one of the two prefixes are copied from the test
            // output folder.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(RunningService).Assembly.Location)))
                if (Path.GetFileName(file).StartsWith("Xceed.") || Path.GetFileName(file).StartsWith("System."))
                    File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(Folder, "Xceed.Chart.Renderer.Service.Config.xml"),
                "<configuration MachineName=\"localhost\" Password=\"" + Password + "\" ServiceManagerPort=\"" + Port +
                "\" RendererStartPort=\"" + RendererPort + "\" RenderProcessCount=\"" + workers +
                "\" KillTimeout=\"100\" MonitorTimeSpan=\"200\" " + limits + "/>");
            try
            {
                // Run waits for the launcher to exit, so the service has to keep running on its
                // own. Readiness is then judged only by the ports accepting connections.
                Run("mono-service", "-d:" + Folder + " -l:" + LockFile + " Xceed.Chart.Renderer.Service.exe");
                for (int port = Port; port <= Port + workers; port++)
                    Assert.True(WaitFor(() => Listens(port)), "nothing listens on port " + port);
            }
            catch
            {
                // The constructor has thrown, so no using block will dispose this instance.
                // Dispose here stops whatever did start and removes the folder before the error is
                // rethrown.
                Dispose();
                throw;
            }
        }

        public string LockFile { get { return Path.Combine(Folder, "lock"); } }

        public ChartRendererServiceManagerRC Manager
        {
            // Each use of the property creates a new proxy through Connect.
            get { return (ChartRendererServiceManagerRC)Connect(typeof(ChartRendererServiceManagerRC), "http://127.0.0.1:" + Port + "/ChartRendererServiceManagerRC"); }
        }

        public XmlNodeList Workers()
        {
            XmlDocument state = new XmlDocument();
            // The state arrives as a serialized string. When it is empty, as it is for a wrong
            // password, nothing is loaded and the query returns an empty list, because LoadXml
            // would throw on an empty string.
            string xml = (string)Deserialize(Manager.GetServiceState(Password));
            if (xml.Length > 0)
                state.LoadXml(xml);
            return state.SelectNodes("/ServiceState/ChartRenderer");
        }

        public int[] WorkerIds()
        {
            // Each ChartRenderer element carries the worker's process id in its ProcessID
            // attribute.
            return Workers().Cast<XmlElement>().Select(w => int.Parse(w.GetAttribute("ProcessID"))).ToArray();
        }

        public void Stop()
        {
            // The lock file holds the service's pid, and kill sends it the default termination
            // signal. The wait treats the removal of the lock file as the sign that the service
            // has stopped.
            if (File.Exists(LockFile))
                Run("kill", File.ReadAllText(LockFile).Trim());
            Assert.True(WaitFor(() => !File.Exists(LockFile)), "the service did not stop");
        }

        public void Dispose()
        {
            // The worker ids have to be read before Stop, because the manager no longer answers
            // afterwards. A failure, for example when the service is already stopped, leaves the
            // list empty.
            int[] workers = new int[0];
            try
            {
                workers = WorkerIds();
            }
            catch (Exception)
            {
            }
            // Stop's assertion can throw, and the finally block still kills leftover workers and
            // deletes the folder.
            try { Stop(); }
            finally
            {
                foreach (int pid in workers)
                    if (Alive(pid))
                        Process.GetProcessById(pid).Kill();
                Directory.Delete(Folder, true);
            }
        }
    }

    static int FreePorts(int count)
    {
        while (true)
        {
            // Binding to port 0 lets the operating system pick a free port, which is then
            // released. The loop retries until that port and the count - 1 ports after it all
            // refuse connections and stay below 65535.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int first = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            if (first + count < 65535 && Enumerable.Range(first, count).All(p => !Listens(p)))
                return first;
        }
    }

    static bool Listens(int port)
    {
        try
        {
            using (TcpClient client = new TcpClient())
            {
                // A connection that succeeds means something is listening. Only a SocketException
                // is read as "nothing there"; any other exception propagates.
                client.Connect(IPAddress.Loopback, port);
                return true;
            }
        }
        catch (SocketException)
        {
            return false;
        }
    }

    static bool Alive(int pid)
    {
        // GetProcessById throws ArgumentException when no process with that id exists, so an id
        // that is gone reads as not alive.
        try { return !Process.GetProcessById(pid).HasExited; }
        catch (ArgumentException) { return false; }
    }

    static bool WaitFor(Func<bool> condition)
    {
        // Polls every 100 ms for up to 30 seconds. It returns false on timeout so the caller's
        // assertion can report what never happened.
        for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(100))
            if (condition())
                return true;
        return false;
    }

    static void Run(string program, string arguments)
    {
        // The program is started directly, without the shell. Only a timely exit is asserted; the
        // exit code is not checked.
        using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            Assert.True(process.WaitForExit(30000), program + " did not return");
    }

    // as ChartServerControl.ConnectToRemoteObject does: the proxy keeps the channel's sink
    static object Connect(Type type, string url)
    {
        HttpChannel channel = new HttpChannel();
        // The channel is unregistered as soon as the proxy exists, so repeated calls never find an
        // http channel still registered.
        ChannelServices.RegisterChannel(channel, false);
        try { return Activator.GetObject(type, url); }
        finally { ChannelServices.UnregisterChannel(channel); }
    }

    static byte[] Serialize(object value)
    {
        MemoryStream stream = new MemoryStream();
        // The manager takes its request and returns its state as these bytes, so the same
        // formatter is used on both sides of the test.
        new BinaryFormatter().Serialize(stream, value);
        return stream.ToArray();
    }

    static object Deserialize(byte[] data)
    {
        return new BinaryFormatter().Deserialize(new MemoryStream(data));
    }

    static ChartRendererInfo AskForRenderer(RunningService service, string password)
    {
        // Asks for a worker to render 300 by 200. The ChartRendererInfo that comes back carries
        // Valid, Error and ConnectionURL.
        return service.Manager.GetConnectionToChartRenderer(password, Serialize(new ChartRendererRequest(new System.Drawing.Size(300, 200))));
    }

    [Fact]
    public void StartRunsTheConfiguredWorkersAndAnswersOnItsPort()
    {
        using (RunningService service = new RunningService(2))
        {
            // This is the second worker's port, one past RendererPort.
            Assert.True(Listens(service.RendererPort + 1));
            ChartRendererInfo info = AskForRenderer(service, Password);
            Assert.True(info.Valid, info.Error);
            // The URL uses the configured MachineName, and it may point at either of the two
            // worker ports.
            Assert.Matches("^http://localhost:(" + service.RendererPort + "|" + (service.RendererPort + 1) + ")/ChartRendererManagerRC$", info.ConnectionURL);
        }
    }

    [Fact]
    public void PageRendersOutOfProcessThroughAWorker()
    {
        using (RunningService service = new RunningService(1))
        using (ChartServerSite site = new ChartServerSite())
        {
            // The page is copied from the source folder beside this file. Its query string passes
            // the manager port and password to the page.
            File.Copy(Path.Combine(SourceFolder(), "ChartRendererService", "Remote.aspx"), Path.Combine(site.Root, "Remote.aspx"));
            string html = site.Get("/Remote.aspx?port=" + service.Port + "&password=" + Password);

            // The image name is 32 hexadecimal digits. The file itself is read from the site's
            // temp folder and must have the requested size.
            Match image = Regex.Match(html, "<img src=\"/XceedTemp/(Xceed_[0-9a-f]{32}\\.png)\"");
            Assert.True(image.Success, html);
            using (System.Drawing.Image png = System.Drawing.Image.FromFile(Path.Combine(site.Temp, image.Groups[1].Value)))
                Assert.Equal(new System.Drawing.Size(300, 200), png.Size);
        }
    }

    static string SourceFolder([CallerFilePath] string path = "")
    {
        // CallerFilePath supplies the compile-time path of this source file, so the folder is the
        // tests' source folder, not the output folder.
        return Path.GetDirectoryName(path);
    }

    [Fact]
    public void HandOutRefusesAWrongPasswordAndHasNoRendererWhenAllAreBusy()
    {
        using (RunningService service = new RunningService(1))
        {
            ChartRendererInfo refused = AskForRenderer(service, "wrong");
            Assert.False(refused.Valid);
            Assert.Equal("Invalid password.", refused.Error);

            Assert.True(AskForRenderer(service, Password).Valid);
            // The one worker was handed out just before and never freed, so this second request
            // finds none free.
            ChartRendererInfo busy = AskForRenderer(service, Password);
            Assert.False(busy.Valid);
            Assert.Equal("No available renderer.", busy.Error);
        }
    }

    [Fact]
    public void MonitorReplacesAWorkerPastMaxRenderCount()
    {
        // With MaxRenderCount at 1, the sequence is: hand out, free by the worker's port, hand out
        // again. This pushes the only worker past its count, so the monitor must kill it and start
        // a replacement on the same port.
        using (RunningService service = new RunningService(1, "EnableMaxRenderCount=\"true\" MaxRenderCount=\"1\" "))
        {
            int first = service.WorkerIds().Single();
            Assert.True(AskForRenderer(service, Password).Valid);
            service.Manager.FreeConnectionToChartRenderer(Password, service.RendererPort);
            Assert.True(AskForRenderer(service, Password).Valid);

            Assert.True(WaitFor(() => !Alive(first)), "the worker past its render count still runs");
            Assert.True(WaitFor(() => Listens(service.RendererPort) && service.Workers().Count == 1), "no worker took its place");
        }
    }

    [Fact]
    public void ServiceStateListsTheWorkers()
    {
        using (RunningService service = new RunningService(2))
        {
            Assert.True(AskForRenderer(service, Password).Valid);
            // Sorting by URL puts the worker on RendererPort first. After one hand-out, one worker
            // is busy and the other is free.
            XmlElement[] workers = service.Workers().Cast<XmlElement>().OrderBy(w => w.GetAttribute("URL")).ToArray();

            Assert.Equal(2, workers.Length);
            Assert.Equal("http://localhost:" + service.RendererPort + "/ChartRendererManagerRC", workers[0].GetAttribute("URL"));
            // The state strings are compared exactly as the service writes them, trailing space
            // included.
            Assert.Equal(new[] { "Busy ", "Free " }, workers.Select(w => w.GetAttribute("State")).OrderBy(s => s));
            Assert.All(workers, w => Assert.True(Alive(int.Parse(w.GetAttribute("ProcessID")))));
            Assert.All(workers, w => Assert.True(int.Parse(w.GetAttribute("Memory")) > 0));
            Assert.Equal("", (string)Deserialize(service.Manager.GetServiceState("wrong")));
        }
    }

    [Fact]
    public void StopKillsTheWorkers()
    {
        using (RunningService service = new RunningService(2))
        {
            // The ids are captured while the manager still answers, because Stop makes it
            // unreachable.
            int[] workers = service.WorkerIds();
            Assert.Equal(2, workers.Length);

            service.Stop();

            Assert.True(WaitFor(() => !workers.Any(Alive)), "a worker outlived the service");
        }
    }

    [Fact]
    public void InstallerOptionsMapToAccountAndStartType()
    {
        Func<string[], ChartRendererServiceInstaller> install = options =>
        {
            ChartRendererServiceInstaller installer = new ChartRendererServiceInstaller();
            // Each option is split at '=' into a parameter name and its value, as the installer
            // context would receive them on a command line.
            installer.Context = new InstallContext();
            foreach (string option in options)
                installer.Context.Parameters[option.Split('=')[0]] = option.Split('=')[1];
            // OnBeforeInstall is not public, so it is invoked by reflection with an empty
            // saved-state table, before any install would run.
            typeof(ChartRendererServiceInstaller).GetMethod("OnBeforeInstall", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { new Hashtable() });
            return installer;
        };
        Func<ChartRendererServiceInstaller, ServiceProcessInstaller> process = i => i.Installers.OfType<ServiceProcessInstaller>().Single();
        Func<ChartRendererServiceInstaller, ServiceInstaller> service = i => i.Installers.OfType<ServiceInstaller>().Single();

        ChartRendererServiceInstaller plain = install(new string[0]);
        // With no options, the service gets LocalSystem and Manual.
        Assert.Equal(ServiceAccount.LocalSystem, process(plain).Account);
        Assert.Equal(ServiceStartMode.Manual, service(plain).StartType);

        ChartRendererServiceInstaller user = install(new[] { "username=chart", "password=pw", "startuptype=Automatic" });
        Assert.Equal(ServiceAccount.User, process(user).Account);
        Assert.Equal("chart", process(user).Username);
        Assert.Equal("pw", process(user).Password);
        Assert.Equal(ServiceStartMode.Automatic, service(user).StartType);

        // account=NetworkService wins over username, which is left empty. The lower-case
        // startuptype value still maps to Disabled.
        ChartRendererServiceInstaller network = install(new[] { "account=NetworkService", "username=chart", "startuptype=disabled" });
        Assert.Equal(ServiceAccount.NetworkService, process(network).Account);
        Assert.True(string.IsNullOrEmpty(process(network).Username));
        Assert.Equal(ServiceStartMode.Disabled, service(network).StartType);
    }
}
