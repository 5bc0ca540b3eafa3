using System;
using System.Linq;

namespace Jalvador.BaseLib
{
    /// <summary>
    /// Span is a sequence of characters defined by the position of the first character
    /// and the length.
    /// </summary>
    public struct Span
    {
        public int _pos;
        public int _length;

        /// <summary>
        /// End is exclusive. For example, pos 3 and length 4 give End 7.
        /// </summary>
        public int End { get { return _pos + _length; } }
        public bool IsEmpty { get { return _length == 0; } }
        public void Reset()
        {
            // A position of -1 marks an unset span.
            _pos = -1;
            _length = 0;
        }

        /// <summary>
        /// Determines whether index 'i' is within the span.
        /// </summary>
        /// <param name="i">The index.</param>
        /// <returns>True if the index is within the span, otherwise false.</returns>
        public bool Contains(int i)
        {
            return (i >= _pos) && (i < End);
        }
        /// <summary>
        /// Both ends of s must lie within pos..End inclusive, so an empty span sitting at End still
        /// counts as contained.
        /// </summary>
        public bool Contains(Span s)
        {
            return (s._pos >= _pos) && (s._pos <= End)
                && (s.End >= _pos) && (s.End <= End);
        }
        
        public Span(int start, int length )
        {
            _pos = start;
            _length = length;
        }

        public string Substring(string from)
        {
            // An empty span returns before Substring, so a reset span with position -1 never
            // reaches it.
            if (IsEmpty)
            {
                return string.Empty;
            }
            return from.Substring(_pos, _length);
        }
    }

    /// <summary>
    /// RefSpan is a span or sub-string of a larger string (the range of characters that
    /// matched to produce this span) plus the info that was used to create the
    /// span (indent depths and margins).
    /// </summary>
    public struct RefSpan
    {
        /// <summary>
        /// The span itself
        /// </summary>
        public Span Span;

        /// <summary>
        /// The nesting depth (1 at the top level up to N for deeply nested spans
        /// e.g. links or lists).
        /// </summary>
        public int depth;

        /// <summary>
        /// The indentation at the start of the used span (which is not true of most
        /// BlockTypes), plus any other offset e.g. '#' or 'H' characters used to
        /// indicate the type.
        /// </summary>
        public int marginStart;

        /// <summary>
        /// The outdentation at the end of the used span (which is not true of most
        /// BlockTypes).
        /// </summary>
        public int marginEnd;

        /// <summary>
        /// These forward to the wrapped Span, so callers need not reach into its fields.
        /// </summary>
        public int Start { get { return Span._pos; } }
        public int Length { get { return Span._length; } }
        public int End { get { return Span.End; } }
        public bool IsEmpty { get { return Span.IsEmpty; } }
        public string Substring(string from) { return Span.Substring(from); }

        /// <summary>
        /// The start of 'inner' span.  The 'inner' span is the range of characters
        /// between 'start' and 'end' (see code for details).
        /// </summary>
        public int InnerStart { get { return Span._pos + marginStart; } }

        /// <summary>
        /// The length of the 'inner' span.
        /// </summary>
        public int InnerLength { get { return Span._length - (marginStart + marginEnd); } }

        /// <summary>
        /// The end of the 'inner' span.
        /// </summary>
        public int InnerEnd { get { return Span.End - marginEnd; } }

        /// <summary>
        /// True if the 'inner' span is empty.
        /// </summary>
        public bool InnerIsEmpty { get { return Span._length <= marginStart + marginEnd; } }

        /// <summary>
        /// Return the value of the 'inner' span in 'from'.
        /// </summary>
        public string InnerSubstring(string from)
        {
            // Margins that fill or exceed the span would give a zero or negative length, so an
            // empty string is returned instead. For example, pos 10, length 8, margins 2 and 1
            // give inner text from 12 with length 5.
            if (!InnerIsEmpty)
            {
                return from.Substring(InnerStart, InnerLength);
            }
            return string.Empty;
        }

        /// <summary>
        /// Reset the object - clearing all values to appropriate defaults.
        /// </summary>
        public void Reset()
        {
            // Position -1 and zero margins, so both the outer and the inner span read as empty.
            Span.Reset();
            marginEnd = marginStart = 0;
            depth = 0;
        }
    }
}
