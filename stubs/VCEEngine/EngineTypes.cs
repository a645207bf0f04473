// Stand-in for the native SIP/RTP engine behind VCEWindows8Agent (not available here):
// the data types the engine hands to and takes from the managed interfaces in 004.
// Compiled into the VCEWindows8Agent assembly by 004_VCEWindows8Agent/VCEWindows8Agent.csproj.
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

    /// <summary>The set of account configurations a line registers.</summary>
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
    }

    /// <summary>A video window or device reported with a video event.</summary>
    public class VCEVideoDeviceDesc
    {
        public System.IntPtr Handle;
        public int Width;
        public int Height;
    }

    /// <summary>Counters of a video stream.</summary>
    public class VCEVideoStreamStat
    {
    }
}
