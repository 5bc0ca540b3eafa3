/*
 * Extends the base notification so that every property change on any instance is also raised on
 * one static event, with that instance as the sender.
 */
namespace Jalvador.BaseLib
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class NotifyPropertyChangedBaseEx : NotifyPropertyChangedBase
    {
        public static event PropertyChangedEventHandler PropertyChangedStatic;

        protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.NotifyPropertyChanged(propertyName);

            var ev = PropertyChangedStatic;
            if (ev != null) ev(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
