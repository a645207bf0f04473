/*
 * Direction of a statistic: transmit (0) or receive (1).
 */
namespace VCEWindows8Agent
{
	public enum VCEStatDirection
	{
		DIRECTION_TX,
		DIRECTION_RX
	};
}
