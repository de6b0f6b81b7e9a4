/*
 * Checks how the preset module maps preset numbers 1 to 500 onto a bank byte and a program byte,
 * and how replies map back to a number.
 */
using System;
using Xunit;

namespace Ahm64Modules.Tests
{
    public class PresetTests
    {
        private const string Preset = "WELRAFEN_PRESET_CONTROL_AHM64_R0_0";

        [Fact]
        public void TakeRecallsPresetAndReplySetsFeedback()
        {
            string[] lines = Session.Run( "PRESET 130\nTAKE\nFMMIXER B0 00 02 C0 05\n", Preset );
            // Preset 130 is sent as bank 01, program 01, since 130 − 1 = 128 × 1 + 1; the reply
            // with bank 02, program 05 gives 2 × 128 + 5 + 1 = 262.
            Assert.Equal( new[] { "TOMIXER: B0 00 01 C0 01", "PRESETFB = 130", "PRESETRECALLED = 1", "PRESETFB = 262", "PRESETRECALLED = 1", "PRESETRECALLED = 0", "PRESETRECALLED = 0" }, lines );
        }

        [Fact]
        public void EachBankSendsItsOwnBankByteAndOnlyWhileTakeHeld()
        {
            // Preset 500 gives bank 03, program 73 hex, since 499 = 3 × 128 + 115; presets 0 and
            // 501 send nothing, and after TAKE 0 neither does preset 5.
            string[] lines = Session.Run( "TAKE 1\nPRESET 1\nPRESET 128\nPRESET 129\nPRESET 256\nPRESET 257\nPRESET 384\nPRESET 385\nPRESET 500\nPRESET 0\nPRESET 501\nTAKE 0\nPRESET 5\n", Preset );
            string[] expected =
            {
                "TOMIXER: B0 00 00 C0 00", "TOMIXER: B0 00 00 C0 7F", "TOMIXER: B0 00 01 C0 00", "TOMIXER: B0 00 01 C0 7F",
                "TOMIXER: B0 00 02 C0 00", "TOMIXER: B0 00 02 C0 7F", "TOMIXER: B0 00 03 C0 00", "TOMIXER: B0 00 03 C0 73"
            };
            Assert.Equal( expected, Array.FindAll( lines, line => line.StartsWith( "TOMIXER" ) ) );
        }

        [Fact]
        public void EachBanksReplySetsItsOwnPresetNumber()
        {
            string[] lines = Session.Run( "FMMIXER B0 00 00 C0 00\nFMMIXER B0 00 01 C0 7F\nFMMIXER B0 00 03 C0 73\nFMMIXER B0 00 04 C0 01\n", Preset );
            // The fourth reply, with bank 04, gives no feedback.
            Assert.Equal( new[] { "PRESETFB = 1", "PRESETFB = 256", "PRESETFB = 500" }, Array.FindAll( lines, line => line.StartsWith( "PRESETFB" ) ) );
        }

        [Fact]
        public void ReplyAfterOtherBytesOrSplitOverChunksSetsFeedback()
        {
            string[] lines = Session.Run( "FMMIXER 55 B0 00 00 C0\nFMMIXER 05\nFMMIXER B0 00\nFMMIXER 01 C0 02\n", Preset );
            // The first reply follows an unrelated byte and ends in a later chunk, giving 0 × 128
            // + 5 + 1 = 6; the second is split twice and gives 128 + 2 + 1 = 131.
            Assert.Equal( new[] { "PRESETFB = 6", "PRESETFB = 131" }, Array.FindAll( lines, line => line.StartsWith( "PRESETFB" ) ) );
        }
    }
}
