using PowerPack.Example;
using Xunit;

// LicenseKeyStatus and PluginLogger keep static state, as they do in the Dynamics sandbox
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerPack.Tests
{
    public class SmsTests
    {
        [Fact]
        public void OutboundSmsEndsAtTheLicenseCheckWithStatusError()
        {
            Host host = new Host();

            string answer = host.Sms(1, "5550100", "Hello there");

            Assert.StartsWith("status=730000001", answer);
        }
    }
}
