using System.Runtime.InteropServices;
using CommonTypes.EOD;
using Xunit;

// Windows Forms under Mono hang when two test threads show forms at once: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
