/*
 * Runs the fader level and send level modules through Session and checks, line by line, what they
 * write to the mixer and what feedback they report for level, nudge, poll and reply input.
 */
using System;
using Xunit;

namespace Ahm64Modules.Tests
{
    public class LevelTests
    {
        private const string FaderLevel = "BRIVIZO CONTROLTYPE=1 CONTROLCHNL=5";
        private const string SendLevel = "QUANOTO IPTCONTROLTYPE=1 IPTCONTROLCHNL=3 OPTCONTROLCHNL=4";

        [Fact]
        public void FaderLevelIsSentAndReplySetsFeedback()
        {
            string[] lines = Session.Run( "FDRLVL 100\nFMMIXER B0 63 04 62 17 06 55\n", FaderLevel );
            // Level 100 goes out as its last byte 64 hex, and the reply's last byte 55 hex gives
            // feedback 85; channel setting 5 appears as 04.
            Assert.Equal( new[] { "FDRLVLFB = 0", "TOMIXER: B0 63 04 B0 62 17 B0 06 64", "FDRLVLFB = 100", "FDRLVLFB = 85", "TOMIXER: 00 01 0B 17 04 F7" }, lines );
        }

        [Fact]
        public void SendLevelIsSentAndReplySetsFeedback()
        {
            string[] lines = Session.Run( "FDRLVL 90\nFMMIXER 00 02 02 01 03 40\n", SendLevel );
            // Here 90 goes out as 5A and the reply's 40 gives feedback 64; input channel 3 and
            // output channel 4 appear as 02 and 03.
            Assert.Equal( new[] { "FDRLVLFB = 0", "TOMIXER: 00 02 02 01 03 5A F7", "FDRLVLFB = 90", "FDRLVLFB = 64", "TOMIXER: 00 01 0F 02 02 01 03 F7" }, lines );
        }

        [Theory]
        [InlineData( FaderLevel, "TOMIXER: B0 63 04 B0 62 20 B0 06 7F", "TOMIXER: B0 63 04 B0 62 20 B0 06 3F", "TOMIXER: 00 01 0B 17 04 F7" )]
        [InlineData( SendLevel, "TOMIXER: 00 04 02 01 03 7F F7", "TOMIXER: 00 04 02 01 03 3F F7", "TOMIXER: 00 01 0F 02 02 01 03 F7" )]
        public void IncAndDecSendTheirNudgeThenThePoll( string module, string inc, string dec, string poll )
        {
            Assert.Equal( new[] { "FDRLVLFB = 0", inc, poll }, Session.Run( "INC\n", module ) );
            Assert.Equal( new[] { "FDRLVLFB = 0", dec, poll }, Session.Run( "DEC\n", module ) );
        }

        [Theory]
        [InlineData( FaderLevel, "TOMIXER: 00 01 0B 17 04 F7" )]
        [InlineData( SendLevel, "TOMIXER: 00 01 0F 02 02 01 03 F7" )]
        public void SecondLevelCancelsTheFirstLevelsPoll( string module, string poll )
        {
            string[] lines = Session.Run( "FDRLVL 10\nFDRLVL 20\n", module );
            // The test expects exactly one poll, and expects it as the last line, so the poll left
            // pending by the first level must not also be sent.
            Assert.Single( Array.FindAll( lines, line => line == poll ) );
            Assert.Equal( poll, lines[lines.Length - 1] );
        }

        [Theory]
        [InlineData( FaderLevel, "FMMIXER B0 63 05 62 17 06 55\nFMMIXER B0 63 04\nFMMIXER 62 17 06 55\n" )]
        [InlineData( SendLevel, "FMMIXER 00 02 02 01 04 40\nFMMIXER 00 02 02\nFMMIXER 01 03 40\n" )]
        public void ReplyForAnotherChannelLeavesFeedbackAndEmptiesBuffer( string module, string replies )
        {
            // The first reply names channel 05, and the next two chunks together spell this
            // channel's reply, yet the test expects feedback to stay at its starting 0.
            Assert.Equal( new[] { "FDRLVLFB = 0" }, Session.Run( replies, module ) );
        }
    }
}
