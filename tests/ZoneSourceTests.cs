using Xunit;

namespace Ahm64Modules.Tests
{
    public class ZoneSourceTests
    {
        private const string Zone = "TELLETRA ZONECHNL=2";

        [Fact]
        public void TakeSendsSourceAndReplySetsFeedback()
        {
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
    }
}
