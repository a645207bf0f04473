/*
 * Contract for objects that publish an IdentityChanged event carrying plain EventArgs.
 */
using System;

namespace _soldeLin.Collections
{
    public interface INotifyIdentityChanged
    {
        event EventHandler IdentityChanged;
    }
}
