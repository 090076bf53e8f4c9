/*
 * Registers matrices named on the command line into a matrixProtocolCls table, then prints the
 * save and recall command for each one. Arguments come in triples of name, address and preset. A
 * first pass fills free slots, and a second pass finds each name again by lookup, so only names
 * that were actually stored get output.
 */
using System;

namespace mkMatrixProtocol
{
    /// <summary>
    /// 範例：dotnet run --project example -- NAME[:TYPE] ADDRESS PRESET [...]
    /// Registers each matrix in the table, then prints its save and recall commands.
    /// Line feeds inside a command are shown as &lt;LF&gt;.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Anything other than whole triples is rejected here, so the args[i + 1] and args[i +
            // 2] reads below stay in range.
            if (args.Length == 0 || args.Length % 3 != 0)
            {
                Console.WriteLine("usage: NAME[:TYPE] ADDRESS PRESET [NAME[:TYPE] ADDRESS PRESET ...]");
                return;
            }
            matrixProtocolCls protocol = new matrixProtocolCls();
            for (int i = 0; i < args.Length; i += 3)
            {
                // MATRIXSUM doubles as the "no free slot" sentinel, so a full table skips the name
                // instead of indexing out of range.
                int idx = protocol.returnEmptyIdx();
                if (idx == matrixProtocolCls.MATRIXSUM)
                {
                    Console.WriteLine("table full: " + args[i] + " not added");
                    continue;
                }
                string[] nameParts = args[i].Split(':');
                matrixProtocolCls.stuMxInfo mxInfo = new matrixProtocolCls.stuMxInfo(matrixProtocolCls.MATRIXSUM);
                // The whole argument is stored as the name, ":TYPE" suffix included. The type is
                // parsed separately, with "AV" as the default when no suffix is given.
                mxInfo.mxName = args[i];
                mxInfo.mxAddress = int.Parse(args[i + 1]);
                mxInfo.mxType = protocol.returnMatrixType(nameParts.Length > 1 ? nameParts[1] : "AV");
                // Writing the name into matrixAddIndex marks the slot as used, so the next
                // returnEmptyIdx call moves past it.
                protocol.matrixAddIndex[idx] = args[i];
                protocol.mxInfoList[idx] = mxInfo;
            }
            for (int i = 0; i < args.Length; i += 3)
            {
                int idx = protocol.returnEqualIdx(args[i]);
                // Names dropped because the table was full are not found here and print nothing.
                if (idx == matrixProtocolCls.MATRIXSUM)
                {
                    continue;
                }
                matrixProtocolCls.stuMxInfo mxInfo = protocol.mxInfoList[idx];
                int preset = int.Parse(args[i + 2]);
                // The sum value is printed as "sum" instead of being used as an index into
                // MatrixTypeS.
                string typeName = mxInfo.mxType == matrixProtocolCls.MxType.sum ? "sum" : protocol.MatrixTypeS[(int)mxInfo.mxType];
                string saveCommand = protocol.matrixSavePlan(mxInfo.mxName, mxInfo.mxAddress, preset);
                // isHex is read right after the save call, because the recall call below
                // overwrites it.
                bool saveIsHex = protocol.isHex;
                string recallCommand = protocol.matrixRecallPlan(mxInfo.mxName, mxInfo.mxAddress, preset);
                // Only real newline characters become <LF>. A literal backslash-n in a command is
                // printed unchanged.
                Console.WriteLine("slot " + idx + " " + mxInfo.mxName + " " + typeName
                    + " save \"" + saveCommand.Replace("\n", "<LF>") + "\" hex=" + saveIsHex
                    + " recall \"" + recallCommand.Replace("\n", "<LF>") + "\" hex=" + protocol.isHex);
            }
        }
    }
}
