// Drives the AxSDK3000 capture card wrapper with the card stand-in attached (no card or ActiveX
// host under Mono) and prints what each call returned.
using System;
using System.Drawing;
using System.IO;
using AxSDK3000Lib;
using StandIns;

static class Program
{
    [STAThread]
    static void Main()
    {
        string dir = Path.Combine(Path.GetTempPath(), "sdk3000-example");
        Directory.CreateDirectory(dir);
        SDK3000Card card = new SDK3000Card();
        // Added before attaching, so a compressor exists at index 0 for SetCurVideoCompressor and
        // GetOneVideoCompressor below.
        card.VideoCompressors.Add("MJPEG");
        using (AxSDK3000 ax = new AxSDK3000())
        {
            AxStandIn.Host.Attach(ax, card);
            ax.DblClick += (s, e) => Console.WriteLine("DblClick from " + s.GetType().Name);

            Console.WriteLine("Connect: " + ax.Connect(1, false, 352, 288));
            int cards = 0;
            // GetCardCount runs before cards is read later in the same left-to-right
            // concatenation, so the printed count is the one it filled in.
            Console.WriteLine("GetCardCount: " + ax.GetCardCount(ref cards) + ", " + cards);
            // The three calls run in the order written: Run, Pause, then Stop.
            Console.WriteLine("Run: " + ax.Run() + ", Pause: " + ax.Pause() + ", Stop: " + ax.Stop());
            Console.WriteLine("SetCurVideoCompressor(0): " + ax.SetCurVideoCompressor(0));
            string name = null;
            Console.WriteLine("GetOneVideoCompressor(0): " + ax.GetOneVideoCompressor(0, ref name) + ", " + name);
            string avi = Path.Combine(dir, "clip.avi");
            // StopCapture runs before File.Exists, so the check comes after capture has ended.
            Console.WriteLine("StartCapture: " + ax.StartCapture(avi, 10) + ", StopCapture: " + ax.StopCapture() + ", file: " + File.Exists(avi));
            string bmp = Path.Combine(dir, "shot.bmp"), jpg = Path.Combine(dir, "shot.jpg");
            Console.WriteLine("SaveImageToBmp: " + ax.SaveImageToBmp(bmp, 1, true) + ", SaveImageToJpg: " + ax.SaveImageToJpg(jpg, 80, 1, true));
            // Reads back the BMP just written. The using block disposes the image, which would
            // otherwise keep the file locked.
            using (Image image = Image.FromFile(bmp))
                Console.WriteLine("snapshot size: " + image.Size);
            ax.ToText = "Gate 1";
            ax.ToLeft = 10;
            ax.ToTop = 20;
            ax.ToTextColor = Color.Yellow;
            // The overlay text, position and colour are all set before UpdateTextOsd is called.
            ax.DoShow = true;
            Console.WriteLine("UpdateTextOsd: " + ax.UpdateTextOsd() + ", UpdateDateTimeOsd: " + ax.UpdateDateTimeOsd());
            Console.WriteLine("text overlay: " + ax.ToText + " at " + ax.ToLeft + "," + ax.ToTop + " in " + ax.ToTextColor);
            ax.Brightness = 128;
            ax.Contrast = 100;
            Console.WriteLine("Brightness: " + ax.Brightness + ", Contrast: " + ax.Contrast);
            int cell = 0;
            // WriteE2C and ReadE2C use the same cell 4, and cell is printed only after ReadE2C has
            // filled it, so the line shows whether the written value reads back.
            Console.WriteLine("WriteE2C: " + ax.WriteE2C(4, 0x5A) + ", ReadE2C: " + ax.ReadE2C(4, ref cell) + ", " + cell);
            card.FireDblClick();
            Console.WriteLine("Disconnect: " + ax.Disconnect());
        }
    }
}
