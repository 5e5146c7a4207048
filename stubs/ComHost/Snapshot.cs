// Stand-in for the picture a capture card grabs: the card stand-ins write a blank (black) frame
// of the set size in the asked format.
namespace ComHost
{
    using System.Drawing;
    using System.Drawing.Imaging;

    public static class Snapshot
    {
        /// <summary>
        /// Writes the frame as BMP, or as JPEG when a quality (0-100) is given.
        /// </summary>
        public static bool Save(string fileName, int width, int height, int jpegQuality = -1)
        {
            if (width <= 0 || height <= 0)
                return false;
            using (Bitmap frame = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(frame))
                    g.Clear(Color.Black);
                if (jpegQuality < 0)
                {
                    frame.Save(fileName, ImageFormat.Bmp);
                    return true;
                }
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                {
                    if (codec.FormatID != ImageFormat.Jpeg.Guid)
                        continue;
                    EncoderParameters parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)jpegQuality);
                    frame.Save(fileName, codec, parameters);
                    return true;
                }
                return false;
            }
        }
    }
}
