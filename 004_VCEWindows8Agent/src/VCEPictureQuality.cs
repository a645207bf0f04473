/*
 * Three-level picture rating, numbered implicitly from lost (0) to good (2).
 */
namespace VCEWindows8Agent
{
	public enum VCEPictureQuality
	{
		PICTURE_LOST,
		PICTURE_CORRUPTED,
		PICTURE_GOOD
	};
}
