/*
 * Explicitly numbered parameter mode: 0 none, 1 auto, 2 manual.
 */
namespace VCEWindows8Agent
{
	public enum VCEPictureQualityParamFlag
	{
		None = 0,
		Auto = 1,
		Manual = 2
	};
}
