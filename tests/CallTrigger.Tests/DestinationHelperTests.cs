/*
 * Checks that Normalize turns a typed destination into a dial string. It drops formatting, sip:
 * and tel: schemes, domains and parameters, decodes %2B, keeps * and a leading +, and maps null to
 * an empty string.
 */
using TCX.CallTriggerCmd;
using Xunit;

namespace CallTrigger.Tests
{
    public class DestinationHelperTests
    {
        [Theory]
        [InlineData("+49 (30) 1234-5", "+493012345")]
        [InlineData("sip:+1 555 1234@pbx.example.com", "+15551234")]
        [InlineData("tel:%2B4930123;ext=5", "+4930123")]
        [InlineData("*97 + 1", "*971")]
        [InlineData("", "")]
        [InlineData(null, "")]
        public void NumberAsTypedBecomesDialString(string typed, string dial)
        {
            Assert.Equal(dial, DestinationHelper.Normalize(typed));
        }
    }
}
