using System;
using System.IO;
using System.Media;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// The dial pad's tones, generated as PCM wave data: key click, ring, call-waiting tweet and
    /// dial tone. One looping sound plays at a time (a ring is not replaced by the dial tone, and
    /// each stop ends only its own sound); a key click does not stop it.
    /// </summary>
    public class SoundManager
    {
        private const int SampleRate = 8000;

        private static readonly SoundManager _instance = new SoundManager();

        private readonly SoundPlayer _loopPlayer = new SoundPlayer();
        private readonly SoundPlayer _keyPlayer = new SoundPlayer();
        private readonly byte[] _ring = Tone(new[] { 425.0, 480.0 }, 1000, 3000);
        private readonly byte[] _tweet = Tone(new[] { 425.0 }, 200, 2800);
        private readonly byte[] _dialTone = Tone(new[] { 350.0, 440.0 }, 1000, 0);
        private readonly byte[] _keyClick = Tone(new[] { 941.0, 1336.0 }, 80, 0);
        private byte[] _looping;

        public static SoundManager Instance
        {
            get { return _instance; }
        }

        public void StartNumberDial()
        {
            Play(_keyPlayer, _keyClick, false);
        }

        public void StartRinging()
        {
            Loop(_ring);
        }

        public void StopRinging()
        {
            if (_looping == _ring || _looping == _tweet)
                Stop();
        }

        public void StartTweeting()
        {
            Loop(_tweet);
        }

        public void StartDialTone()
        {
            if (_looping == null)
                Loop(_dialTone);
        }

        public void StopDialTone()
        {
            if (_looping == _dialTone)
                Stop();
        }

        private void Loop(byte[] wave)
        {
            _looping = wave;
            Play(_loopPlayer, wave, true);
        }

        private void Stop()
        {
            _looping = null;
            try
            {
                _loopPlayer.Stop();
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        private static void Play(SoundPlayer player, byte[] wave, bool loop)
        {
            try
            {
                player.Stop();
                player.Stream = new MemoryStream(wave);
                player.Load();
                if (loop)
                    player.PlayLooping();
                else
                    player.Play();
            }
            catch (Exception ex)
            {
                // No sound device: the dial pad works on without its tones.
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// A 16-bit mono wave of the summed frequencies for onMs, then silence for offMs.
        /// </summary>
        internal static byte[] Tone(double[] frequencies, int onMs, int offMs)
        {
            int onSamples = SampleRate * onMs / 1000;
            int samples = onSamples + SampleRate * offMs / 1000;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(new[] { 'R', 'I', 'F', 'F' });
            writer.Write(36 + samples * 2);
            writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(SampleRate);
            writer.Write(SampleRate * 2);
            writer.Write((short)2);
            writer.Write((short)16);
            writer.Write(new[] { 'd', 'a', 't', 'a' });
            writer.Write(samples * 2);
            for (int i = 0; i < samples; ++i)
            {
                double value = 0;
                if (i < onSamples)
                {
                    foreach (var frequency in frequencies)
                        value += Math.Sin(2 * Math.PI * frequency * i / SampleRate);
                    value /= frequencies.Length;
                }
                writer.Write((short)(value * 8000));
            }
            writer.Flush();
            return stream.ToArray();
        }
    }
}
