using System;
using System.Drawing;
using System.IO;
using AxSDK_2000Lib;
using SDK_2000Lib;
using StandIns;
using Xunit;

public class SDK_2000LibTests
{
    [Fact]
    public void CardJobsRunThroughTheWrapper()
    {
        string jpg = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
        SDK2000Card card = new SDK2000Card();
        using (AxSDK_2000 ax = new AxSDK_2000())
        {
            AxStandIn.Host.Attach(ax, card);
            int error = 0;
            ax.CaptureError += (s, e) => error = e.errorCode;
            Assert.Equal(1, ax.Connect(false));
            Assert.True(ax.SetCaptureWHT(80, 60, 0));
            Assert.True(ax.SaveImageToJpg(jpg, 70));
            using (Image image = Image.FromFile(jpg))
                Assert.Equal(new Size(80, 60), image.Size);
            ax.SetContrastWhenFourWay(3, 40);
            ax.xTime = 12;
            Assert.Equal(40, ax.GetContrastWhenFour(3));
            Assert.Equal(0, ax.GetContrastWhenFour(2));
            Assert.Equal(12, card.xTime);
            card.FireCaptureError(7);
            Assert.Equal(7, error);
        }
        File.Delete(jpg);
    }

    [Fact]
    public void EventProviderRemovesOnlyTheGivenHandler()
    {
        SDK2000Card card = new SDK2000Card();
        _DSDK_2000Events_Event events = ComHost.Runtime.Events<_DSDK_2000Events_Event>(card);
        int first = 0, second = 0;
        SDK_2000Lib._DSDK_2000Events_CaptureErrorEventHandler one = code => first = code;
        events.CaptureError += one;
        events.CaptureError += code => second = code;
        events.CaptureError -= one;
        card.FireCaptureError(5);
        Assert.Equal(0, first);
        Assert.Equal(5, second);
        ((IDisposable)events).Dispose();
        card.FireCaptureError(6);
        Assert.Equal(5, second);
    }
}
