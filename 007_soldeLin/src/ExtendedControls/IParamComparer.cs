/*
 * Compares two objects with a third value passed into each comparison.
 */
namespace _soldeLin.ExtendedControls
{
    public interface IParamComparer
    {
        int Compare(object x, object y, object value);
    }
}
