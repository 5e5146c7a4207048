// Stand-in for the SDK_2000 four-way video capture card control (SDK_2000Lib._DSDK_2000, a
// device): it keeps what the caller sets (connect state, preview and capture sizes, logo, date
// and time overlays, picture settings per channel, chosen camera and compressor) and does the
// plain work a caller can see: snapshots write a blank image file of the capture size,
// StartCapture writes the named file, EditCopy does nothing visible; FireCaptureError raises
// CaptureError to the advised sinks. Connect answers 1 when connected. The compressor list is
// empty until the caller fills it.
namespace StandIns
{
    using System.Collections.Generic;
    using System.IO;
    using ComHost;
    using SDK_2000Lib;

    public class SDK2000Card : ConnectionPoints, _DSDK_2000
    {
        public readonly List<string> VideoCompressors = new List<string>();
        public readonly Dictionary<int, int> Cameras = new Dictionary<int, int>();
        readonly Dictionary<int, int>[] fourWay = { new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<int, int>() };

        public bool Connected, Overlay, Capturing;
        public int PreviewWidth, PreviewHeight, PreviewType, CaptureWidth, CaptureHeight, CaptureType;
        public int CurrentCompressor = -1, CaptureTime;
        public string State = "Stopped", CaptureFile, LogoFile;

        public SDK2000Card() : base(typeof(_DSDK_2000Events)) { }

        /// <summary>
        /// What the card does when capturing fails.
        /// </summary>
        public void FireCaptureError(int errorCode)
        {
            foreach (_DSDK_2000Events sink in Sinks<_DSDK_2000Events>())
                sink.CaptureError(errorCode);
        }

        public bool CaptureAudio { get; set; }
        public double FrameRate { get; set; }
        public bool ShowLogo { get; set; }
        public int xLogo { get; set; }
        public int yLogo { get; set; }
        public bool ShowDate { get; set; }
        public int xDate { get; set; }
        public int yDate { get; set; }
        public bool ShowTime { get; set; }
        public int xTime { get; set; }
        public int yTime { get; set; }
        public int VideoStandard { get; set; }
        public int Brightness { get; set; }
        public int Contrast { get; set; }
        public int Hue { get; set; }
        public int VideoSource { get; set; }
        public int Saturation { get; set; }

        public short Connect(bool bUseOverlay)
        {
            Overlay = bUseOverlay;
            Connected = true;
            return 1;
        }

        public bool Disconnect()
        {
            Connected = false;
            return true;
        }

        public bool IsVideoSignalLocked() { return Connected; }

        public void Run() { SetState("Running"); }
        public void Pause() { SetState("Paused"); }
        public void Stop() { SetState("Stopped"); }

        void SetState(string state)
        {
            if (Connected)
                State = state;
        }

        public bool SetPreviewWHT(int iWidth, int iHeight, int iType)
        {
            PreviewWidth = iWidth;
            PreviewHeight = iHeight;
            PreviewType = iType;
            return true;
        }

        public int GetPreviewWidth() { return PreviewWidth; }
        public int GetPreviewHeight() { return PreviewHeight; }
        public int GetPreviewType() { return PreviewType; }

        public bool SetCaptureWHT(int iWidth, int iHeight, int iType)
        {
            CaptureWidth = iWidth;
            CaptureHeight = iHeight;
            CaptureType = iType;
            return true;
        }

        public int GetCaptureWidth() { return CaptureWidth; }
        public int GetCaptureHeight() { return CaptureHeight; }
        public int GetCaptureType() { return CaptureType; }

        public void SetCaptureTime(int lTimeMS) { CaptureTime = lTimeMS; }

        public bool StartCapture(string szFileName)
        {
            if (!Connected)
                return false;
            File.WriteAllBytes(szFileName, new byte[0]);
            CaptureFile = szFileName;
            return Capturing = true;
        }

        public bool StopCapture()
        {
            bool was = Capturing;
            Capturing = false;
            return was;
        }

        public bool SaveImageToBmp(string szFileName)
        {
            return Connected && Snapshot.Save(szFileName, CaptureWidth, CaptureHeight);
        }

        public bool SaveImageToJpg(string szFileName, int iQuality)
        {
            return Connected && Snapshot.Save(szFileName, CaptureWidth, CaptureHeight, iQuality);
        }

        public bool EditCopy() { return Connected; }

        public bool SetLogoFile(string szFileName)
        {
            LogoFile = szFileName;
            return File.Exists(szFileName);
        }

        public int GetVideoCompressorNumber() { return VideoCompressors.Count; }

        public string GetVideoCompressorName(int iEventID)
        {
            return iEventID >= 0 && iEventID < VideoCompressors.Count ? VideoCompressors[iEventID] : "";
        }

        public bool ChooseVideoCompressor(int iEventID)
        {
            if (iEventID < 0 || iEventID >= VideoCompressors.Count)
                return false;
            CurrentCompressor = iEventID;
            return true;
        }

        public int GetCurrentVideoCompressor() { return CurrentCompressor; }

        public bool ChooseCamera(int iWay, int iCamera)
        {
            Cameras[iWay] = iCamera;
            return Connected;
        }

        // fourWay holds brightness, contrast, hue and saturation, each by channel.
        bool SetFourWay(int setting, int iWay, int iValue)
        {
            fourWay[setting][iWay] = iValue;
            return Connected;
        }

        int GetFourWay(int setting, int iWay)
        {
            int value;
            return fourWay[setting].TryGetValue(iWay, out value) ? value : 0;
        }

        public bool SetBrightnessWhenFourWay(int iWay, int iValue) { return SetFourWay(0, iWay, iValue); }
        public bool SetContrastWhenFourWay(int iWay, int iValue) { return SetFourWay(1, iWay, iValue); }
        public bool SetHueWhenFourWay(int iWay, int iValue) { return SetFourWay(2, iWay, iValue); }
        public bool SetSaturationWhenFourWay(int iWay, int iValue) { return SetFourWay(3, iWay, iValue); }
        public int GetBrightnessWhenFourWay(int iWay) { return GetFourWay(0, iWay); }
        public int GetContrastWhenFour(int iWay) { return GetFourWay(1, iWay); }
        public int GetHueWhenFour(int iWay) { return GetFourWay(2, iWay); }
        public int GetSaturationWhenFour(int iWay) { return GetFourWay(3, iWay); }

        public void DlgVideoSource() { }
        public void DlgVideoProperty() { }
        public void DlgPreviewFormat() { }
        public void DlgCaptureFormat() { }
        public void AboutBox() { }
    }
}
