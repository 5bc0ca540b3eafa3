/*
 * Tests GroupList, which presents a sequence of lists as one read-only list, with indexes running
 * through the groups in order. Inserting, removing or clearing groups raises a Reset collection
 * change followed by a Count property change. Enumeration must fail when a group is added during
 * it, and must not leave the list locked afterwards.
 */
namespace Jalvador.BaseLib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Threading.Tasks;
    using Xunit;

    public class GroupListTests
    {
        /// <summary>
        /// Builds groups a1, a2 and b1, so flat indexes 0 and 1 fall in the first group and 2 in
        /// the second.
        /// </summary>
        private static GroupList<string> Make(out List<string> a, out List<string> b)
        {
            a = new List<string> { "a1", "a2" };
            b = new List<string> { "b1" };
            var gl = new GroupList<string>();
            gl.AddGroup(a);
            gl.AddGroup(b);
            return gl;
        }

        [Fact]
        public void ReadsGroupsAsOneList()
        {
            var gl = Make(out _, out _);

            Assert.Equal(3, gl.Count);
            Assert.Equal("b1", gl[2]);
            Assert.Equal(1, gl.IndexOf("a2"));
            Assert.True(gl.Contains("b1"));
            Assert.Equal(-1, gl.IndexOf("c"));
            Assert.False(gl.Contains("c"));
            Assert.Equal(new[] { "a1", "a2", "b1" }, gl.ToList());

            var seen = new List<string>();
            foreach (var s in gl) seen.Add(s);
            Assert.Equal(new[] { "a1", "a2", "b1" }, seen);

            // Index 3 equals Count, so it is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => gl[3]);
        }

        [Fact]
        public void GroupChangesRaiseResetAndCount()
        {
            var gl = Make(out var a, out var b);
            var events = new List<string>();
            gl.CollectionChanged += (s, e) => events.Add(e.Action.ToString());
            gl.PropertyChanged += (s, e) => events.Add(e.PropertyName);

            var c = new List<string> { "c1" };
            // Inserting at group position 0 puts c1 at flat index 0, ahead of the items of a.
            gl.InsertGroup(0, c);
            Assert.Equal("c1", gl[0]);
            Assert.Equal(0, gl.IndexOfGroup(c));

            Assert.True(gl.RemoveGroup(a));
            // Removing a group that is no longer present returns false and raises no events; the
            // event list below has pairs for only three changes.
            Assert.False(gl.RemoveGroup(a));
            Assert.Equal(new[] { "c1", "b1" }, gl.ToList());

            gl.Clear();
            Assert.Equal(0, gl.Count);

            var reset = nameof(NotifyCollectionChangedAction.Reset);
            // Insert, remove and clear each give Reset, then Count.
            Assert.Equal(new[] { reset, "Count", reset, "Count", reset, "Count" }, events);
        }

        [Fact]
        public void EnumerationFailsWhenGroupAddedDuringIt()
        {
            var gl = Make(out _, out _);

            Assert.Throws<InvalidOperationException>(() =>
            {
                // Adding a group during the foreach makes enumeration throw
                // InvalidOperationException.
                foreach (var s in gl) gl.AddGroup(new List<string> { "x" });
            });

            // a group added at the last item of a group must not leave the list locked
            gl = Make(out _, out _);
            Assert.Throws<InvalidOperationException>(() =>
            {
                // a2 is the last item of the first group, so the change happens exactly at a group
                // boundary.
                foreach (var s in gl) if (s == "a2") gl.AddGroup(new List<string> { "x" });
            });
            // Count is read on another thread with a five-second limit, so a lock left held after
            // the failed enumeration fails the test instead of hanging it.
            Assert.True(Task.Run(() => gl.Count).Wait(TimeSpan.FromSeconds(5)));
        }
    }
}
