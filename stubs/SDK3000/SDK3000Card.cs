// Stand-in for the SDK3000 video capture card control (SDK3000Lib._DSDK3000, a device): it keeps
// what the caller sets (cards, window size, overlay texts and positions, picture settings,
// chosen compressor, EEPROM cells) and does the plain work a caller can see: snapshots write a
// blank image file of the set size, StartCapture writes the named file; FireDblClick raises
// DblClick to the advised sinks. Compressor and audio device lists are empty until the caller
// fills them.
namespace StandIns
{
    using System.Collections.Generic;
    using System.IO;
    using ComHost;
    using SDK3000Lib;

    public class SDK3000Card : ConnectionPoints, _DSDK3000
    {
        public readonly List<string> VideoCompressors = new List<string>();
        public readonly List<string> AudioCaptureDevices = new List<string>();
        public readonly Dictionary<int, int> Eeprom = new Dictionary<int, int>();

        public bool Connected, Overlay, FullScreen, Capturing, AlertOut, AlertIn, MotionDetect, SourceStream, PicMessage;
        public int Cards, Width, Height, CurrentCompressor = -1, CurrentAudioDevice = -1, CaptureTime;
        public int VideoStandard, FieldFrequency;
        public string State = "Stopped", CaptureFile;

        public SDK3000Card() : base(typeof(_DSDK3000Events)) { }

        /// <summary>
        /// What the card does on a double click in its video window.
        /// </summary>
        public void FireDblClick()
        {
            foreach (_DSDK3000Events sink in Sinks<_DSDK3000Events>())
                sink.DblClick();
        }

        public int ToHeight { get; set; }
        public int ToWidth { get; set; }
        public int ToWeight { get; set; }
        public int ToSpacing { get; set; }
        public bool ToItalic { get; set; }
        public bool ToUnderline { get; set; }
        public bool ToStrikeOut { get; set; }
        public uint ToBkColor { get; set; }
        public uint ToTextColor { get; set; }
        public string ToFaceName { get; set; }
        public int DoHeight { get; set; }
        public int DoWidth { get; set; }
        public int DoWeight { get; set; }
        public int DoSpacing { get; set; }
        public bool DoItalic { get; set; }
        public bool DoUnderline { get; set; }
        public bool DoStrikeOut { get; set; }
        public uint DoBkColor { get; set; }
        public uint DoTextColor { get; set; }
        public string DoFaceName { get; set; }
        public bool ToShow { get; set; }
        public int ToLeft { get; set; }
        public int ToTop { get; set; }
        public bool ToTransparent { get; set; }
        public string ToText { get; set; }
        public bool DoShow { get; set; }
        public int DoLeft { get; set; }
        public int DoTop { get; set; }
        public bool DoTransparent { get; set; }
        public int Brightness { get; set; }
        public int Contrast { get; set; }
        public int Hue { get; set; }
        public int Saturation { get; set; }
        public int Sharpness { get; set; }
        public int FrameRate { get; set; }
        public int VideoSource { get; set; }
        public bool FastSwitchSource { get; set; }

        public bool Connect(int nCards, bool bOverlay, int cx, int cy)
        {
            Cards = nCards;
            Overlay = bOverlay;
            Width = cx;
            Height = cy;
            return Connected = true;
        }

        public bool Disconnect()
        {
            Connected = false;
            return true;
        }

        public bool StartCapture(string szFileName, int nTime)
        {
            if (!Connected)
                return false;
            File.WriteAllBytes(szFileName, new byte[0]);
            CaptureFile = szFileName;
            CaptureTime = nTime;
            return Capturing = true;
        }

        public bool StopCapture()
        {
            bool was = Capturing;
            Capturing = false;
            return was;
        }

        public bool Run() { return SetState("Running"); }
        public bool Pause() { return SetState("Paused"); }
        public bool Stop() { return SetState("Stopped"); }

        bool SetState(string state)
        {
            if (Connected)
                State = state;
            return Connected;
        }

        public bool SaveImageToBmp(string szFileName, int nCapCount, bool bCapFast)
        {
            return Connected && Snapshot.Save(szFileName, Width, Height);
        }

        public bool SaveImageToJpg(string szFileName, int nQuality, int nCapCount, bool bCapFast)
        {
            return Connected && Snapshot.Save(szFileName, Width, Height, nQuality);
        }

        public bool SaveRangeToBmp(string szFileName, int x, int y, int cx, int cy)
        {
            return Connected && Snapshot.Save(szFileName, cx, cy);
        }

        public bool SaveRangeToJpg(string szFileName, int nQuality, int x, int y, int cx, int cy)
        {
            return Connected && Snapshot.Save(szFileName, cx, cy, nQuality);
        }

        public bool UpdateTextOsd() { return Connected; }
        public bool UpdateDateTimeOsd() { return Connected; }
        public bool UpdateVideoRect() { return Connected; }
        public bool CopyToClipBoard() { return Connected; }
        public bool DisplayPropertyDialogs(int id, string szCaption) { return Connected; }

        public bool GetVideoCompressorCount(ref int pnCompNum)
        {
            pnCompNum = VideoCompressors.Count;
            return true;
        }

        public bool GetOneVideoCompressor(int nIndex, ref string bstrComp)
        {
            if (nIndex < 0 || nIndex >= VideoCompressors.Count)
                return false;
            bstrComp = VideoCompressors[nIndex];
            return true;
        }

        public bool GetCurVideoCompressor(ref int pnCurComp)
        {
            pnCurComp = CurrentCompressor;
            return true;
        }

        public bool SetCurVideoCompressor(int nComp)
        {
            if (nComp < 0 || nComp >= VideoCompressors.Count)
                return false;
            CurrentCompressor = nComp;
            return true;
        }

        public bool GetCardCount(ref int pnDev)
        {
            pnDev = Cards;
            return Connected;
        }

        public int GetCurCard() { return 0; }

        public bool SetFullScreen(bool bFull)
        {
            FullScreen = bFull;
            return Connected;
        }

        public bool ReadE2C(int nSubAddr, ref int pnData)
        {
            int value;
            pnData = Eeprom.TryGetValue(nSubAddr, out value) ? value : 0;
            return Connected;
        }

        public bool WriteE2C(int nSubAddr, int nData)
        {
            if (Connected)
                Eeprom[nSubAddr] = nData;
            return Connected;
        }

        public bool IOAlertOut(bool bHighLevel)
        {
            AlertOut = bHighLevel;
            return Connected;
        }

        public bool InitIOAlertIn(int procCallBack) { return Connected; }

        public bool StartIOAlertIn(bool bHigh)
        {
            AlertIn = true;
            return Connected;
        }

        public bool StopIOAlertIn()
        {
            AlertIn = false;
            return Connected;
        }

        public bool EnableMotionDetect(string pAreaMap, int nSizeOfMap, int nPersistTime, int procCallBack)
        {
            MotionDetect = true;
            return Connected;
        }

        public bool DisableMotionDetect()
        {
            MotionDetect = false;
            return Connected;
        }

        public bool GetVideoStandard(ref int pVideoStandard)
        {
            pVideoStandard = VideoStandard;
            return Connected;
        }

        public bool EnableCapSourceStream(int nVideoFieldType, int procCallBack)
        {
            SourceStream = true;
            return Connected;
        }

        public bool DisableCapSourceStream()
        {
            SourceStream = false;
            return Connected;
        }

        public bool GetVideoFieldFrq(ref int pnFieldFrequency)
        {
            pnFieldFrequency = FieldFrequency;
            return Connected;
        }

        public bool GetAudioCaptureDevCount(ref int pnAudioDevNum)
        {
            pnAudioDevNum = AudioCaptureDevices.Count;
            return true;
        }

        public bool GetOneAudioCaptureDev(int nIndex, ref string bstrAudioDev)
        {
            if (nIndex < 0 || nIndex >= AudioCaptureDevices.Count)
                return false;
            bstrAudioDev = AudioCaptureDevices[nIndex];
            return true;
        }

        public bool SetCurrentAudioCompressorName(string strAudDevName)
        {
            return SetCurrentAudioCompressorNum(AudioCaptureDevices.IndexOf(strAudDevName));
        }

        public bool SetCurrentAudioCompressorNum(int nAudDevIndex)
        {
            if (nAudDevIndex < 0 || nAudDevIndex >= AudioCaptureDevices.Count)
                return false;
            CurrentAudioDevice = nAudDevIndex;
            return true;
        }

        public bool EnablePicMessage(bool bPicMessage, int ProcPicMessage)
        {
            PicMessage = bPicMessage;
            return Connected;
        }

        public bool IsOverlay() { return Overlay; }

        public void AboutBox() { }
    }
}
