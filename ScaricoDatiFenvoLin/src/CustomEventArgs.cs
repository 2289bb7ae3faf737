using System;

namespace SymeNix.ScaricoDati.Utilities
{
    /// <summary>
    /// Event data carrying one value, such as a progress percentage, a message or a device.
    /// </summary>
    public class CustomEventArgs<T> : EventArgs
    {
        public CustomEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
