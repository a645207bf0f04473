/*
 * Tunnel connection states, numbered implicitly from NO_TUNNEL (0) to PENDING (6).
 */
namespace VCEWindows8Agent
{
	public enum VCETunnelStatus
	{
		NO_TUNNEL,
		CONNECTING,
		CONNECTED,
		DISCONNECTED,
		STOPPED,
		RESOLVING,
		PENDING
	};
}
