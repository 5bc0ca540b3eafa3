/*
 * A fixed-capacity first-in-first-out buffer. _head is the next slot to write and _tail is the
 * oldest stored item, and both wrap to zero at the capacity. When the buffer is full, Put
 * overwrites the oldest item and moves _tail forward along with _head.
 */
namespace Jalvador.BaseLib
{
    using System;

    public class CircularBuffer<T>
    {
        private T[] _buffer;
        private int _capacity;
        private int _count;
        private int _head;
        private int _tail;

        public CircularBuffer(int size)
        {
            _buffer = new T[_capacity = size];
        }

        public void Clear()
        {
            _count = _head = _tail = 0;
        }

        public void Put(T value)
        {
            _buffer[_head++] = value;

            // For example, with capacity 3 holding a, b, c, Put(d) writes slot 0, head and tail
            // both become 1, and the next Get returns b.
            if (_count == _capacity)
                _tail++;
            else
                _count++;

            if (_head == _capacity)
                _head = 0;
            if (_tail == _capacity)
                _tail = 0;
        }

        public bool Get(out T value)
        {
            value = default(T);

            if (_count > 0)
            {
                value = _buffer[_tail];
                _count--;
                _tail++;

                if (_tail == _capacity)
                    _tail = 0;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies up to count of the oldest items into buffer without removing them and returns how
        /// many were copied; buffer must have room for that many.
        /// </summary>
        public int Peek(T[] buffer, int count)
        {
            int toRead = Math.Min(count, _count);

            if (toRead > 0)
            {
                for (int i = 0; i < toRead; i++)
                {
                    var tailIndex = (i + _tail + _capacity) % _capacity;
                    buffer[i] = _buffer[tailIndex];
                }
            }

            return toRead;
        }
    }
}
