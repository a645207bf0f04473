 
/*
 * Plugin entry point found by attribute. Init closes and drops any previous TapiLine, then creates
 * a new one only when the handler is not null.
 */
using MyPhonePlugins;

namespace _melvoVio
{
	internal delegate CallStatus OnMakeCallRequest(string number, uint ccode);
	internal delegate void OnDropCallRequest(string callId);

	[CRMPluginLoader()]
	public class TapiPluginLoader
	{
		private static TapiLine _line;

		[CRMPluginInitializer()]
		public static void Init(IMyPhoneCallHandler handler)
		{
			if (_line != null) { _line.Close(); _line = null; }
			if (handler != null)
			{
				_line = new TapiLine(handler);
			}
		}

		[CRMPluginDispose()]
		public static void Dispose()
		{
		}
	}
}
