/*
 * Captures an exception as a serializable record of strings. It recurses into the inner exception
 * chain, so each level becomes its own ExceptionInfo.
 */
namespace Jalvador.BaseLib
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [Serializable]
    public class ExceptionInfo
    {
        public string Type { get; private set; }
        public string Message { get; private set; }
        public string ErrorCode { get; private set; }
        public string StackTrace { get; private set; }
        public string Source { get; private set; }
        public IDictionary Data { get; private set; }
        public string TargetSite { get; private set; }
        public ExceptionInfo InnerException { get; private set; }

        public ExceptionInfo[] LoaderExceptions { get; private set; }

        public ExceptionInfo()
        {
        }

        public static ExceptionInfo FromException(Exception ex)
        {
            // A null exception gives null; the recursive calls below rely on this for a missing
            // inner or loader exception.
            if (ex == null) return null;
            var res = new ExceptionInfo();
            // Stores the type name only, without the namespace; for example, an
            // ArgumentNullException gives "ArgumentNullException".
            res.Type = ex.GetType().Name;
            res.Message = ex.Message;
            res.StackTrace = ex.StackTrace;
            res.Source = ex.Source;
            res.Data = ex.Data;
            res.TargetSite = (ex.TargetSite != null) ? ex.TargetSite.ToString() : null;
            res.InnerException = (ex.InnerException != null) ? FromException(ex.InnerException) : null;

            // ErrorCode is filled only for ExternalException and its subclasses, as the decimal
            // text of the integer code.
            if (ex is ExternalException)
                res.ErrorCode = (ex as ExternalException).ErrorCode.ToString();

            // Each loader exception is converted in the same way; a null entry maps to a null
            // element, since FromException returns null for null.
            if (ex is ReflectionTypeLoadException)
                res.LoaderExceptions = (ex as ReflectionTypeLoadException).LoaderExceptions.Select(le => FromException(le)).ToArray();

            return res;
        }
    }
}
