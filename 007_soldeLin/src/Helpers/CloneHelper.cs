using Newtonsoft.Json;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// A deep copy made by writing the object's public properties as JSON and reading them into a
    /// new instance: what the JSON cannot set (private setters) keeps the new instance's value.
    /// </summary>
    public static class CloneHelper
    {
        public static T Clone<T>(T source)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }
    }
}
