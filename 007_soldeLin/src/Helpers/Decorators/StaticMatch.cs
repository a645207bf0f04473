/*
 * A settable match record giving a match's start index, its length and its text.
 */
namespace _soldeLin.Helpers.Decorators
{
    internal class StaticMatch : IMatch
    {
        public int Index { get; set; }
        public int Length { get; set; }
        public string Value { get; set; }
    }
}
