using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Xceed.Chart.Server;
using Xunit;

/// <summary>
/// The example web site (examples/ChartServerSite) with the tests' page, served on 127.0.0.1 by the
/// web host stand-in from a temporary copy whose bin/ holds the assemblies built beside the tests.
/// </summary>
public class ChartServerSite : IDisposable
{
    public readonly string Root = Path.Combine(Path.GetTempPath(), "ChartServerSite" + Guid.NewGuid().ToString("N"));
    public readonly string Temp;
    private readonly Process m_Host;
    private readonly int m_nPort;

    public ChartServerSite()
    {
        string tests = SourceFolder();
        string example = Path.Combine(tests, "..", "examples", "ChartServerSite");
        Temp = Path.Combine(Root, "XceedTemp");
        Directory.CreateDirectory(Path.Combine(Root, "bin"));
        Directory.CreateDirectory(Temp);
        foreach (string file in new[] { "Default.aspx", "web.config" })
            File.Copy(Path.Combine(example, file), Path.Combine(Root, file));
        File.Copy(Path.Combine(tests, "ChartServer", "Test.aspx"), Path.Combine(Root, "Test.aspx"));
        string output = Path.GetDirectoryName(typeof(ChartServerSite).Assembly.Location);
        foreach (string file in Directory.GetFiles(output, "Xceed.*.dll").Concat(Directory.GetFiles(output, "System.*.dll")).Concat(new[] { Path.Combine(output, "WebHost.exe") }))
            File.Copy(file, Path.Combine(Root, "bin", Path.GetFileName(file)));

        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        m_nPort = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        ProcessStartInfo start = new ProcessStartInfo("mono", "bin/WebHost.exe --root . --port " + m_nPort)
            { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        m_Host = Process.Start(start);
        m_Host.StandardOutput.ReadLine();
    }

    private static string SourceFolder([CallerFilePath] string path = "")
    {
        return Path.GetDirectoryName(path);
    }

    private WebClient Client(string userAgent)
    {
        WebClient client = new WebClient();
        client.Headers[HttpRequestHeader.UserAgent] = userAgent ?? "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.8.1) Gecko/20061010 Firefox/2.0";
        return client;
    }

    public byte[] GetBytes(string path, out string contentType, string userAgent = null)
    {
        using (WebClient client = Client(userAgent))
        {
            byte[] data = client.DownloadData("http://127.0.0.1:" + m_nPort + path);
            contentType = client.ResponseHeaders[HttpResponseHeader.ContentType];
            return data;
        }
    }

    public string Get(string path, string userAgent = null)
    {
        string contentType;
        return Encoding.UTF8.GetString(GetBytes(path, out contentType, userAgent));
    }

    /// <summary>
    /// Posts the page back with the form state of html.
    /// </summary>
    public string PostBack(string path, string html, string eventTarget = "", string eventArgument = "")
    {
        NameValueCollection form = new NameValueCollection();
        form["__VIEWSTATE"] = Regex.Match(html, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
        form["__EVENTTARGET"] = eventTarget;
        form["__EVENTARGUMENT"] = eventArgument;
        using (WebClient client = Client(null))
            return Encoding.UTF8.GetString(client.UploadValues("http://127.0.0.1:" + m_nPort + path, form));
    }

    public void Dispose()
    {
        m_Host.Kill();
        m_Host.WaitForExit();
        Directory.Delete(Root, true);
    }
}

public class ChartServerTests : IClassFixture<ChartServerSite>
{
    private readonly ChartServerSite m_Site;

    public ChartServerTests(ChartServerSite site)
    {
        m_Site = site;
    }

    private static readonly byte[] s_PngSignature = { 0x89, (byte)'P', (byte)'N', (byte)'G' };

    [Fact]
    public void PageWithTheMarkupControlShowsTheLicenceException()
    {
        WebException error = Assert.Throws<WebException>(() => m_Site.Get("/Default.aspx"));
        using (StreamReader reader = new StreamReader(error.Response.GetResponseStream()))
            Assert.Contains("LicenseException", reader.ReadToEnd());
    }

    [Fact]
    public void PngFileModeWritesTheImageUnderTheTempFolderAndPointsTheImgAtIt()
    {
        string html = m_Site.Get("/Test.aspx");
        string src = Regex.Match(html, "<img src=\"(/XceedTemp/Xceed_[0-9a-f]{32}\\.png)\"").Groups[1].Value;
        Assert.True(File.Exists(Path.Combine(m_Site.Temp, Path.GetFileName(src))), html);
        string contentType;
        Assert.Equal(s_PngSignature, m_Site.GetBytes(src, out contentType).Take(4));
        Assert.Equal("image/png", contentType);
    }

    [Fact]
    public void PngStreamModeAnswersWithTheImageBytes()
    {
        string contentType;
        byte[] data = m_Site.GetBytes("/Test.aspx?mode=stream", out contentType);
        Assert.Equal("image/png", contentType);
        Assert.Equal(s_PngSignature, data.Take(4));
    }

    [Fact]
    public void TiffStreamModeAnswersWithTheImageBytes()
    {
        string contentType;
        byte[] data = m_Site.GetBytes("/Test.aspx?mode=stream&tiff=1", out contentType);
        Assert.Equal("image/tiff", contentType);
        Assert.Contains(Encoding.ASCII.GetString(data, 0, 4), new[] { "II*\0", "MM\0*" });
    }

    [Fact]
    public void ImageMapReadWithoutAGridCellSizeUsesTheConstructorsFive()
    {
        XmlDocument document = new XmlDocument();
        document.LoadXml("<map />");
        HTMLImageMap map = new HTMLImageMap();
        map.GridCellSize = 7;
        map.Serialize(document, document.DocumentElement, false);
        Assert.Equal(5, map.GridCellSize);
    }

    [Fact]
    public void ImageMapHasAreasThatPostBack()
    {
        string html = m_Site.Get("/Test.aspx?mode=map");
        Match image = Regex.Match(html, "<img id=\"(Xceed_[0-9a-f]{32})\" usemap=\"#MAP_\\1\" src=\"/XceedTemp/\\1\\.png\"");
        Assert.True(image.Success, html);
        Assert.Contains("<map name=\"MAP_" + image.Groups[1].Value + "\">", html);
        // the background, whose event the page handles, posts back element 1
        Assert.Contains("<area shape=\"rect\" coords=\"0,0,300,200\" href=\"javascript:__doPostBack(&#39;chart&#39;,&#39;1&#39;)\">", html);
        // the data point posts back in the page, though its series opens links in a new window;
        // the label's link opens in one
        Assert.Contains("__doPostBack(&#39;chart&#39;,&#39;256,0,0,0&#39;)", html);
        Assert.DoesNotMatch("__doPostBack[^>]*target", html);
        Assert.Contains(" href=\"page.html\" target=\"_blank\"", html);
    }

    [Fact]
    public void PostedBackElementsRaiseTheirEventsWithTheirIndices()
    {
        string html = m_Site.Get("/Test.aspx?mode=map");
        Assert.Contains("EVENT;", m_Site.PostBack("/Test.aspx?mode=map", html, "chart", "1"));
        Assert.Contains("EVENT axisIndex=2 chartIndex=0;", m_Site.PostBack("/Test.aspx?mode=map", html, "chart", "64,0,2"));
        Assert.Contains("EVENT legendIndex=3;", m_Site.PostBack("/Test.aspx?mode=map", html, "chart", "8,3"));
        Assert.Contains("EVENT chartIndex=0 dataPointIndex=70000 serieIndex=1;", m_Site.PostBack("/Test.aspx?mode=map", html, "chart", "256,0,1,70000"));
        // a handler that throws fails the postback instead of the page carrying on
        Assert.Throws<WebException>(() => m_Site.PostBack("/Test.aspx?mode=map", html, "chart", "32,0,0"));
    }

    [Fact]
    public void SvgResponsesWriteSvgAndSvgzFilesOrStreamTheDocument()
    {
        string svg = Regex.Match(m_Site.Get("/Test.aspx?mode=svg"), "<embed src = \"/XceedTemp/(Xceed_[0-9a-f]{32}\\.svg)\" width = \"300\" height=\"200\" type=\"image/svg\\+xml\">").Groups[1].Value;
        XmlDocument document = new XmlDocument();
        document.Load(Path.Combine(m_Site.Temp, svg));
        Assert.Equal("300", document.DocumentElement.GetAttribute("width"));

        string svgz = Regex.Match(m_Site.Get("/Test.aspx?mode=svgz"), "/XceedTemp/(Xceed_[0-9a-f]{32}\\.svgz)\"").Groups[1].Value;
        using (Stream file = File.OpenRead(Path.Combine(m_Site.Temp, svgz)))
        using (GZipStream unzipped = new GZipStream(file, CompressionMode.Decompress))
            document.Load(unzipped);
        Assert.Equal("200", document.DocumentElement.GetAttribute("height"));

        string contentType;
        byte[] streamed = m_Site.GetBytes("/Test.aspx?mode=svgstream", out contentType);
        Assert.Equal("image/svg+xml", contentType);
        document.LoadXml(Encoding.UTF8.GetString(streamed));
        Assert.Equal("svg", document.DocumentElement.LocalName);
    }

    [Fact]
    public void ChartStateIsKeptInATempFileAcrossPostBacks()
    {
        string html = m_Site.Get("/Test.aspx?mode=state");
        Assert.NotEmpty(Directory.GetFiles(m_Site.Temp, "Xceed_*.nsv"));
        Assert.Contains("LABELS=1", m_Site.PostBack("/Test.aspx?mode=state", html));
        Assert.Contains("LABELS=0", m_Site.PostBack("/Test.aspx", m_Site.Get("/Test.aspx")));
    }

    [Fact]
    public void TempFilesAreCleanedByAgeCountAndSize()
    {
        string[] old = Enumerable.Range(0, 6).Select(i => Path.Combine(m_Site.Temp, "Xceed_old" + i + ".png")).ToArray();
        Action makeOld = () => { foreach (string file in old) File.WriteAllBytes(file, new byte[3000]); };

        makeOld();
        Thread.Sleep(2000);
        m_Site.Get("/Test.aspx?age=1");
        Assert.DoesNotContain(old, File.Exists);

        makeOld();
        m_Site.Get("/Test.aspx?count=3");
        Assert.InRange(Directory.GetFiles(m_Site.Temp).Length, 1, 3);

        makeOld();
        m_Site.Get("/Test.aspx?size=4");
        Assert.True(Directory.GetFiles(m_Site.Temp).Sum(file => new FileInfo(file).Length) <= 4096);
    }

    [Fact]
    public void BrowserThatAPairMatchesGetsItsResponse()
    {
        Assert.Contains("<img src=\"/XceedTemp/", m_Site.Get("/Test.aspx"));
        Assert.Contains("<embed src = \"/XceedTemp/", m_Site.Get("/Test.aspx", "Opera/9.00 (Windows NT 5.1; U; en)"));
    }

    [Fact]
    public void ConfigurationSavedToAFileLoadsThroughTheHandlerItRegisters()
    {
        string file = Path.GetTempFileName();
        try
        {
            ServerConfiguration configuration = new ServerConfiguration();
            configuration.GeneralSettings.MaxTempFilesCount = 7;
            configuration.GeneralSettings.ExpireSpan = TimeSpan.FromMinutes(5);
            ImageResponse jpeg = new ImageResponse();
            jpeg.ImageDescription = new JPEGDescription();
            configuration.Responses.Add(new BrowserResponsePair(new Browser(), jpeg));
            File.WriteAllText(file, "<configuration />");
            ServerConfiguration.SaveToFile(file, configuration);

            XmlDocument document = new XmlDocument();
            document.Load(file);
            string handler = document.SelectSingleNode("configuration/configSections/section[@name='XceedChartWebForms']/@type").Value;
            var section = (System.Configuration.IConfigurationSectionHandler)Activator.CreateInstance(Type.GetType(handler, true));
            ServerConfiguration read = (ServerConfiguration)section.Create(null, null, document.SelectSingleNode("configuration/XceedChartWebForms"));
            Assert.Equal(7, read.GeneralSettings.MaxTempFilesCount);
            Assert.Equal(TimeSpan.FromMinutes(5), read.GeneralSettings.ExpireSpan);
            Assert.IsType<JPEGDescription>(((ImageResponse)((BrowserResponsePair)read.Responses[0]).Response).ImageDescription);
            Assert.Equal(7, ServerConfiguration.LoadFromFile(file).GeneralSettings.MaxTempFilesCount);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
