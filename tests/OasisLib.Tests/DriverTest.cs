using System;
using System.Text;
using Xunit;
using static OasisLib.Oasis;
using static OasisLib.RET_CODES;

// The stand-in holds one driver state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OasisLib.Tests
{
    /// <summary>Each test opens the driver first and closes it after.</summary>
    public abstract class DriverTest : IDisposable
    {
        protected DriverTest()
        {
            Ok(OI_Open());
        }

        public void Dispose()
        {
            OI_Close();
        }

        protected static void Ok(int code)
        {
            Assert.Equal(OI_OK, code);
        }

        protected static StringBuilder Str(string text)
        {
            return new StringBuilder(text);
        }

        /// <summary>Calls a getter with a buffer of len characters and returns its text.</summary>
        protected static string Text(Func<StringBuilder, int, int> getter, int len = 64)
        {
            var buffer = new StringBuilder(len);
            Ok(getter(buffer, len));
            return buffer.ToString();
        }
    }
}
