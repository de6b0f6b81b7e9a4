/*
 * Checks the zone source module's source command and how it reads replies closed by F7.
 */
using Xunit;

namespace Ahm64Modules.Tests
{
    public class ZoneSourceTests
    {
        private const string Zone = "TELLETRA ZONECHNL=2";

        [Fact]
        public void TakeSendsSourceAndReplySetsFeedback()
        {
            // Zone 2 appears as 01 and source 4 as 03, and the reply byte 06 gives feedback 7.
            Assert.Equal( new[] { "TOMIXER: 00 08 01 03 F7", "SOURCEFB = 4", "SOURCEFB = 7" }, Session.Run( "SOURCE 4\nTAKE\nFMMIXER 00 08 01 06 F7\n", Zone ) );
        }

        [Fact]
        public void OnlySourcesOneTo14AreSent()
        {
            string[] lines = Session.Run( "TAKE 1\nSOURCE 1\nSOURCE 14\nSOURCE 0\nSOURCE 15\n", Zone );
            Assert.Equal( new[] { "TOMIXER: 00 08 01 00 F7", "SOURCEFB = 1", "TOMIXER: 00 08 01 0D F7", "SOURCEFB = 14" }, lines );
        }

        [Fact]
        public void ReplyWithoutClosingF7ChangesNothing()
        {
            Assert.Empty( Session.Run( "FMMIXER 00 08 01 06\n", Zone ) );
        }

        [Fact]
        public void ReplySplitBeforeF7OrAfterAnotherZonesReplySetsFeedback()
        {
            // The split reply is joined before its F7; in the last chunk the zone 02 reply is
            // passed over, and 0A gives 11.
            Assert.Equal( new[] { "SOURCEFB = 7", "SOURCEFB = 11" }, Session.Run( "FMMIXER 00 08 01\nFMMIXER 06 F7\nFMMIXER 00 08 02 05 F7 00 08 01 0A F7\n", Zone ) );
        }
    }
}
