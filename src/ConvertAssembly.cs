/*
 * Turns assembly-style statements typed into rtxInput into lines of binary text in rtxOutput, then
 * saves those lines to a fixed text file. A click on btnConvert resets the shared state. Command
 * then splits the input into ';'-terminated statements stored in mList. PCommand walks that list,
 * writing a 6-bit opcode per statement and letting SubReg append the operand bits through PReg and
 * DectoBinary. rtxOutput is the only buffer for the result, so the click handler reads it back
 * afterwards and writes each line to the file.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ConvertAssembly
{
    public partial class ConvertAssembly : Form
    {
        /// <summary>
        /// Each conversion replaces this file's contents; the constructor creates its folder so
        /// that the FileStream in btnConvert_Click can create the file.
        /// </summary>
        private static String path = "C:\\DataRamVLSI\\data.txt"; // đường dẫn file

        /// <summary>
        /// Static scratch slot for the statement being cut out in Command; it is reset right after
        /// each use and on every click.
        /// </summary>
        private static String sCode;
        /// <summary>
        /// Holds the statements, each ending in ';', that Command fills and PCommand reads;
        /// btnConvert_Click clears it so earlier input is not converted again.
        /// </summary>
        ArrayList mList = new ArrayList();

        public ConvertAssembly()
        {
            InitializeComponent();
            // The folder is created only when the file is missing; CreateDirectory does nothing if
            // the folder already exists.
            if (!File.Exists(path))
            {
                Console.WriteLine("File" + path + "does not exist");
                System.IO.Directory.CreateDirectory("C:\\DataRamVLSI");

            }
        }

        /// <summary>
        /// Cuts the input into statements. Line breaks are removed, then each run of text ending in
        /// ';' becomes one trimmed entry of mList, with the ';' kept. For "add r1 r2 r3;\nnot r1
        /// r2;" the list gets "add r1 r2 r3;" and "not r1 r2;". Text after the last ';' is never
        /// added, and a statement may span several lines.
        /// </summary>
        private void Command(String c)
        {
            char[] cs = c.ToCharArray();
            // Counts line breaks only for the console message below; the count is not used
            // anywhere else.
            int idCommand = 0;
            for (int i = 0; i < cs.Length; i++)
            {
                if (cs[i] == '\n')
                {
                    idCommand++;
                }
            }
            Console.WriteLine("idCommand: " + idCommand);

            String[] command = c.Split('\n');
            // Joining with "" removes the line breaks but keeps any '\r'; one that starts a
            // statement is trimmed off with its leading spaces.
            StringBuilder sb = new StringBuilder(string.Join("",command));
            // Index where the current statement begins; it moves just past each ';'.
            int start = 0;
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] == ';')
                {
                    // The length i - start + 1 keeps the ';' itself, which SubReg relies on when
                    // it strips the last character of the final operand.
                    sCode = sb.ToString(start,i - start + 1).Trim();
                    mList.Add(sCode);
                    sCode = "";
                    start = i+1;
                }
            }
        }

        /// <summary>
        /// Runs the whole conversion. Empty input only shows a message; otherwise the statements
        /// are converted into rtxOutput and then saved to path.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            rtxOutput.Text = "";
            // mList is an instance field that persists between clicks, so it must be emptied
            // before Command appends to it.
            mList.Clear();
            sCode = "";
            if (!rtxInput.Text.Equals(""))
            {
                Command(rtxInput.Text);
                PCommand();
                try
                {
                    // PCommand ends every converted statement with "\n", so the last element here
                    // is an empty string and the file ends with one extra blank line.
                    String[] lines = rtxOutput.Text.Split('\n');
                    String newline = Environment.NewLine;
                    // FileMode.Create truncates an existing file, so the file holds only this
                    // conversion. A failure to open it is caught by the outer handler and shown in
                    // a message box.
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        for (int i = 0; i < lines.Length; i++)
                        {
                            try
                            {
                                // GetBytes does not emit the byte-order mark, so the file is
                                // written without one even though the encoding enables it. A
                                // failed write of one line is only logged, and the loop moves on
                                // to the next line.
                                Byte[] dat = new UTF8Encoding(true).GetBytes(lines[i]);
                                fs.Write(dat, 0, dat.Length);
                                Byte[] end = new UTF8Encoding(true).GetBytes(newline);
                                fs.Write(end, 0, end.Length);
                            }
                            catch (Exception err)
                            {
                                Console.Write(err.ToString());
                            }
                        }
                    }

                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
            }
            else
            {
                MessageBox.Show("Xin nhập vào lệnh MIPS");
            }
        }

        /// <summary>
        /// Emits one output line per statement whose text contains a known keyword: the 6-bit
        /// opcode, the operand bits from SubReg, then "\n". A statement that matches no keyword
        /// adds nothing, not even a line break.
        /// </summary>
        private void PCommand()
        {
            foreach (String sub in mList)
            {
                Console.Write(sub);
                // The checks run in this order, the first match wins, and each one searches the
                // whole statement, operands included. The "or" branch needs its guard because "or"
                // is a substring of "xor"; without it, "xor r1 r2 r3;" would get the "or" opcode.
                if (sub.Contains("add"))
                {
                    rtxOutput.AppendText("010001");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("and"))
                {
                    rtxOutput.AppendText("100000");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("sub"))
                {
                    rtxOutput.AppendText("010010");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("or") && !sub.Contains("xor"))
                {
                    rtxOutput.AppendText("100001");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("xor"))
                {
                    rtxOutput.AppendText("100010");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("lw"))
                {
                    rtxOutput.AppendText("000000");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("ldm"))
                {
                    rtxOutput.AppendText("000001");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("stm"))
                {
                    rtxOutput.AppendText("000010");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("cmp"))
                {
                    rtxOutput.AppendText("010000");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("not"))
                {
                    rtxOutput.AppendText("100011");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("jmp"))
                {
                    rtxOutput.AppendText("110000");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("jpz"))
                {
                    rtxOutput.AppendText("110001");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("jnz"))
                {
                    rtxOutput.AppendText("110100");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("jpc"))
                {
                    rtxOutput.AppendText("110010");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("jnc"))
                {
                    rtxOutput.AppendText("110011");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("sl0"))
                {
                    rtxOutput.AppendText("100100");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("sl1"))
                {
                    rtxOutput.AppendText("100101");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("sr0"))
                {
                    rtxOutput.AppendText("100110");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("sr1"))
                {
                    rtxOutput.AppendText("100111");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("rr1"))
                {
                    rtxOutput.AppendText("101000");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
                else if (sub.Contains("rrr"))
                {
                    rtxOutput.AppendText("101001");
                    SubReg(sub);
                    rtxOutput.AppendText("\n");
                }
            }
        }

        /// <summary>
        /// Appends the 4-bit code of a register written exactly as "r0" to "r15". The match is
        /// case-sensitive, and the token must not carry the ';'.
        /// </summary>
        private void PReg(String text)
        {
            switch (text)
            {
                case "r0": { rtxOutput.AppendText("0000"); break; }
                case "r1": { rtxOutput.AppendText("0001"); break; }
                case "r2": { rtxOutput.AppendText("0010"); break; }
                case "r3": { rtxOutput.AppendText("0011"); break; }
                case "r4": { rtxOutput.AppendText("0100"); break; }
                case "r5": { rtxOutput.AppendText("0101"); break; }
                case "r6": { rtxOutput.AppendText("0110"); break; }
                case "r7": { rtxOutput.AppendText("0111"); break; }
                case "r8": { rtxOutput.AppendText("1000"); break; }
                case "r9": { rtxOutput.AppendText("1001"); break; }
                case "r10": { rtxOutput.AppendText("1010"); break; }
                case "r11": { rtxOutput.AppendText("1011"); break; }
                case "r12": { rtxOutput.AppendText("1100"); break; }
                case "r13": { rtxOutput.AppendText("1101"); break; }
                case "r14": { rtxOutput.AppendText("1110"); break; }
                case "r15": { rtxOutput.AppendText("1111"); break; }
                // An unknown register appends no bits, so its line ends up shorter than the
                // others.
                default:
                    {
                        MessageBox.Show("Thanh ghi r0 - r15");
                        break;
                    }
            }
        }

        private void SubReg(String text)
        {
            // Tokens must be separated by single spaces, since each extra space adds an empty
            // token and changes which branch is taken.
            String[] substring = text.Split(' ');
            for (int i = 0; i < substring.Length; i++)
            {
                Console.WriteLine(substring[i]);
            }
            // With one operand, its ';' is stripped, and either a number or a register fills the
            // low 4 bits behind eight zero bits.
            if (substring.Length == 2) // 1 Thanh ghi
            {
                if (IsNumber(substring[1].Substring(0, substring[1].Length - 1)))
                {
                    rtxOutput.AppendText("00000000" + DectoBinary(substring[1].Substring(0, substring[1].Length - 1)));
                }
                else
                {
                    rtxOutput.AppendText("00000000");
                    PReg(substring[1].Substring(0, substring[1].Length - 1));
                }
            }
            if (substring.Length == 3)
            {
                if (substring[0].Equals("lw")) // load register from memory
                {
                    try
                    {
                        // The first "lw" operand is a plain decimal address. A non-number, or a
                        // value outside Int16, falls into the catch below and appends nothing.
                        Int16 address = Int16.Parse(substring[1]);
                        // DectoBinary gives at least four digits, and these branches add zeros so
                        // the address always takes 8 bits. For example, 20 becomes "10100" and
                        // gets "000" in front, giving "00010100". An address above 255 or below 0
                        // appends nothing and shows a message.
                        if (address >= 0 && address <= 15)
                        {
                            rtxOutput.AppendText("0000" + DectoBinary(substring[1]));
                        }
                        else if (address >= 16 && address <= 31)
                        {
                            rtxOutput.AppendText("000" + DectoBinary(substring[1]));
                        }
                        else if (address >= 32 && address <= 63)
                        {
                            rtxOutput.AppendText("00" + DectoBinary(substring[1]));
                        }
                        else if (address >= 64 && address <= 127)
                        {
                            rtxOutput.AppendText("0" + DectoBinary(substring[1]));
                        }
                        else if (address > 127 && address <= 255)
                        {
                            rtxOutput.AppendText(DectoBinary(substring[1]));
                        }
                        else
                        {
                            MessageBox.Show("Thanh ghi RS1 vượt quá giá trị");
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Thanh ghi RS1 lỗi cú pháp");
                    }

                    // The second "lw" operand is read from between its first character and the
                    // trailing ';', so "r12;" gives "12". If that is not numeric, the
                    // token minus only the ';' is looked up as a register.
                    String number = substring[2].Substring(1, substring[2].Length - 2);
                    if (IsNumber(number))
                    {
                        rtxOutput.AppendText(DectoBinary(number));
                    }
                    else
                    {
                        PReg(substring[2].Substring(0, substring[2].Length - 1));
                    }
                }
                else
                {
                    // Non-"lw" statements with two operands pass the first token, which has no
                    // ';', straight to PReg.
                    PReg(substring[1]);
                    if (substring[0].Equals("not"))
                    {
                        // For "not" the second operand loses only its ';', so a plain number such
                        // as "7;" is taken as a value.
                        if (IsNumber(substring[2].Substring(0, substring[2].Length - 1)))
                        {
                            rtxOutput.AppendText("0000" + DectoBinary(substring[2].Substring(0, substring[2].Length - 1)));
                        }
                        else
                        {
                            rtxOutput.AppendText("0000");
                            PReg(substring[2].Substring(0, substring[2].Length - 1));
                        }
                    }
                    else
                    {
                        // Other two-operand statements drop the first character as well as the
                        // ';', so "r5;" yields "5" and encodes as 0101, the same bits PReg gives
                        // for "r5". If the result is not a number, the full token without its ';'
                        // goes to PReg.
                        String number = substring[2].Substring(1, substring[2].Length - 2);

                        if (IsNumber(number))
                        {
                            rtxOutput.AppendText("0000" + DectoBinary(number));
                        }
                        else
                        {
                            rtxOutput.AppendText("0000");
                            PReg(substring[2].Substring(0, substring[2].Length - 1));
                        }
                    }
                }
            }
            // With three operands, the first must be a register, while the second and third may be
            // a register or a number. Tokens past the fourth are ignored.
            if (substring.Length >= 4) // 3 Thanh gi
            {
                PReg(substring[1]);

                if (IsNumber(substring[2]))
                {
                    rtxOutput.AppendText(DectoBinary(substring[2]));
                }
                else
                {
                    PReg(substring[2]);
                }

                // Only the last operand carries the ';', so only it is trimmed.
                String lastOperand = substring[3].Substring(0, substring[3].Length - 1);
                if (IsNumber(lastOperand))
                {
                    rtxOutput.AppendText(DectoBinary(lastOperand));
                }
                else
                {
                    PReg(lastOperand);
                }


            }
        }

        /// <summary>
        /// Returns false for an empty string, which Convert.ToInt32 would reject. Char.IsDigit also
        /// accepts Unicode digits that Convert.ToInt32 may reject.
        /// </summary>
        public static bool IsNumber(string pValue)
        {
            foreach (Char c in pValue)
            {
                if (!Char.IsDigit(c))
                    return false;
            }
            return pValue.Length > 0;
        }

        /// <summary>
        /// Converts a decimal string to binary digits padded to at least four characters: 0 gives
        /// "0000", 5 gives "0101", and 20 gives "10100".
        /// </summary>
        private static String DectoBinary(String text)
        {
            int multiplier = 1;
            int binaryNum = 0;

            // Each pass adds the lowest bit as a decimal digit at the next power of ten. For 5, it
            // adds 1, then 0 at the tens place, then 100, giving 101. The digits are held in an
            // int, so values up to 1023 (ten binary digits) fit. A negative value skips the loop
            // and yields "0000", and a non-numeric string makes Convert.ToInt32 throw.
            for (int quotient = Convert.ToInt32(text); quotient > 0; quotient /= 2)
            {
                binaryNum += (quotient % 2) * multiplier;
                multiplier *= 10;
                Console.Write(binaryNum);

            }
            String result = Convert.ToString(binaryNum);
            if (result.Length == 1)
            {
                result = "000" + result;
            }
            else if (result.Length == 2)
            {
                result = "00" + result;
            }
            else if (result.Length == 3)
            {
                result = "0" + result;
            }
            return result;
        }
    }
}
