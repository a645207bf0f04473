/*
 * Read-only key and value pair whose value is an untyped object.
 */
namespace _soldeLin.ViewModel.WebMeeting
{
    public interface IParameter
    {
        string Key { get; }

        object Value { get; }
    }

}
