using ActivationSoftware.SatServices;
using Xunit;

namespace ActivationSoftware.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void ConsultarSatReachesDevice()
        {
            var pairs = SatServiceLocator.getInstance().getService().consultarSAT();
            Assert.Equal("08000", pairs[1].Value);
        }
    }
}
