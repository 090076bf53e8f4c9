/*
 * Builds serial control commands that save or recall a routing preset on many kinds of video
 * matrix switcher, chosen by a device name such as "matrix1" or "*sz". matrixSavePlan and
 * matrixRecallPlan take a device name, an address and a preset number and return either plain text
 * or a space-separated uppercase hex listing of a byte frame made by toHexString, with isHex
 * telling the caller which one it got. Both methods share the commandBytes scratch buffer and the
 * checkSum field, resetting them at the start of each call. They write their result to static
 * strings, so every instance sees the last call's value. Smaller helpers find slots in
 * matrixAddIndex, map source-type text to MxType, and keep each switcher's settings as a stuMxInfo
 * in mxInfoList.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.IO.Ports;

namespace mkMatrixProtocol
{
    public class matrixProtocolCls
    {
        #region -- 常數 --

        public const string Version = "2016.01.03.001";
        /// <summary>
        /// 期望的最大尺寸，陣列空間會依據此數值配置。 (SUM = MAX + 1)
        /// </summary>
        public const int MATRIXSUM = 7;

        #endregion

        #region -- 成員變數 --

        private string receiveString;
        private string sendString;
        private string tempString;
        private int bufferCount = 0;
        private int[] inputBuffer = new int[1024];
        private int[] outputBuffer = new int[1024];
        public int matrixInputMax = 0;
        public int mxInSum = 0;
        public int mxOutSum = 0;
        /// <summary>
        /// Set by the two plan methods: true when the returned command is a hex byte listing from
        /// toHexString, false when it is plain text; an unrecognized device name leaves the
        /// previous value in place.
        /// </summary>
        public bool isHex = false;

        #endregion

        #region -- 靜態 成員欄位 --
        static string[] commandParts = null;
        /// <summary>
        /// Static, so one value is shared by every instance; matrixSavePlan clears it to empty
        /// before choosing a branch and then returns it.
        /// </summary>
        static string saveCommand;
        /// <summary>
        /// Static and shared in the same way; matrixRecallPlan clears it and returns it.
        /// </summary>
        static string recallCommand;
        #endregion

        #region -- 私有欄位 --
        /// <summary>
        /// Running byte sum for the checksummed frames. Byte addition wraps modulo 256, and the
        /// loops add onto it with +=, so each plan method resets it to 0 first.
        /// </summary>
        private byte checkSum = 0;
        private byte spareByte = 0;
        /// <summary>
        /// Scratch frame buffer; a plan method fills only its first 6 to 9 bytes and hands exactly
        /// that many to toHexString.
        /// </summary>
        private byte[] commandBytes = new byte[1024];
        #endregion

        /// <summary>
        /// 輸出分配信號
        /// </summary>
        /// <param name="matrixName">矩陣資訊</param>
        /// <param name="matrixAddr">矩陣位址</param>
        /// <param name="saveMode">分配組合號碼</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string matrixSavePlan(string matrixName, int matrixAddr, int saveMode, string matrixType = "AV")
        {
            //存檔命令
            try { matrixType = matrixName.Split(':')[1]; }catch { }
            // With a name such as "matrix19:HDMI", the previous line takes "HDMI" as matrixType
            // and this line keeps "matrix19". Without a colon, Split returns one element, so the
            // [1] access throws and is swallowed; matrixType keeps its argument and the name stays
            // whole.
            try { matrixName = matrixName.Split(':')[0]; } catch { }

            // Reallocated on every call because the matrix26/27 branch replaces the field with a
            // 6-byte array. Without this, a later frame writing index 6 or above would go out of
            // range. It also zeroes bytes left over from the previous frame.
            this.commandBytes = new byte[1024];
            this.checkSum = 0;
            saveCommand = string.Empty;
            // Matches on the trimmed, lower-cased name; a name with no case here returns the empty
            // string.
            switch (matrixName.ToLower().Trim())
            {
                case "*av":
                case "*vid":
                    isHex = false;
                    // "\\n" in these literals is a backslash followed by n (two characters), not a
                    // line break. saveMode 3 gives "+#CFG FE 01 01 03" ending in those two
                    // characters.
                    saveCommand = "+#CFG FE 01 01 " + saveMode.ToString().PadLeft(2, '0') + "\\n";
                    break;
                case "savepreset*u":
                    isHex = false;
                    saveCommand = "*savepreset*u" + saveMode.ToString();
                    break;
                case "*sz":
                    // Nine-byte frame: header C5 B1, address, A2 03 10 00, preset minus one, then
                    // a checksum over bytes 2 to 7.
                    commandBytes[0] = 197;
                    commandBytes[1] = 177;
                    commandBytes[2] = (byte)matrixAddr;
                    commandBytes[3] = 162;
                    commandBytes[4] = 3;
                    commandBytes[5] = 16;
                    commandBytes[6] = 0x00;
                    // Presets count from 1 here; saveMode 0 wraps to 0xFF under the default
                    // unchecked conversion.
                    commandBytes[7] = (byte)(saveMode - 1);
                    for (byte i = 2; i < 8; i++)
                    {
                        checkSum += commandBytes[i];
                    }
                    // A checksum equal to the first header byte 197 (0xC5) is sent as 163 (0xA3).
                    // For address 1 and saveMode 16, 1+162+3+16+0+15 = 197, so 163 is used. For
                    // address 1 and saveMode 1 the sum is 182, giving "C5 B1 01 A2 03 10 00 00 B6
                    // ".
                    if (checkSum == 197)
                    {
                        checkSum = 163;
                    }
                    commandBytes[8] = checkSum;
                    isHex = true;
                    saveCommand = this.toHexString(commandBytes, 0, 9);
                    break;
                case "fa":
                case "matrix1":
                case "matrix2":
                    // Seven-byte frame: header (0x96, or 0xBA for matrix2), address, 0x11, 0x03,
                    // 0x00, preset, checksum.
                    commandBytes[0] = 0x96;
                    if (matrixName.ToLower() == "matrix2")
                    { //ba > 0xba hex[186]
                        commandBytes[0] = 0xba;
                    }
                    commandBytes[1] = (byte)matrixAddr;
                    commandBytes[2] = 0x11;
                    commandBytes[3] = 0x03;
                    commandBytes[4] = 0x00;
                    commandBytes[5] = (byte)saveMode;
                    commandBytes[6] = 0x00;
                    // The checksum is the wrapped sum of bytes 0 to 5. For matrix1, address 1 and
                    // saveMode 2: 150+1+17+3+0+2 = 173, giving "96 01 11 03 00 02 AD ".
                    for (int i = 0; i < 6; i++)
                    {
                        checkSum += commandBytes[i];
                    }
                    commandBytes[6] = checkSum;
                    isHex = true;
                    saveCommand = this.toHexString(commandBytes, 0, 7);
                    break;
                case "matrix3":
                    commandBytes[0] = 0x23;
                    // The address is offset by 65, so address 1 becomes 0x42. This frame has no
                    // checksum and ends in 0xFF; address 1 with saveMode 1 gives "23 42 00 01 06
                    // 00 FF ".
                    commandBytes[1] = (byte)(65 + matrixAddr);
                    commandBytes[2] = 0x00;
                    commandBytes[3] = 0x01;
                    commandBytes[4] = 0x06;
                    commandBytes[5] = (byte)(saveMode - 1);
                    commandBytes[6] = 0xFF;
                    isHex = true;
                    saveCommand = this.toHexString(commandBytes, 0, 7);
                    break;
                // This frame carries no address: 7B 7B 02 01, preset, checksum, 7D 7D.
                case "matrix3*hdavc":
                    commandBytes[0] = 0x7B;
                    commandBytes[1] = 0x7B;
                    commandBytes[2] = 0x02;
                    commandBytes[3] = 0x01;
                    commandBytes[4] = (byte)saveMode;
                    // Bytes 6 and 7 are set before byte 5 because the checksum in byte 5 includes
                    // them.
                    commandBytes[6] = 0x7D;
                    commandBytes[7] = 0x7D;
                    // The int sum is truncated to a byte. For saveMode 1: 123+123+2+1+1+125+125 =
                    // 500, and 500 − 256 = 244, so byte 5 is 0xF4.
                    commandBytes[5] = (byte)(commandBytes[0] + commandBytes[1] + commandBytes[2] + commandBytes[3] + commandBytes[4] + commandBytes[6] + commandBytes[7]);
                    isHex = true;
                    saveCommand = this.toHexString(commandBytes, 0, 8);
                    break;
                case "*uxdv":
                case "matrix4":
                case "matrix5":
                    isHex = false;
                    // saveMode 2 and address 1 give "2#RGBB 1" plus a backslash-n pair. matrix4
                    // and matrix5 wrap this as "#2#RGBB 1" followed by two backslash-n pairs.
                    string rgbCommand = saveMode.ToString() + "#RGBB " + matrixAddr.ToString() + "\\n";
                    if (matrixName.ToLower() == "matrix4" || matrixName.ToLower() == "matrix5")
                    {
                        rgbCommand = "#" + rgbCommand + "\\n";
                    }
                    saveCommand = rgbCommand;
                    break;
                case "matrix22":
                    isHex = false;
                    // The preset is padded to three digits: saveMode 5 gives "#GRPW0051" plus a
                    // backslash-n pair.
                    saveCommand = "#GRPW" + saveMode.ToString().PadLeft(3, '0') + "1\\n";
                    break;
                case "matrix6":
                case "matrix7":
                case "matrix8":
                case "matrix9":
                case "matrix10":
                case "matrix11":
                case "matrix12":
                case "matrix13":
                case "matrix14":
                case "matrix15":
                case "matrix16":
                    isHex = false;
                    // Unlike most text branches, these suffixes use \n as a real line feed.
                    // matrix14 adds a second line feed, and matrix9 and matrix16 get no suffix.
                    string cfgSuffix = "";
                    switch (matrixName.ToLower())
                    {
                        case "matrix6":
                        case "matrix7":
                        case "matrix8":
                        case "matrix10":
                        case "matrix11":
                        case "matrix12":
                        case "matrix13":
                        case "matrix15":
                            cfgSuffix = "#CFG FE 40\n";
                            break;
                        case "matrix14":
                            cfgSuffix = "#CFG FE 40\n" + '\n';
                            break;
                        case "matrix9":
                        case "matrix16":
                            cfgSuffix = "";
                            break;
                    }
                    // matrix6 with saveMode 3 yields "#3#CFG FE 40" and a line feed; this branch
                    // does not use the address.
                    saveCommand = "#" + saveMode.ToString() + cfgSuffix;
                    break;
                case "matrix17":
                case "matrix18":
                    isHex = false;
                    // Address 2 and saveMode 4 give "#2::4" plus a backslash-n pair.
                    saveCommand = "#" + matrixAddr.ToString() + "::" + saveMode.ToString() + "\\n";
                    break;
                case "matrix26":
                case "matrix27":
                    isHex = true;
                    // Replaces the field with a fixed 6-byte template (FF, address, 05, preset,
                    // 00, AA) with no checksum. Address 1 and saveMode 3 give "FF 01 05 03 00 AA
                    // ".
                    commandBytes = new byte[] { 0xff, 0x00, 0x05, 0x00, 0x00, 0xaa };
                    commandBytes[1] = (byte)matrixAddr;
                    commandBytes[3] = (byte)saveMode;
                    saveCommand = this.toHexString(commandBytes, 0, 6);
                    break;
                case "matrix19":
                case "matrix20":
                    isHex = false;
                    string saveLightType = "*";
                    // matrixType comes from the name's colon suffix or the parameter default "AV"
                    // and is matched case-sensitively; any unlisted type keeps "*".
                    switch (matrixType)
                    {
                        case "AV":
                        case "VID":
                        case "TYPE2":
                        case "TYPE3":
                            saveLightType = "v";
                            break;
                        case "VGA":
                        case "DVI":
                        case "TYPE4":
                            saveLightType = "*";
                            break;
                        case "HDMI":
                            saveLightType = "h";
                            break;
                    }
                    // "\\g" is one backslash and g. "matrix19:HDMI" with address 1 and saveMode 3
                    // gives \g19h01p1o03@. with the two numbers padded to two digits.
                    saveCommand = "\\g19" + saveLightType + matrixAddr.ToString().PadLeft(2, '0') + "p1o" + saveMode.ToString().PadLeft(2, '0') + "@.";
                    break;
            }

            // For an unrecognized name this is the empty string set above, and isHex keeps its
            // value from the previous call.
            return saveCommand;
        }

        /// <summary>
        /// 輸出讀取信號
        /// </summary>
        /// <param name="matrixName">矩陣英文名稱</param>
        /// <param name="matrixAddr">矩陣通訊位址</param>
        /// <param name="recallMode">預設讀取分配指定號碼</param>
        /// <param name="matrixType">輸入出資訊類型(AV,VGA,DVi,HDMI,RGB,YPBPR)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string matrixRecallPlan(string matrixName, int matrixAddr, int recallMode, string matrixType = "AV")
        {
            //讀取命令
            try { matrixType = matrixName.Split(':')[1]; } catch { }
            // Same name:type split as in matrixSavePlan. The branches below build the same frames
            // with each save opcode replaced by a recall one.
            try { matrixName = matrixName.Split(':')[0]; } catch { }

            this.commandBytes = new byte[1024];
            this.checkSum = 0;
            recallCommand = string.Empty;
            switch (matrixName.ToLower().Trim())
            {
                case "*av":
                case "*vid":
                    isHex = false;
                    // Differs from the save form only in "01 00" in place of "01 01".
                    recallCommand = "+#CFG FE 01 00 " + recallMode.ToString().PadLeft(2, '0') + "\\n";
                    break;
                case "savepreset*u":
                    isHex = false;
                    recallCommand = "*recallpreset*u" + recallMode.ToString();
                    break;
                case "*sz":
                    isHex = true;
                    commandBytes[0] = 0xC5;
                    commandBytes[1] = 0xB1;
                    commandBytes[2] = (byte)matrixAddr;
                    commandBytes[3] = 0xA2;
                    commandBytes[4] = 0x03;
                    // 0x11 here replaces the save frame's 0x10; the header-collision rule below is
                    // unchanged. Address 1 with recallMode 1 sums to 1+162+3+17+0+0 = 183 (0xB7),
                    // while address 1 with recallMode 15 sums to 197 and is sent as 0xA3.
                    commandBytes[5] = 0x11;
                    commandBytes[6] = 0x00;
                    commandBytes[7] = (byte)(recallMode - 1);
                    for (int i = 2; i < 8; i++)
                    {
                        checkSum += commandBytes[i];
                    }
                    if (checkSum == 0xC5)
                    {
                        checkSum = 0xA3;
                    }
                    commandBytes[8] = checkSum;
                    recallCommand = this.toHexString(commandBytes, 0, 9);
                    break;
                case "fa":
                case "matrix1":
                case "matrix2":
                    isHex = true;
                    commandBytes[0] = 0x96;
                    if (matrixName.ToLower() == "matrix2")
                    { //ba > 0xba hex[186]
                        commandBytes[0] = 0xba;
                    }
                    commandBytes[1] = (byte)matrixAddr;
                    // Recall opcode 0x15, where save uses 0x11. For matrix2, address 1 and
                    // recallMode 1: 186+1+21+3+0+1 = 212, giving "BA 01 15 03 00 01 D4 ".
                    commandBytes[2] = 0x15;
                    commandBytes[3] = 0x03;
                    commandBytes[4] = 0x00;
                    commandBytes[5] = (byte)recallMode;
                    commandBytes[6] = 0x00;
                    for (int i = 0; i < 6; i++)
                    {
                        checkSum += commandBytes[i];
                    }
                    commandBytes[6] = checkSum;
                    recallCommand = this.toHexString(commandBytes, 0, 7);
                    break;
                case "matrix3":
                    commandBytes[0] = 0x23;
                    commandBytes[1] = (byte)(65 + matrixAddr);
                    commandBytes[2] = 0x00;
                    commandBytes[3] = 0x01;
                    // Recall opcode 7, where save uses 6; the preset is again sent minus one.
                    commandBytes[4] = 0x07;
                    commandBytes[5] = (byte)(recallMode - 1);
                    commandBytes[6] = 0xFF;
                    isHex = true;
                    recallCommand = this.toHexString(commandBytes, 0, 7);
                    break;
                case "matrix3*hdavc":
                    commandBytes[0] = 0x7B;
                    commandBytes[1] = 0x7B;
                    // Recall opcode 3, where save uses 2. With recallMode 1 the sum is 501, so the
                    // checksum is 501 − 256 = 245 (0xF5).
                    commandBytes[2] = 0x03;
                    commandBytes[3] = 0x01;
                    commandBytes[4] = (byte)recallMode;
                    commandBytes[6] = 0x7D;
                    commandBytes[7] = 0x7D;
                    commandBytes[5] = (byte)(commandBytes[0] + commandBytes[1] + commandBytes[2] + commandBytes[3] + commandBytes[4] + commandBytes[6] + commandBytes[7]);
                    isHex = true;
                    recallCommand = this.toHexString(commandBytes, 0, 8);
                    break;
                case "*uxdv":
                case "matrix4":
                case "matrix5":
                    isHex = false;
                    string rgbCommand = recallMode.ToString() + "#RGBB " + matrixAddr.ToString() + "\\n";
                    if (matrixName.ToLower() == "matrix4" || matrixName.ToLower() == "matrix5")
                    {
                        rgbCommand = "#" + rgbCommand + "\\n";
                    }
                    recallCommand = rgbCommand;
                    break;
                case "matrix6":
                case "matrix7":
                case "matrix8":
                case "matrix9":
                case "matrix10":
                case "matrix11":
                case "matrix12":
                case "matrix13":
                case "matrix14":
                case "matrix15":
                case "matrix16":
                    isHex = false;
                    string cfgSuffix = "";

                    switch (matrixName.ToLower())
                    {
                        case "matrix6":
                        case "matrix7":
                        case "matrix8":
                        case "matrix10":
                        case "matrix11":
                        case "matrix12":
                        case "matrix13":
                        case "matrix15":
                            // The recall suffix uses FE 20 where the save suffix uses FE 40.
                            cfgSuffix = "#CFG FE 20\n";
                            break;
                        case "matrix14":
                            cfgSuffix = "#CFG FE 20\n" + '\n';
                            break;
                        case "matrix9":
                        case "matrix16":
                            cfgSuffix = "";
                            break;
                    }
                    string recallPrefix = "+#RGBB";
                    // Only matrix12 gets the extra leading #. matrix6 with recallMode 3 gives
                    // "+#RGBB3#CFG FE 20" and a line feed; matrix12 gives "#+#RGBB3#CFG FE 20" and
                    // a line feed.
                    if (matrixName.ToLower() == "matrix12")
                    {
                        recallPrefix = "#+#RGBB";
                    }
                    recallCommand = recallPrefix + recallMode.ToString() + cfgSuffix;
                    break;
                case "matrix17":
                case "matrix18":
                    isHex = false;
                    recallCommand = "#" + matrixAddr.ToString() + "::" + recallMode.ToString() + "\\n";
                    break;
                case "matrix19":
                case "matrix20":
                    isHex = false;
                    string recallLightType = "*";
                    switch (matrixType)
                    {
                        case "AV":
                        case "VID":
                        case "TYPE2":
                        case "TYPE3":
                            recallLightType = "v";
                            break;
                        case "VGA":
                        case "DVI":
                        case "TYPE4":
                            recallLightType = "*";
                            break;
                        case "HDMI":
                            recallLightType = "h";
                            break;
                    }
                    // Same layout as the save form, with r1o in place of p1o.
                    recallCommand = "\\g19" + recallLightType + matrixAddr.ToString().PadLeft(2, '0') + "r1o" + recallMode.ToString().PadLeft(2, '0') + "@.";
                    break;
                case "matrix22":
                    isHex = false;
                    // Uses #GRPS where the save command uses #GRPW.
                    recallCommand = "#GRPS" + recallMode.ToString().PadLeft(3, '0') + "1\\n";
                    break;
                case "matrix26":
                case "matrix27":
                    isHex = true;
                    // Opcode 06, where the save template uses 05.
                    commandBytes = new byte[] { 0xff, 0x00, 0x06, 0x00, 0x00, 0xaa };
                    commandBytes[1] = (byte)matrixAddr;
                    commandBytes[3] = (byte)recallMode;
                    recallCommand = this.toHexString(commandBytes, 0, 6);
                    break;
            }

            // Empty for an unknown name, as in matrixSavePlan.
            return recallCommand;
        }

        /// <summary>
        /// Linear search of the first MATRIXSUM (7) slots of matrixAddIndex for an exact,
        /// case-sensitive match. It returns the first matching index, or 7 when nothing matches.
        /// Because string == treats two nulls as equal, a null argument finds the first null slot.
        /// </summary>
        public int returnEqualIdx(string cpStr)
        {
            int idx = MATRIXSUM;
            for (int i = 0; i < MATRIXSUM; i++)
            {
                if (this.matrixAddIndex[i] == cpStr)
                {
                    idx = i;
                    break;
                }
            }
            return idx;
        }

        /// <summary>
        /// Returns the first of slots 0 to 6 in matrixAddIndex that is null or empty; a result of 7
        /// means none of those seven is free.
        /// </summary>
        public int returnEmptyIdx()
        {
            int idx = MATRIXSUM;
            for (int i = 0; i < MATRIXSUM; i++)
            {
                if (this.matrixAddIndex[i] == null || this.matrixAddIndex[i] == string.Empty)
                {
                    idx = i;
                    break;
                }
            }
            return idx;
        }

        /// <summary>
        /// Maps a trimmed, lower-cased alias to MxType, so " VGAv " gives VGA and "ypbpr_v" gives
        /// YPBPR. Any other text returns MxType.sum, which serves as the not-found value.
        /// </summary>
        public MxType returnMatrixType(string sourStr)
        {
            MxType resultType = MxType.sum;
            switch (sourStr.Trim().ToLower())
            {
                case "av":
                case "avsw":
                case "avsb":
                case "avtp":
                case "av2":
                    resultType = MxType.AV;
                    break;
                case "vga":
                case "vgav":
                    resultType = MxType.VGA;
                    break;
                case "dvi":
                    resultType = MxType.DVI;
                    break;
                case "hdmi":
                    resultType = MxType.HDMI;
                    break;
                case "rgb":
                case "rgbv":
                    resultType = MxType.RGB;
                    break;
                case "ypbpr":
                case "ypbpr_v":
                    resultType = MxType.YPBPR;
                    break;
                case "else":
                    resultType = MxType.ELSE;
                    break;
            }
            return resultType;
        }

        #region -- 輔助 method --
        /// <summary>
        /// 回傳 16 進制字串
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string toHexString(byte[] bytes, int index, int length)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 3);
            // Copies length bytes starting at index into buf; every caller in this class passes
            // index 0, so buf holds the first length bytes of the frame.
            byte[] buf = new byte[length];
            int end = index + length;
            for (int i = index; i < end; i++)
            {
                buf[i] = bytes[index]; index++;
            }
            foreach (byte b in buf)
            {
                // Each byte becomes lowercase hex, zero-padded to two digits and followed by one
                // space. 0x0A becomes "0a ", and the result always ends in a trailing space.
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            // Upper-cased at the end, so a 9-byte frame gives 27 characters such as "C5 B1 01 …".
            return sb.ToString().ToUpper();
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] toBytes(string text)
        {
            // Encoding.Default depends on the runtime: the system ANSI code page on .NET
            // Framework, and UTF-8 on .NET Core and later.
            return System.Text.Encoding.Default.GetBytes(text);
        }

        #endregion

        /// <summary>
        /// 命令種類，設計為 : 對應不同串口傳遞方式
        /// </summary>
        public enum MxType
        {
            /// <summary>
            /// Values 0 to 6 follow the order of MatrixTypeS, so (int)type indexes that array. sum
            /// (7) lies past its end and is what returnMatrixType and stuMxInfo use for an unset or
            /// unrecognized type.
            /// </summary>
            AV = 0,
            VGA = 1,
            DVI = 2,
            HDMI = 3,
            RGB = 4,
            YPBPR = 5,
            ELSE = 6,
            sum = 7,
        }

        /// <summary>
        /// 矩陣設定資訊
        /// </summary>
        public struct stuMxInfo
        {
            public string mxName;
            public int mxAddress;
            public int mxInputSum;
            public int mxOutputSum;
            public int[] mxInputAry;
            public string[] mxInputStrAry;
            public string[] mxOutputStrAry;
            public int[,] mxInputPlanAry;
            public int[] mxOutputAry;
            public int[] mxOutputMap;
            public int mxDelayTime;
            public MxType mxType;
            public string mxSwitchSourType;
            public bool mxEnable;
            public SerialPort mxComPort;
            public string mxPortName;
            public string mxPortBaud;

            /// <summary>
            /// 實列初始化，必須帶入期望 INPUT | OUTPUT 的最大陣列數。
            /// </summary>
            public stuMxInfo(int SUM)
            {
                // The arrays are sized by SUM: one int and one string slot per input and per
                // output, plus a SUM × SUM plan table. stuMxInfo(8) gives 8-element arrays and an
                // 8 × 8 table.
                this.mxName = string.Empty;
                this.mxAddress = 0x00;

                this.mxInputSum = SUM;
                this.mxOutputSum = SUM;

                this.mxDelayTime = 10;
                // MxType.sum marks the type as not yet chosen.
                this.mxType = MxType.sum;
                this.mxSwitchSourType = string.Empty;
                this.mxEnable = false;
                this.mxComPort = null;

                this.mxInputAry = new int[SUM];
                this.mxOutputAry = new int[SUM];
                this.mxOutputMap = new int[SUM];

                this.mxInputStrAry = new string[SUM];
                this.mxOutputStrAry = new string[SUM];

                this.mxInputPlanAry = new int[SUM, SUM];

                this.mxPortName = string.Empty;
                this.mxPortBaud = string.Empty;
            }
        }

        /* 結構化成員宣告 */
        public string[] matrixNAME = {  "QUERY", "savepreset*u", "*savepreset*u", "*savepreset*z", "*s", "*f*s",
                                        "none", "matrix1", "matrix2", "uxgvw*s", "matrix5",
                                        "matrix6", "matrix7", "matrix8", "matrix9", "matrix10",
                                        "matrix11", "matrix12", "matrix13", "matrix14", "matrix15",
                                        "matrix16", "matrix17", "matrix18", "matrix19", "matrix20",
                                        "matrix21", "matrix22", "matrix23", "matrix24", "matrix25",
                                        "matrix26", "none", "recallpreset*u", "*recallpreset*u", "*recallpreset*z",
                                        "recallpreset*u", "recallpreset*u", "*recallpreset*z", "*input", "*input*f",
                                        "*uxsxsa*f*s", "*uxsxsa*f*p", "else", "RGB*u", "SXGA*u",
                                        "matrix27", "matrix28", "matrix29", "matrix30", "matrix31",
                                        "matrix32",
                                     };
        public int matrixIndex = 0;
        /* 結構化成員宣告 */
        public string[] matrixAddIndex = new string[MATRIXSUM + 1];
        /* 結構化成員宣告 */
        public int[] matrixDelIndex = new int[MATRIXSUM + 1];
        public int MatrixInput = 0;

        /// <summary>
        /// 關聯到執行緒之間的橋梁，資料來源類型。(AV/VGA)
        /// </summary>
        public string swSourceType;
        /// <summary>
        /// Same order as MxType values 0 to 6.
        /// </summary>
        public string[] MatrixTypeS = { "AV", "VGA", "DVI", "HDMI", "RGB", "YPBPR", "ELSE" };

        /// <summary>
        /// 矩陣資訊列表
        /// </summary>
        public stuMxInfo[] mxInfoList = new stuMxInfo[MATRIXSUM];
    }
}
