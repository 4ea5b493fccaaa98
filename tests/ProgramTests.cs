/*
 * Runs each sample program's entry point with the console redirected and checks that the expected
 * probe lines appear in order. Captured.Program loads an assembly by name and invokes its Main
 * through Captured.Of, which swaps Console.Out for a StringWriter around the call.
 * Captured.InOrder then scans that text for each expected run of lines. The barrel-shifter test
 * instead rebuilds each case's four-bit output from the lines itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

// Console is process-wide: the tests capture it, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Captured
    {
        public static string Of(Action run)
        {
            // The previous writer is kept so that finally can restore it even when run throws; the
            // exception still propagates and nothing is returned.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { run(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        public static string Program(string assembly)
        {
            // Main takes string[] args, so its single argument is an empty array; the target is
            // null because the entry point is static.
            return Of(() => Assembly.Load(assembly).EntryPoint.Invoke(null, new object[] { new string[0] }));
        }

        // Each expected line (or run of lines) must stand in the output after the one before it.
        public static void InOrder(string output, params string[] expected)
        {
            int at = 0;
            foreach (string lines in expected)
            {
                // A run matches only if a line break follows it, so "= 5" cannot match a line
                // ending "= 55"; the start of a run is not anchored to the start of a line.
                int found = output.IndexOf(lines.Replace("\n", Environment.NewLine) + Environment.NewLine, at);
                Assert.True(found >= 0, "not found in order: " + lines + "\n" + output);
                // The next search begins one character past this match's start, so matches must
                // start in order but may overlap.
                at = found + 1;
            }
        }
    }

    public class ProgramTests
    {
        [Fact]
        public void TestConstraintsLib_SetsContradictsForgetsAndSetsAgain()
        {
            // Int connectors print (i) and a capitalised contradiction message, and float ones
            // print (f) and a lowercase one, as the c0 and c1 lines show.
            Captured.InOrder(Captured.Program("TestConstraintsLib"),
                "probe: c0(i) = 5", "probe: c1(f) = 7.3",
                "Connector c0 *** contradiction 5 != 8", "connector c1 *** contradiction 7.3 != 45.4",
                "\tprobe: c0 = ?", "\tprobe: c1 = ?", "probe: c0(i) = 8", "probe: c1(f) = 45.4");
        }

        [Fact]
        public void TestArithmeticLib_AddsWithdrawsMultipliesAndSquares()
        {
            Captured.InOrder(Captured.Program("TestArithmeticLib"),
                "probe: y0(f) = 16.099998", "connector y0 *** contradiction 16.099998 != 33.5",
                "\tprobe: x0 = ?", "\tprobe: y0 = ?", "probe: y0(f) = 33.5", "probe: x0(f) = -7.1000004",
                "probe: z1(f) = 18.15", "probe: x2(f) = 4.2602816");
        }

        [Fact]
        public void FCtemperature_ConvertsBothWays()
        {
            Captured.InOrder(Captured.Program("FCtemperature"),
                "probe: F(f) = 32", "probe: C(f) = 0", "connector C *** contradiction 0 != 50",
                "\tprobe: F = ?", "probe: C(f) = 50", "probe: F(f) = 122");
        }

        [Fact]
        public void TestNinGatesLib_EachGateForwardAndBackward()
        {
            string output = Captured.Program("TestNinGatesLib");
            // For Nand, setting c3 to 0 forces every input to 1, c2 = 0 then gives 1, and all
            // inputs at 1 give 0.
            Captured.InOrder(output, "c1 = Not( c0 )", "probe: c0(i) = 1\nprobe: c1(i) = 0", "probe: c1(i) = 0\nprobe: c0(i) = 1");
            // gate, output set first, the inputs it fixes, a deciding input on c2, its output, output of all inputs
            foreach (var (gate, back, inputs, decide, decided, all) in new[] {
                ("And", 1, 1, 0, 0, 1), ("Or", 0, 0, 1, 1, 0), ("Nand", 0, 1, 0, 1, 0), ("Nor", 1, 0, 1, 0, 1) })
                Captured.InOrder(output, "c3 = " + gate + "( c0, c1, c2 )",
                    $"probe: c3(i) = {back}\nprobe: c0(i) = {inputs}\nprobe: c1(i) = {inputs}\nprobe: c2(i) = {inputs}",
                    $"probe: c2(i) = {decide}\nprobe: c3(i) = {decided}",
                    $"probe: c0(i) = {inputs}\nprobe: c1(i) = {inputs}\nprobe: c2(i) = {inputs}\nprobe: c3(i) = {all}");
        }

        [Fact]
        public void TestHalfSN74153_DisabledThenSelectsEachInput()
        {
            Captured.InOrder(Captured.Program("TestHalfSN74153"),
                "probe: G(i) = 1\nprobe: Y(i) = 0", "probe: G(i) = 0",
                "probe: B(i) = 0\nprobe: A(i) = 0\nprobe: Y(i) = 0", "probe: A(i) = 1\nprobe: Y(i) = 1",
                "probe: B(i) = 1\nprobe: A(i) = 0\nprobe: Y(i) = 1", "probe: A(i) = 1\nprobe: Y(i) = 0");
        }

        [Fact]
        public void TestFullSN74153_EachHalfFollowsItsOwnSelects()
        {
            Captured.InOrder(Captured.Program("TestFullSN74153"),
                "B0 = 0, A0 = 0, B1 = 1, A1 = 1\nprobe: Output0(i) = 0\nprobe: Output1(i) = 0",
                "B0 = 0, A0 = 1, B1 = 1, A1 = 0\nprobe: Output0(i) = 1\nprobe: Output1(i) = 0",
                "B0 = 1, A0 = 0, B1 = 0, A1 = 1\nprobe: Output0(i) = 1\nprobe: Output1(i) = 1",
                "B0 = 1, A0 = 1, B1 = 0, A1 = 0\nprobe: Output0(i) = 0\nprobe: Output1(i) = 0");
        }

        [Fact]
        public void FredkinGate_ConservativeAnd()
        {
            Captured.InOrder(Captured.Program("FredkinGate"),
                "a = 0, b = 0", "probe: ab(i) = 0", "a = 0, b = 1", "probe: ab(i) = 0", "a = 1, b = 1", "probe: ab(i) = 1",
                "a = 1, b = 0", "probe: ab(i) = 0", "a = 1, ab = 1", "probe: b(i) = 1");
        }

        [Fact]
        public void FourBitBarrelShifter_ShiftsLeftAndFills()
        {
            // Quiet probes print only new values, so each output keeps the last one printed; a
            // case ends at the first line that is neither an output nor B.
            var y = new char[4];
            var got = new List<string>();
            string shift = null;
            foreach (string line in Captured.Program("FourBitBarrelShifter").Split(Environment.NewLine))
            {
                // The digit sits at index 8, just after "probe: Y", and the value is the last
                // character, so indices and values must be single digits.
                if (line.StartsWith("probe: Y")) y[line[8] - '0'] = line[^1];
                else if (shift != null && line != "" && !line.StartsWith("probe: B"))
                {
                    // Outputs are appended high bit first, so Y3 = 0, Y2 = 1, Y1 = 0, Y0 = 0 is
                    // recorded as 0100.
                    got.Add(shift + " " + y[3] + y[2] + y[1] + y[0]);
                    shift = null;
                }
                // This check runs after the closing check, so one F line both ends the previous
                // case and starts the next. The last case is recorded only if some nonblank line
                // that is not a Y or B probe follows it.
                if (line.StartsWith("F = ")) shift = line;
            }
            Assert.Equal(new[] {
                "F = 0, A = 0, B = 0 1001", "F = 0, A = 0, B = 1 0100", "F = 0, A = 1, B = 0 0010", "F = 0, A = 1, B = 1 1000",
                "F = 1, A = 0, B = 0 1001", "F = 1, A = 0, B = 1 0111", "F = 1, A = 1, B = 0 0011", "F = 1, A = 1, B = 1 1111" }, got);
        }
    }
}
