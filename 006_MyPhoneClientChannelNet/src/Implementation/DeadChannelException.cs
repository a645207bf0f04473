/*
 * Exception type whose only constructor passes a caller-supplied message to the base Exception.
 */
using System;

namespace MyPhoneClientChannelNet.Implementation
{
    public class DeadChannelException:Exception
    {
        public DeadChannelException(string msg) : base(msg)
        {
        }
    }
}
