/*
 * Drives the ConvertAssembly window through reflection. Each test puts text into the private input
 * box and invokes the private convert click handler. It then checks the binary lines left in the
 * output box, the text of any dialogs the click opened, and the data file on disk. xUnit builds a
 * new instance, and so a new form, for every test, and Dispose removes the data file afterwards. A
 * full expected line is 18 bits: a six-bit opcode followed by operand fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ConvertAssembly.Tests
{
    public class ConvertAssemblyTests : IDisposable
    {
        /// <summary>
        /// Dispose deletes this file after every test, and the empty-input test checks that it was
        /// never created.
        /// </summary>
        private const string DataFile = "C:\\DataRamVLSI\\data.txt";
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // Built as Program.Main builds it.
        private readonly ConvertAssembly form = new ConvertAssembly();

        /// <summary>
        /// File.Delete does not throw when the file is absent, so tests that never save still clean
        /// up without failing.
        /// </summary>
        public void Dispose()
        {
            form.Dispose();
            File.Delete(DataFile);
        }

        private T Control<T>(string name)
        {
            // GetField returns null for an unknown name, so a renamed control fails here with a
            // NullReferenceException, and a wrong T fails the cast.
            return (T)typeof(ConvertAssembly).GetField(name, Private).GetValue(form);
        }

        /// <summary>
        /// Types the input, clicks "Nạp dữ liệu" and returns the messages of the dialogs it opened,
        /// each closed by a timer since MessageBox.Show waits for the user.
        /// </summary>
        private List<string> Click(string input)
        {
            var shown = new List<string>();
            // This is the Windows Forms timer, so Tick runs on the UI thread. MessageBox.Show
            // pumps messages while it waits, which lets Tick close the dialog and the click
            // handler return.
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The text is read from each open form's private field before Close, so the
                    // message is recorded even though the dialog is dismissed.
                    shown.Add((string)dialog.GetType().GetField("msgbox_text", Private).GetValue(dialog));
                    dialog.Close();
                }
            };
            Control<RichTextBox>("rtxInput").Text = input;
            timer.Start();
            try
            {
                // The handler runs synchronously with a null sender, so every dialog it shows has
                // been opened and closed before Invoke returns.
                typeof(ConvertAssembly).GetMethod("btnConvert_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                // Disposing in finally stops the timer even when the handler throws, so it cannot
                // close dialogs belonging to a later test.
                timer.Dispose();
            }
            return shown;
        }

        private string[] Output()
        {
            // RemoveEmptyEntries drops blanks such as the one a trailing newline would leave, so
            // only encoded lines are compared.
            return Control<RichTextBox>("rtxOutput").Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void StartBuildsTheWindow()
        {
            Assert.Equal("ConvertAssembly", form.Text);
            Assert.NotNull(form.Icon);
            Assert.Equal("MCU 8 bits", Control<Label>("Input").Text);
            Assert.Equal("Binary", Control<Label>("label1").Text);
            Assert.Equal("Nạp dữ liệu", Control<Button>("btnConvert").Text);
        }

        [Fact]
        public void ConvertWritesOneBinaryLineEachStatement()
        {
            // "lw 20 \nr12" spans a line break yet still encodes in one piece: opcode 000000, then
            // 00010100 for 20, then 1100 for r12.
            Assert.Empty(Click("add r1 r2 r3;\nlw 20 \nr12;jmp 5;"));
            Assert.Equal(new[] { "010001000100100011", "000000000101001100", "110000000000000101" }, Output());
        }

        [Fact]
        public void SaveReplacesTheDataFileWithTheOutput()
        {
            Click("add r1 r2 r3;\nsub r4 r5 r6;");
            Click("jmp 5;");
            // Only the second conversion's line remains, followed by one empty line, so saving
            // replaces the file instead of appending to it.
            Assert.Equal(new[] { "110000000000000101", "" }, File.ReadAllLines(DataFile));
        }

        [Fact]
        public void EmptyInputAsksForCodeAndWritesNothing()
        {
            Assert.Equal(new[] { "Xin nhập vào lệnh MIPS" }, Click(""));
            Assert.False(File.Exists(DataFile));
        }

        [Theory]
        [InlineData("add r1 r2 r16;", "Thanh ghi r0 - r15", "01000100010010")]
        [InlineData("lw 256 r1;", "Thanh ghi RS1 vượt quá giá trị", "0000000001")]
        [InlineData("lw x r1;", "Thanh ghi RS1 lỗi cú pháp", "0000000001")]
        [InlineData("cmp r4 5;", "Thanh ghi r0 - r15", "01000001000000")]
        [InlineData("lw 20 5;", "Thanh ghi r0 - r15", "00000000010100")]
        public void BadOperandShowsItsMessageAndShortensTheLine(string input, string message, string line)
        {
            // For example, "add r1 r2 r16" keeps 010001, 0001 and 0010 but has no field for r16,
            // leaving 14 bits.
            Assert.Equal(new[] { message }, Click(input));
            Assert.Equal(new[] { line }, Output());
        }

        [Theory]
        [InlineData("and r1 r2 r3;", "100000")]
        [InlineData("sub r1 r2 r3;", "010010")]
        [InlineData("or r1 r2 r3;", "100001")]
        [InlineData("xor r1 r2 r3;", "100010")]
        public void OpcodeFollowsTheMnemonic(string input, string opcode)
        {
            Click(input);
            // 000100100011 is r1, r2 and r3 at four bits each, so only the opcode differs between
            // cases.
            Assert.Equal(opcode + "000100100011", Output().Single());
        }

        [Theory]
        [InlineData("cmp r4 r5;", "010000010000000101")]
        [InlineData("not r6 r7;", "100011011000000111")]
        [InlineData("jmp r3;", "110000000000000011")]
        [InlineData("jnz 5;", "110100000000000101")]
        [InlineData("add r1 2 r3;", "010001000100100011")]
        public void OperandForms(string input, string line)
        {
            // "add r1 2 r3" expects the same line as "add r1 r2 r3", so a bare number in a
            // register position encodes like that register.
            Assert.Empty(Click(input));
            Assert.Equal(new[] { line }, Output());
        }

        [Theory]
        [InlineData("lw 5 r1;", "000000000001010001")]
        [InlineData("lw 40 r1;", "000000001010000001")]
        [InlineData("lw 100 r1;", "000000011001000001")]
        [InlineData("lw 200 r1;", "000000110010000001")]
        public void LwAddressIsPaddedToEightBits(string input, string line)
        {
            Click(input);
            // For example, 40 becomes 00101000, placed between opcode 000000 and r1's 0001.
            Assert.Equal(new[] { line }, Output());
        }
    }
}
