/*
 * Base class that raises PropertyChanged and, by default, uses the calling property's name through
 * CallerMemberName.
 */
namespace Jalvador.BaseLib
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate first means the null check and the call see the same handler
            // list.
            var ev = PropertyChanged;
            if (ev != null) ev(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
