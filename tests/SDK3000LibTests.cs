using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxSDK3000Lib;
using SDK3000Lib;
using StandIns;
using Xunit;

public class SDK3000LibTests
{
    static AxSDK3000 Attached(SDK3000Card card)
    {
        AxSDK3000 ax = new AxSDK3000();
        AxStandIn.Host.Attach(ax, card);
        return ax;
    }

    [Fact]
    public void SnapshotAndRecordingWriteTheirFiles()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        using (AxSDK3000 ax = Attached(new SDK3000Card()))
        {
            Assert.True(ax.Connect(1, false, 64, 48));
            Assert.True(ax.SaveImageToBmp(Path.Combine(dir, "a.bmp"), 1, false));
            using (Image image = Image.FromFile(Path.Combine(dir, "a.bmp")))
                Assert.Equal(new Size(64, 48), image.Size);
            Assert.True(ax.StartCapture(Path.Combine(dir, "a.avi"), 5));
            Assert.True(File.Exists(Path.Combine(dir, "a.avi")));
        }
        Directory.Delete(dir, true);
    }

    [Fact]
    public void OverlayColoursTravelAsOleColours()
    {
        SDK3000Card card = new SDK3000Card();
        using (AxSDK3000 ax = Attached(card))
        {
            ax.ToBkColor = Color.FromArgb(1, 2, 3);
            ax.DoTextColor = Color.FromArgb(4, 5, 6);
            Assert.Equal(0x030201u, card.ToBkColor);
            Assert.Equal(0x060504u, card.DoTextColor);
            Assert.Equal(Color.FromArgb(4, 5, 6).ToArgb(), ax.DoTextColor.ToArgb());
        }
    }

    [Fact]
    public void DblClickReachesTheWrapperHandlers()
    {
        SDK3000Card card = new SDK3000Card();
        using (AxSDK3000 ax = Attached(card))
        {
            object sender = null;
            ax.DblClick += (s, e) => sender = s;
            card.FireDblClick();
            Assert.Same(ax, sender);
        }
    }

    [Fact]
    public void WrapperWithoutControlThrows()
    {
        using (AxSDK3000 ax = new AxSDK3000())
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.Connect(1, false, 64, 48));
    }

    [Fact]
    public void EventProviderConnectsUntilDisposed()
    {
        SDK3000Card card = new SDK3000Card();
        _DSDK3000Events_Event events = ComHost.Runtime.Events<_DSDK3000Events_Event>(card);
        int clicks = 0;
        events.DblClick += () => clicks++;
        card.FireDblClick();
        ((IDisposable)events).Dispose();
        card.FireDblClick();
        Assert.Equal(1, clicks);
    }
}
