using System;
using System.Collections.Generic;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// A value used as a grouping or dictionary key: two keys are equal when their values are;
    /// strings (e-mail addresses) are compared ignoring case, and null equals only null.
    /// </summary>
    public struct EqualityKey<T> : IEquatable<EqualityKey<T>>
    {
        private static readonly IEqualityComparer<T> Comparer =
            typeof(T) == typeof(string) ? (IEqualityComparer<T>)StringComparer.OrdinalIgnoreCase : EqualityComparer<T>.Default;

        public EqualityKey(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public bool Equals(EqualityKey<T> other)
        {
            if (Value == null || other.Value == null)
                return Value == null && other.Value == null;
            return Comparer.Equals(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            return obj is EqualityKey<T> && Equals((EqualityKey<T>)obj);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Comparer.GetHashCode(Value);
        }
    }
}
