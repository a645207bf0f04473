// Stand-in for the native SIP/RTP engine behind VCEWindows8Agent (not available here):
// the data types the engine hands to and takes from the managed interfaces in 004.
// Compiled into the VCEWindows8Agent assembly by 004_VCEWindows8Agent/VCEWindows8Agent.csproj.
using System.Collections.Generic;
using System.ComponentModel;

namespace VCEWindows8Agent
{
    /// <summary>What a line controller (the program) is asked to do by the engine.</summary>
    public interface ILineController
    {
        void MakeCall(string from, string to, string subject, bool video);
        void Answer(IVCECall call, bool video);
        void Drop(IVCECall call);
        void Activate(IVCECall call);
        void Divert(IVCECall call, string to);
    }

    /// <summary>Configuration of one registered SIP account.</summary>
    public class VCELineCfg
    {
        public const int SIPT_UDP = 0;
        public const int SIPT_TCP = 1;
        public const int SIPT_TLS = 2;
        public const int RTP_NORMAL = 0;
        public const int RTP_ALLOW_SECURE = 1;
        public const int RTP_ONLY_SECURE = 2;
        public const int DTMF_RFC2833 = 0;
        public const int DTMF_INBAND = 1;
        public const int DTMF_SIPINFO = 2;

        public string user;
        public string authUser;
        public string authPassword;
        public string domain;
        public int port;
        public string userAgent;
        public bool useLocalIP;
        public string proxyAddr;
        public string stunAddr;
        public int maxRegistrationTime;
        public int keepAliveInterval;
        public bool authByPassword;
        public int sipTransport;
        public string displayName;
        public string[] codecs;
        public string[] videoCodecs;
        public string tunnelAddress;
        public int tunnelPort;
        public string tunnelPassword;
        public int rtpMode;
        public int dtmfType;
    }

    /// <summary>The set of account configurations a line registers (local address first, then remote).</summary>
    public class VCELineSetCfg
    {
        public VCELineCfg[] config;
    }

    /// <summary>What the engine knows of a call's other party.</summary>
    public class VCECallInfo
    {
        public bool bInbound;
        public string otherSIPIDNumber;
        public string otherSIPIDDisplayName;
        /// <summary>True while the call sends video.</summary>
        public bool videoOutStarted;
    }

    /// <summary>A sound device the engine can capture from or play to.</summary>
    public class VCEAudioDeviceInfo
    {
        public string name { get; set; }
        public string guid { get; set; }
        public bool isCapture { get; set; }
        public bool isPlayback { get; set; }
    }

    /// <summary>A video source (camera, desktop) or sink the engine knows.</summary>
    public class VCEVideoDeviceInfo
    {
        public string name { get; set; }
        public string guid { get; set; }
        public bool isCapture { get; set; }
    }

    /// <summary>One adjustable parameter of a video stream; Id is the index SetVideoQualityParam takes.</summary>
    public class QualityParam : INotifyPropertyChanged
    {
        private int _value;
        private bool _auto;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }
        public int DefaultValue { get; set; }
        public bool IsAutoCapability { get; set; }

        public int Value
        {
            get { return _value; }
            set { if (_value != value) { _value = value; OnPropertyChanged("Value"); } }
        }

        public bool Auto
        {
            get { return _auto; }
            set { if (_auto != value) { _auto = value; OnPropertyChanged("Auto"); } }
        }

        private void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>A video frame buffer reported with a video event: the shared memory section holding
    /// Width x Height 32-bit pixels, and the stream's quality parameters.</summary>
    public class VCEVideoDeviceDesc
    {
        public long Handle;
        public int Width;
        public int Height;
        public List<QualityParam> QualityParams = new List<QualityParam>();
    }

    /// <summary>Counters of a video stream.</summary>
    public class VCEVideoStreamStat
    {
    }

    /// <summary>Raised by the engine each time a frame was written into a video buffer.</summary>
    public static class VideoEvent
    {
        public class VideoFrameReadyArgs
        {
            public long Handle;
        }

        public delegate void VideoFrameReadyHandler(VideoFrameReadyArgs args);

        public static event VideoFrameReadyHandler VideoFrameReady;
    }

    public class LogEventArgs
    {
        public string message;
    }

    /// <summary>The engine was told (by the phone server) to fetch its profile again from url.</summary>
    public class ProvisionEventArgs
    {
        public string url;
    }

    public delegate void LogEventHandler(LogEventArgs e);
    public delegate void ProvisionEventHandler(ProvisionEventArgs e);
}
