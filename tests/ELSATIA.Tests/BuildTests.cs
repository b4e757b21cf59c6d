using Xunit;

namespace ELSATIA.Tests
{
    public class BuildTests
    {
        [Fact]
        public void TestAssemblyRuns()
        {
            Assert.Equal("ELSATIA.Tests", typeof(BuildTests).Assembly.GetName().Name);
        }
    }
}
