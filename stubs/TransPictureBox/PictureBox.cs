// Stand-in for the transparent picture box control (COM coclass TransPictureBox.QXPictureBox,
// CLSID 65D51838-E9E5-43FB-A689-77773429181F). It draws nothing and has no window (hWnd and hDC are 0): it keeps
// what is set, and raises the control's events when Raise is called with them.
namespace TransPictureBoxStandIn
{
    using AxStandIn;
    using TransPictureBox;

    public class PictureBox : EventSource<__QXPictureBox>, _QXPictureBox
    {
        private stdole.StdPicture picture;

        public int Width { get; set; }

        public bool Enabled { get; set; } = true;

        public VBRUN.MousePointerConstants MousePointer { get; set; }

        public stdole.StdPicture MouseIcon { get; set; }

        public int hWnd
        {
            get { return 0; }
        }

        public int hDC
        {
            get { return 0; }
        }

        public BORDER BorderStyle { get; set; }

        public bool SyncTransparentColor { get; set; }

        public uint BackColor { get; set; }

        public uint TransparentColor { get; set; }

        public STYLES Style { get; set; }

        /// <summary>
        /// Virtual, so that the runtime binds the interface's gap slot to it by name (the compiler does not).
        /// </summary>
        public virtual void _VtblGap7_482()
        {
        }

        public void About()
        {
        }

        public virtual stdole.StdPicture get_PictureFile()
        {
            return picture;
        }

        public virtual void set_PictureFile(ref stdole.StdPicture RHS)
        {
            picture = RHS;
        }
    }
}
