/*
 * A mutable pair with structural equality and ordering. Equals and CompareTo accept only another
 * WTuple<T1, T2>, compare Item1 first and compare Item2 only on a tie. The overrides route through
 * the structural interfaces with the default object comparers. ToString writes the opening
 * parenthesis and lets the IWTuple formatter append the items and the closing parenthesis.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Jalvador.BaseLib
{
    public class WTuple<T1, T2> : IStructuralEquatable, IStructuralComparable, IComparable, IWTuple
    {
        private T1 _item1;
        private T2 _item2;

        int IStructuralEquatable.GetHashCode(IEqualityComparer comparer)
        {
            // The hash uses Item1 only, so pairs with equal Item1 share a hash. This still agrees
            // with Equals, which also requires Item1 to match.
            return comparer.GetHashCode(_item1);
        }

        bool IStructuralEquatable.Equals(object other, IEqualityComparer comparer)
        {
            if (other == null) return false;

            WTuple<T1, T2> oTuple = other as WTuple<T1, T2>;
            if (oTuple == null) return false;

            return (comparer.Equals(_item1, oTuple._item1) && comparer.Equals(_item2, oTuple._item2));
        }

        int IStructuralComparable.CompareTo(object other, IComparer comparer)
        {
            // A null argument sorts before this tuple, giving 1, while an argument of any other
            // type throws ArgumentException.
            if (other == null) return 1;

            WTuple<T1, T2> objTuple = other as WTuple<T1, T2>;
            if (objTuple == null) throw new ArgumentException("Incorrect Tuple Type", "other");

            int c = comparer.Compare(_item1, objTuple._item1);
            if (c != 0) return c;
            return comparer.Compare(_item2, objTuple._item2);
        }

        int IComparable.CompareTo(Object obj)
        {
            // Comparer<Object>.Default needs the items to implement IComparable; otherwise the
            // comparison throws.
            return ((IStructuralComparable)this).CompareTo(obj, Comparer<Object>.Default);
        }

        int IWTuple.GetHashCode(IEqualityComparer comparer)
        {
            return ((IStructuralEquatable)this).GetHashCode(comparer);
        }

        string IWTuple.ToString(StringBuilder sb)
        {
            // Expects the caller to have written the opening parenthesis already; for example,
            // items 1 and "x" give "(1, x)".
            sb.Append(_item1);
            sb.Append(", ");
            sb.Append(_item2);
            sb.Append(")");
            return sb.ToString();
        }

        int IWTuple.Size
        {
            get { return 2; }
        }

        public WTuple(T1 item1, T2 item2)
        {
            _item1 = item1;
            _item2 = item2;
        }

        public T1 Item1
        {
            get { return _item1; }
            // The items are settable, and changing one changes this tuple's equality and hash, so
            // a tuple used as a dictionary key must not be changed.
            set { _item1 = value; }
        }

        public T2 Item2
        {
            get { return _item2; }
            set { _item2 = value; }
        }

        public override bool Equals(object obj)
        {
            return ((IStructuralEquatable)this).Equals(obj, EqualityComparer<Object>.Default);
        }

        public override int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(EqualityComparer<Object>.Default);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            return ((IWTuple)this).ToString(sb);
        }
    }
}
