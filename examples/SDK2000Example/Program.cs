// Drives the AxSDK_2000 four-way capture card wrapper with the card stand-in attached (no card
// or ActiveX host under Mono) and prints what each call returned.
using System;
using System.Drawing;
using System.IO;
using AxSDK_2000Lib;
using StandIns;

static class Program
{
    /// <summary>
    /// Puts the main thread in a single-threaded apartment, which Windows Forms needs to host
    /// ActiveX controls.
    /// </summary>
    [STAThread]
    static void Main()
    {
        string dir = Path.Combine(Path.GetTempPath(), "sdk2000-example");
        // CreateDirectory does nothing when the folder already exists, so the example can run
        // again.
        Directory.CreateDirectory(dir);
        SDK2000Card card = new SDK2000Card();
        using (AxSDK_2000 ax = new AxSDK_2000())
        {
            AxStandIn.Host.Attach(ax, card);
            ax.CaptureError += (s, e) => Console.WriteLine("CaptureError: " + e.errorCode);

            Console.WriteLine("Connect: " + ax.Connect(false) + ", IsVideoSignalLocked: " + ax.IsVideoSignalLocked());
            Console.WriteLine("SetPreviewWHT: " + ax.SetPreviewWHT(320, 240, 0) + ", preview " + ax.GetPreviewWidth() + "x" + ax.GetPreviewHeight());
            Console.WriteLine("SetCaptureWHT: " + ax.SetCaptureWHT(640, 480, 0) + ", capture " + ax.GetCaptureWidth() + "x" + ax.GetCaptureHeight());
            ax.Run();
            ax.SetCaptureTime(5000);
            string avi = Path.Combine(dir, "clip.avi");
            // The string is built left to right, so StartCapture runs first, then StopCapture.
            // File.Exists checks for the clip only after capture has stopped.
            Console.WriteLine("StartCapture: " + ax.StartCapture(avi) + ", StopCapture: " + ax.StopCapture() + ", file: " + File.Exists(avi));
            string jpg = Path.Combine(dir, "shot.jpg");
            Console.WriteLine("SaveImageToJpg: " + ax.SaveImageToJpg(jpg, 75) + ", EditCopy: " + ax.EditCopy());
            // Image.FromFile keeps the file locked until the image is disposed. The using block
            // releases shot.jpg before SetLogoFile is given the same path.
            using (Image image = Image.FromFile(jpg))
                Console.WriteLine("snapshot size: " + image.Size);
            Console.WriteLine("SetLogoFile: " + ax.SetLogoFile(jpg));
            ax.ShowLogo = true;
            ax.xLogo = 600;
            ax.yLogo = 8;
            ax.ShowDate = true;
            ax.xDate = 8;
            ax.yDate = 16;
            ax.ShowTime = true;
            ax.xTime = 8;
            ax.yTime = 32;
            Console.WriteLine("logo at " + ax.xLogo + "," + ax.yLogo + "; date at " + ax.xDate + "," + ax.yDate + "; time at " + ax.xTime + "," + ax.yTime);
            // Setting and reading channel 2's brightness run in that order within one expression,
            // so the read shows the value just set.
            Console.WriteLine("SetBrightnessWhenFourWay(2, 90): " + ax.SetBrightnessWhenFourWay(2, 90) + ", read back: " + ax.GetBrightnessWhenFourWay(2));
            // Raised from the card's side for the CaptureError handler added above.
            card.FireCaptureError(3);
            ax.Stop();
            Console.WriteLine("Disconnect: " + ax.Disconnect());
        }
    }
}
