/*
 * Checks the channel mute and send mute modules: what each push writes to the mixer, the on and
 * off feedback that follows, and which replies change that feedback.
 */
using System.Linq;
using Xunit;

namespace Ahm64Modules.Tests
{
    public class MuteTests
    {
        private const string ChannelMute = "WELRAFEN_MUTE_CONTROL_AHM64_R0_0 CONTROLTYPE=2 CONTROLCHNL=5";
        private const string SendMute = "SYSALIA IPTCONTROLTYPE=1 IPTCONTROLCHNL=3 OPTCONTROLCHNL=4";

        [Fact]
        public void ChannelMuteIsSentAndUnmuteReplySetsOffFeedback()
        {
            string[] lines = Session.Run( "MUTEON\nFMMIXER 91 04 3F 04 00\n", ChannelMute );
            // The module shows on as soon as it sends the mute, and the reply for the same channel
            // ending 3F 04 00 switches it back to off.
            Assert.Equal( new[] { "MUTEONFB = 0", "MUTEOFFFB = 1", "TOMIXER: 91 04 7F 91 04 00", "MUTEOFFFB = 0", "MUTEONFB = 1", "MUTEONFB = 0", "MUTEOFFFB = 1" }, lines );
        }

        [Fact]
        public void SendMuteIsSentThenPolledAndReplySetsFeedback()
        {
            string[] lines = Session.Run( "MUTEON\n", SendMute );
            // The send mute writes a poll after its command and only then shows on.
            Assert.Equal( new[] { "MUTEONFB = 0", "MUTEOFFFB = 1", "TOMIXER: 00 03 02 01 03 7F F7", "TOMIXER: 00 01 0F 03 02 01 03 F7", "MUTEOFFFB = 0", "MUTEONFB = 1" }, lines );
            lines = Session.Run( "FMMIXER 00 03 02 01 03 7F F7\n", SendMute );
            // A second Run starts a fresh module, so feedback begins at off again; the reply
            // carrying 7F sets on.
            Assert.Equal( new[] { "MUTEONFB = 0", "MUTEOFFFB = 1", "MUTEOFFFB = 0", "MUTEONFB = 1" }, lines );
        }

        [Theory]
        [InlineData( ChannelMute, "TOMIXER: 91 04 7F 91 04 00", "TOMIXER: 91 04 3F 91 04 00" )]
        [InlineData( SendMute, "TOMIXER: 00 03 02 01 03 7F F7", "TOMIXER: 00 03 02 01 03 3F F7" )]
        public void ToggleFlipsTheStateEachPush( string module, string mute, string unmute )
        {
            string[] lines = Session.Run( "MUTETOGGLE\nMUTETOGGLE\nMUTETOGGLE\n", module );
            // Only the mute and unmute lines are kept, and three toggles must alternate mute,
            // unmute, mute.
            Assert.Equal( new[] { mute, unmute, mute }, lines.Where( line => line == mute || line == unmute ) );
        }

        [Theory]
        [InlineData( ChannelMute, "TOMIXER: 01 01 09 04 F7" )]
        [InlineData( SendMute, "TOMIXER: 00 01 0F 03 02 01 03 F7" )]
        public void PollSendsTheGetCommand( string module, string poll )
        {
            Assert.Equal( new[] { "MUTEONFB = 0", "MUTEOFFFB = 1", poll }, Session.Run( "POLL\n", module ) );
        }

        [Theory]
        [InlineData( ChannelMute, "FMMIXER 91 04 7F 05 00\nFMMIXER 91 04\nFMMIXER 7F 04 00\n" )]
        [InlineData( SendMute, "FMMIXER 00 03 02 01 03 00 F7\nFMMIXER 00 03 02\nFMMIXER 01 03 7F F7\n" )]
        public void ReplyNeitherOnNorOffChangesNothingAndEmptiesBuffer( string module, string replies )
        {
            // The first reply differs from a valid one in one byte (channel 05, or value 00), and
            // the next two chunks together spell an on reply; the test expects neither to move the
            // starting off state.
            Assert.Equal( new[] { "MUTEONFB = 0", "MUTEOFFFB = 1" }, Session.Run( replies, module ) );
        }
    }
}
