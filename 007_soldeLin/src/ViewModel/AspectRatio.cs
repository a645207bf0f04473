/*
 * Holds a text label together with a double value, both freely settable.
 */
namespace _soldeLin.ViewModel
{
	public class AspectRatio
	{
		public string Text { get; set; }
		public double Value { get; set; }
	}
}
