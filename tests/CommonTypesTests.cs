using System.Runtime.InteropServices;
using CommonTypes.EOD;
using Xunit;

namespace Tests
{
    public class CommonTypesTests
    {
        [Fact]
        public void EodHeadersHaveTheirWireSizes()
        {
            Assert.Equal(42, Marshal.SizeOf(typeof(TEODRequestHeaderRecord)));
            Assert.Equal(76, Marshal.SizeOf(typeof(TEODReplyHeaderRecord)));
        }
    }
}
