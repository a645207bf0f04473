/*
 * Pins down how PhoneMatchHelper cleans and compares numbers. StripNonDigits keeps a leading plus
 * and the digits, but a value with no digits loses only its scheme prefix. TelephoneMatches
 * compares cleaned numbers by their trailing digits.
 */
using Xunit;

namespace CRMPluginUtils.Tests
{
    public class PhoneMatchHelperTests
    {
        [Fact]
        public void Numbers_AreCleaned_AndMatchedOnTheirLastDigits()
        {
            Assert.Equal("+493012345", PhoneMatchHelper.StripNonDigits("+49 (30) 1234-5"));
            Assert.Equal("bob.smith", PhoneMatchHelper.StripNonDigits("skype:bob.smith"));

            // longer numbers match on their last maxCompareLength digits
            Assert.True(PhoneMatchHelper.TelephoneMatches("+49 30 1234567", "030/1234567", false, 7));
            // With the third argument set to true, the same pair is expected not to match.
            Assert.False(PhoneMatchHelper.TelephoneMatches("+49 30 1234567", "030/1234567", true, 7));
            // short numbers must be equal
            Assert.False(PhoneMatchHelper.TelephoneMatches("51234", "1234", false, 7));
            Assert.True(PhoneMatchHelper.TelephoneMatches("201", "201", false, 7));
            // the compared length is at least 5
            Assert.False(PhoneMatchHelper.TelephoneMatches("0301234567", "0301299567", false, 3));
            Assert.True(PhoneMatchHelper.TelephoneMatches("bob.smith", "skype:bob.smith", false, 7));
            // An empty number is expected not to match, even against a short one.
            Assert.False(PhoneMatchHelper.TelephoneMatches("201", "", false, 7));
        }
    }
}
