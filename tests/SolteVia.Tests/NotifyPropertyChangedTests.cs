/*
 * Tests NotifyPropertyChangedBaseEx. It raises each instance's PropertyChanged and also a static
 * PropertyChangedStatic event shared by all instances, with the changed instance as sender.
 */
namespace Jalvador.BaseLib.Tests
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Xunit;

    public class NotifyPropertyChangedTests
    {
        private class Item : NotifyPropertyChangedBaseEx
        {
            private int _value;

            public int Value
            {
                get { return _value; }
                // No name is passed, so the caller-member name Value is used.
                set { _value = value; NotifyPropertyChanged(); }
            }
        }

        [Fact]
        public void RaisesInstanceEventAndStaticEventForEveryInstance()
        {
            var first = new Item();
            var second = new Item();
            var instanceNames = new List<string>();
            var staticSenders = new List<object>();
            first.PropertyChanged += (s, e) => instanceNames.Add(e.PropertyName);
            PropertyChangedEventHandler onStatic = (s, e) => staticSenders.Add(s);
            NotifyPropertyChangedBaseEx.PropertyChangedStatic += onStatic;
            try
            {
                first.Value = 1;
                second.Value = 2;
            }
            finally
            {
                // The static handler is removed in finally, because a static event keeps its
                // subscribers and would otherwise see changes made in other tests.
                NotifyPropertyChangedBaseEx.PropertyChangedStatic -= onStatic;
            }

            // Only first has an instance handler, so one name is recorded, while the static
            // handler saw both instances.
            Assert.Equal(new[] { "Value" }, instanceNames);
            Assert.Equal(new object[] { first, second }, staticSenders);
        }
    }
}
