using System;

namespace Jalvador.BaseLib
{
    /// <summary>
    /// Carries one string. Value is settable, so a handler can change it for the raiser to read
    /// back.
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the StringEventArgs class.</summary>
        public StringEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
