// Stand-in for the native SIP/RTP engine behind VCEWindows8Agent (not available here):
// the engine's global entry points. It keeps the settings it is given, creates lines, and
// delivers every callback in order on its own event thread, as the native engine does.
// There is no network and no sound here: the stand-in acts as its own PBX (see VCELine).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace VCEWindows8Agent
{
    public static class VCEBizInterface
    {
        private static readonly string[] SupportedCodecs =
        {
            "PCMU/8000/1", "PCMA/8000/1", "G722/16000/1", "GSM/8000/1", "G729/8000/1", "speex/8000/1", "iLBC/8000/1", "opus/48000/2"
        };
        private static readonly string[] SupportedVideoCodecs = { "VP8/102", "VP9/103", "H263-1998/96", "H263/34" };

        internal static readonly object Sync = new object();
        internal static readonly List<VCELine> Lines = new List<VCELine>();
        private static readonly BlockingCollection<Action> _events = new BlockingCollection<Action>();

        static VCEBizInterface()
        {
            new Thread(EventLoop) { IsBackground = true, Name = "VCE events" }.Start();
        }

        internal static bool Initialized;
        internal static string UserAgent = string.Empty;
        internal static int SipPort;
        internal static string CaptureDevice = string.Empty;
        internal static string EncoderResolution = "640x480";
        internal static int EncoderFramesPerSec;
        internal static int EncoderBandwidth;
        private static bool _echoCancellation;
        private static int _echoTailMs;
        private static bool _vad;
        private static float _micGain;
        private static string _caListFile;
        private static string _microphone = string.Empty;
        private static string _speaker = string.Empty;

        public static event LogEventHandler Log;
        public static event ProvisionEventHandler Provision;

        public static void setGlobalUserAgent(string userAgent) { UserAgent = userAgent ?? string.Empty; }
        public static void setSipPort(int port) { SipPort = port; }
        public static void setEchoCancellation(bool enabled, int tailLenMs) { _echoCancellation = enabled; _echoTailMs = tailLenMs; }
        public static void setVad(bool enabled) { _vad = enabled; }
        public static void setMicGain(float gain) { _micGain = gain; }
        public static void SetCertAuthorityListFileName(string fileName) { _caListFile = fileName; }

        public static void sipInitialize()
        {
            lock (Sync)
            {
                Initialized = true;
            }
            WriteLog(string.Format("SIP initialized: port {0}, user agent '{1}', echo cancellation {2} ({3} ms), VAD {4}, mic gain {5}, CA list '{6}'",
                SipPort, UserAgent, _echoCancellation, _echoTailMs, _vad, _micGain, _caListFile));
        }

        /// <summary>Ends every call still up and unregisters every line, then stops taking requests.</summary>
        public static void sipShutdown()
        {
            VCELine[] lines;
            lock (Sync)
            {
                if (!Initialized)
                    return;
                lines = Lines.ToArray();
            }
            foreach (var line in lines)
            {
                line.Shutdown();
            }
            lock (Sync)
            {
                Lines.Clear();
                Initialized = false;
            }
            WriteLog("SIP shut down");
        }

        public static VCELine createLine(IVCELineListener listener)
        {
            var line = new VCELine(listener);
            lock (Sync)
            {
                Lines.Add(line);
            }
            return line;
        }

        public static void SetAudioDevices(string microphoneGuid, string speakerGuid)
        {
            _microphone = microphoneGuid ?? string.Empty;
            _speaker = speakerGuid ?? string.Empty;
            WriteLog(string.Format("Audio devices: microphone '{0}', speaker '{1}'", _microphone, _speaker));
        }

        public static void SetVideoDevices(string captureDeviceGuid) { CaptureDevice = captureDeviceGuid ?? string.Empty; }
        public static void SetEncoderResolution(string resolution) { EncoderResolution = resolution; }
        public static void SetEncoderFramesPerSec(int framesPerSec) { EncoderFramesPerSec = framesPerSec; }
        public static void SetEncoderBandwidth(int bandwidth) { EncoderBandwidth = bandwidth; }

        /// <summary>The stand-in has no sound stack, so it finds no sound device.</summary>
        public static VCEAudioDeviceInfo[] GetAudioDeviceList()
        {
            return new VCEAudioDeviceInfo[0];
        }

        /// <summary>The stand-in has no camera; the desktop is the one source it can capture.</summary>
        public static VCEVideoDeviceInfo[] GetVideoDeviceList()
        {
            return new[] { new VCEVideoDeviceInfo { name = "Desktop", guid = "Desktop", isCapture = true } };
        }

        public static string[] getSupportedCodecs() { return (string[])SupportedCodecs.Clone(); }
        public static string[] getSupportedVideoCodecs() { return (string[])SupportedVideoCodecs.Clone(); }

        /// <summary>Queues a callback for the event thread, after delayMs when given.</summary>
        internal static void Post(Action action, int delayMs = 0)
        {
            if (delayMs > 0)
                Task.Delay(delayMs).ContinueWith(t => _events.Add(action));
            else
                _events.Add(action);
        }

        internal static void WriteLog(string message)
        {
            var handler = Log;
            if (handler != null)
                Post(() => handler(new LogEventArgs { message = message }));
        }

        /// <summary>Finds the registered line of a user, as the PBX would route a call to it.</summary>
        internal static VCELine FindRegisteredLine(string user)
        {
            lock (Sync)
            {
                foreach (var line in Lines)
                {
                    var cfg = line.RegisteredConfig;
                    if (cfg != null && string.Equals(cfg.user, user, StringComparison.OrdinalIgnoreCase))
                        return line;
                }
            }
            return null;
        }

        private static void EventLoop()
        {
            foreach (var action in _events.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    WriteLog("Callback failed: " + ex);
                }
            }
        }
    }
}
