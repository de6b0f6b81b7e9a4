/*
 * Checks when the track module sends its play command and which bytes carry the track and the mono
 * channel.
 */
using Xunit;

namespace Ahm64Modules.Tests
{
    public class TrackPlayTests
    {
        [Fact]
        public void TrackWhilePlayHeldSendsPlayCommand()
        {
            // Track 3 goes out one lower, as 02.
            Assert.Equal( new[] { "TOMIXER: 00 06 00 02 F7" }, Session.Run( "PLAY 1\nTRACKID 3\n", "VALTEVIO" ) );
        }

        [Fact]
        public void MonoChannelOneOrTwoIsSentAndAnyOtherSendsZero()
        {
            string[] lines = Session.Run( "PLAY 1\nMONOCHNL 1\nTRACKID 1\nMONOCHNL 2\nTRACKID 1\nMONOCHNL 3\nTRACKID 1\n", "VALTEVIO" );
            Assert.Equal( new[] { "TOMIXER: 00 06 00 00 F7", "TOMIXER: 00 06 01 00 F7", "TOMIXER: 00 06 00 00 F7" }, lines );
        }

        [Fact]
        public void TrackIsSentOnlyWhilePlayHeldAndWithinOneTo128()
        {
            string[] lines = Session.Run( "TRACKID 5\nPLAY 1\nTRACKID 0\nTRACKID 129\nTRACKID 128\nPLAY 0\nTRACKID 7\n", "VALTEVIO" );
            // Track 5 before PLAY 1, tracks 0 and 129, and track 7 after PLAY 0 send nothing;
            // track 128 goes out as 7F.
            Assert.Equal( new[] { "TOMIXER: 00 06 00 04 F7", "TOMIXER: 00 06 00 7F F7" }, lines );
        }
    }
}
