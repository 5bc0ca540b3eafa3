/*
 * Tests ExceptionInfo.FromException, which copies an exception into plain snapshot objects. The
 * snapshot keeps the type name, message, stack trace, Data entries and error code, and follows the
 * inner exception chain.
 */
namespace Jalvador.BaseLib.Tests
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Xunit;

    public class ExceptionInfoTests
    {
        [Fact]
        public void SnapshotsExceptionAndInnerChain()
        {
            Exception thrown;
            try
            {
                // The exception is actually thrown, not just built, so its stack trace names this
                // test method.
                throw new InvalidOperationException("outer", new COMException("inner", 42));
            }
            catch (Exception ex)
            {
                ex.Data["key"] = "value";
                thrown = ex;
            }

            var info = ExceptionInfo.FromException(thrown);

            Assert.Equal("InvalidOperationException", info.Type);
            Assert.Equal("outer", info.Message);
            Assert.Contains(nameof(SnapshotsExceptionAndInnerChain), info.StackTrace);
            Assert.Equal("value", info.Data["key"]);
            // InvalidOperationException yields a null ErrorCode, while the COMException's code 42
            // is kept as the string "42".
            Assert.Null(info.ErrorCode);
            Assert.Equal("COMException", info.InnerException.Type);
            Assert.Equal("42", info.InnerException.ErrorCode);
        }

        [Fact]
        public void SnapshotsLoaderExceptionsAndNull()
        {
            var ex = new ReflectionTypeLoadException(new Type[0], new Exception[] { new TypeLoadException("missing") });

            var info = ExceptionInfo.FromException(ex);

            // The loader exceptions of a ReflectionTypeLoadException are snapshotted as a list; a
            // null exception gives a null snapshot.
            Assert.Equal("missing", Assert.Single(info.LoaderExceptions).Message);
            Assert.Null(ExceptionInfo.FromException(null));
        }
    }
}
