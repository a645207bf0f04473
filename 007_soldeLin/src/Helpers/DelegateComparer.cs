using System;
using System.Collections;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// An IComparer made from a comparison function, for the CustomSort of list views.
    /// </summary>
    public class DelegateComparer : IComparer
    {
        private readonly Func<object, object, int> _compare;

        public DelegateComparer(Func<object, object, int> compare)
        {
            _compare = compare;
        }

        public int Compare(object x, object y)
        {
            return _compare(x, y);
        }
    }
}
