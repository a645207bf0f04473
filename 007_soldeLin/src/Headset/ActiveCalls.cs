using System.Collections.Generic;
using System.Linq;
using VCEWindows8Agent;

namespace _soldeLin.Headset
{
    /// <summary>
    /// The calls reported to a headset, each under the number the headset knows it by (from 1).
    /// </summary>
    class ActiveCalls
    {
        private readonly Dictionary<int, IVCECall> _calls = new Dictionary<int, IVCECall>();
        private int _lastId;

        /// <summary>
        /// The call's number, a new one unless the call is registered already.
        /// </summary>
        public int RegisterCall(IVCECall call)
        {
            var key = GetKey(call);
            if (key != null)
                return key.Value;
            _calls[++_lastId] = call;
            return _lastId;
        }

        public int? GetKey(IVCECall call)
        {
            foreach (var pair in _calls)
            {
                if (pair.Value == call)
                    return pair.Key;
            }
            return null;
        }

        public IVCECall GetCall(int id)
        {
            IVCECall call;
            return _calls.TryGetValue(id, out call) ? call : null;
        }

        public void UnregisterCall(IVCECall call)
        {
            foreach (var key in _calls.Where(pair => pair.Value == call).Select(pair => pair.Key).ToList())
                _calls.Remove(key);
        }

        public int Count()
        {
            return _calls.Count;
        }
    }
}
