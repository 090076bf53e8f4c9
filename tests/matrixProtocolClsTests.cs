/*
 * Pins the exact command strings produced by matrixProtocolCls for each family of matrix names,
 * along with its slot-table lookups and type parsing. Each test gets a new class instance from
 * xUnit, so slot writes in one test never reach another.
 */
using mkMatrixProtocol;
using Xunit;

namespace mkMatrixProtocol.Tests
{
    public class matrixProtocolClsTests
    {
        private matrixProtocolCls protocol = new matrixProtocolCls();

        /// <summary>
        /// Lets one theory cover both directions by choosing save or recall with a flag.
        /// </summary>
        private string plan(bool recall, string matrixName, int matrixAddr, int preset)
        {
            return recall ? protocol.matrixRecallPlan(matrixName, matrixAddr, preset)
                          : protocol.matrixSavePlan(matrixName, matrixAddr, preset);
        }

        [Fact]
        public void SavePlanBuildsHexAndTextCommands()
        {
            // The isHex check has to follow directly after its own call, since every plan call
            // resets the flag.
            Assert.Equal("96 01 11 03 00 01 AC ", protocol.matrixSavePlan("matrix1", 1, 1));
            Assert.True(protocol.isHex);
            Assert.Equal("+#CFG FE 01 01 05\\n", protocol.matrixSavePlan("*av", 1, 5));
            Assert.False(protocol.isHex);
        }

        [Fact]
        public void RecallPlanBuildsHexAndTextCommands()
        {
            Assert.Equal("FF 01 06 03 00 AA ", protocol.matrixRecallPlan("matrix27", 1, 3));
            Assert.True(protocol.isHex);
            Assert.Equal("*recallpreset*u3", protocol.matrixRecallPlan("savepreset*u", 1, 3));
            Assert.False(protocol.isHex);
        }

        [Theory]
        [InlineData(" HDMI ", matrixProtocolCls.MxType.HDMI)]
        [InlineData("YPbPr_v", matrixProtocolCls.MxType.YPBPR)]
        [InlineData("else", matrixProtocolCls.MxType.ELSE)]
        [InlineData("sdi", matrixProtocolCls.MxType.sum)]
        public void ReturnMatrixTypeTrimsAndIgnoresCase(string typeName, matrixProtocolCls.MxType expected)
        {
            // Trimming and case folding apply here, and a name that is not recognised, such as
            // "sdi", maps to sum.
            Assert.Equal(expected, protocol.returnMatrixType(typeName));
        }

        [Fact]
        public void ReturnEqualIdxFindsSlotByName()
        {
            protocol.matrixAddIndex[3] = "matrix6";
            Assert.Equal(3, protocol.returnEqualIdx("matrix6"));
            // A miss returns MATRIXSUM, the same sentinel that returnEmptyIdx uses for a full
            // table.
            Assert.Equal(matrixProtocolCls.MATRIXSUM, protocol.returnEqualIdx("matrix7"));
        }

        [Fact]
        public void ReturnEmptyIdxTakesNullOrEmptySlotAndIgnoresLastSlot()
        {
            for (int i = 0; i < matrixProtocolCls.MATRIXSUM; i++)
            {
                protocol.matrixAddIndex[i] = "matrix" + i;
            }
            Assert.Equal(matrixProtocolCls.MATRIXSUM, protocol.returnEmptyIdx());
            // An empty string counts as a free slot just as null does.
            protocol.matrixAddIndex[4] = string.Empty;
            Assert.Equal(4, protocol.returnEmptyIdx());
        }

        [Theory]
        [InlineData(false, 1, 1, "C5 B1 01 A2 03 10 00 00 B6 ")]
        [InlineData(false, 1, 16, "C5 B1 01 A2 03 10 00 0F A3 ")]
        [InlineData(true, 1, 15, "C5 B1 01 A2 03 11 00 0E A3 ")]
        [InlineData(true, 100, 1, "C5 B1 64 A2 03 11 00 00 1A ")]
        public void SzChecksumWrapsAndNeverRepeatsHeader(bool recall, int matrixAddr, int preset, string expected)
        {
            // Header C5 B1 is excluded from the checksum. For example, 01+A2+03+10+00+00 = B6, and
            // addr 100 gives 64+A2+03+11+00+00 = 11A, which keeps the low byte 1A. Where that sum
            // lands on C5, as in the 16 and 15 cases, the expected byte is A3.
            Assert.Equal(expected, plan(recall, "*sz", matrixAddr, preset));
        }

        [Theory]
        [InlineData(false, "matrix2", "BA 01 11 03 00 01 D0 ")]
        [InlineData(true, "matrix2", "BA 01 15 03 00 01 D4 ")]
        [InlineData(false, "matrix3*hdavc", "7B 7B 02 01 01 F4 7D 7D ")]
        [InlineData(true, "matrix3*hdavc", "7B 7B 03 01 01 F5 7D 7D ")]
        public void ChecksumsCountHeaderBytes(bool recall, string matrixName, string expected)
        {
            // Here the header is summed: BA+01+11+03+00+01 = D0, and recall's 15 gives D4.
            Assert.Equal(expected, plan(recall, matrixName, 1, 1));
        }

        [Theory]
        [InlineData(false, 0, 1, "23 41 00 01 06 00 FF ")]
        [InlineData(true, 1, 3, "23 42 00 01 07 02 FF ")]
        public void Matrix3SendsAddressAsLetterAndPresetZeroBased(bool recall, int matrixAddr, int preset, string expected)
        {
            // Address 0 is sent as 41 and address 1 as 42, which are ASCII A and B. Presets go out
            // one lower, so preset 3 is sent as 02.
            Assert.Equal(expected, plan(recall, "matrix3", matrixAddr, preset));
        }

        [Theory]
        [InlineData(true, "*av", 3, 7, "+#CFG FE 01 00 07\\n")]
        [InlineData(false, "matrix22", 3, 7, "#GRPW0071\\n")]
        [InlineData(true, "matrix22", 3, 7, "#GRPS0071\\n")]
        [InlineData(false, "matrix19:HDMI", 3, 5, "\\g19h03p1o05@.")]
        public void TextFormsPadPresetsAndAddresses(bool recall, string matrixName, int matrixAddr, int preset, string expected)
        {
            // Expected strings use "\\n", a literal backslash and n, not a newline. In the light
            // form, address 3 becomes "03" and preset 5 becomes "05".
            Assert.Equal(expected, plan(recall, matrixName, matrixAddr, preset));
        }

        [Theory]
        [InlineData(false, "matrix19", "\\g19v12p1o03@.")]
        [InlineData(true, "matrix20:VID", "\\g19v12r1o03@.")]
        [InlineData(false, "matrix20:DVI", "\\g19*12p1o03@.")]
        [InlineData(true, "matrix19:HDMI", "\\g19h12r1o03@.")]
        [InlineData(false, "matrix19:hdmi", "\\g19*12p1o03@.")]
        public void LightTypeLetterComesFromNameType(bool recall, string matrixName, string expected)
        {
            // The letter comes from the suffix: none or VID gives v, HDMI gives h, and DVI gives
            // *. Lowercase "hdmi" also gives *, so this match is case-sensitive, unlike
            // returnMatrixType.
            Assert.Equal(expected, plan(recall, matrixName, 12, 3));
        }

        [Theory]
        [InlineData(false, "matrix6", "#3#CFG FE 40\n")]
        [InlineData(false, "matrix14", "#3#CFG FE 40\n\n")]
        [InlineData(false, "matrix16", "#3")]
        [InlineData(true, "matrix15", "+#RGBB3#CFG FE 20\n")]
        [InlineData(true, "matrix14", "+#RGBB3#CFG FE 20\n\n")]
        [InlineData(true, "matrix12", "#+#RGBB3#CFG FE 20\n")]
        [InlineData(true, "matrix9", "+#RGBB3")]
        [InlineData(false, "*uxdv", "3#RGBB 1\\n")]
        [InlineData(true, "matrix5", "#3#RGBB 1\\n\\n")]
        [InlineData(false, "matrix18", "#1::3\\n")]
        public void OnlyMatrix6To16EndWithRealLineFeeds(bool recall, string matrixName, string expected)
        {
            // Single backslashes mark real newline characters, as in matrix6 and matrix14. Double
            // backslashes mark the literal text used by *uxdv, matrix5 and matrix18. matrix16 and
            // matrix9 end with no line feed of either kind.
            Assert.Equal(expected, plan(recall, matrixName, 1, 3));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void UnknownNameGivesEmptyCommand(bool recall)
        {
            // A name that matches no form yields an empty string, not an exception.
            Assert.Equal(string.Empty, plan(recall, "matrix21", 1, 3));
        }
    }
}
