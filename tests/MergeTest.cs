/*
 * Runs the built console program in a temporary directory holding eight core files of different
 * lengths. It then checks that the program prints the completion message and writes one combined
 * file, where each core starts its own fixed-size slot and zero bytes fill the rest of the slot.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class MergeTest
{
    [Fact]
    public void LaysEachCoreAtItsSlotWithZerosAfter()
    {
        const int slot = 1572864;
        string dir = Directory.CreateTempSubdirectory().FullName;
        var cores = new byte[8][];
        for (int n = 0; n < 8; n++)
        {
            // Core n holds n*100 bytes, so core 0 is empty and its slot must be all zeros.
            cores[n] = new byte[n * 100];
            // The byte cast wraps values modulo 256: for example, n=7 and i=699 give 917, which is
            // stored as 149.
            for (int i = 0; i < cores[n].Length; i++) cores[n][i] = (byte)(n * 31 + i + 1);
            File.WriteAllBytes(Path.Combine(dir, $"CPB_CORE{n}.hex"), cores[n]);
        }

        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ConsoleApplication4.dll"))
        { WorkingDirectory = dir, RedirectStandardOutput = true };
        using var run = Process.Start(start);
        string output = run.StandardOutput.ReadToEnd();
        run.WaitForExit();

        Assert.Equal("hex merge complete", output.Trim());
        byte[] all = File.ReadAllBytes(Path.Combine(dir, "CPB_ALL.hex"));
        Assert.Equal(8 * slot, all.Length);
        for (int n = 0; n < 8; n++)
        {
            Assert.Equal(cores[n], all.AsSpan(n * slot, cores[n].Length).ToArray());
            // IndexOfAnyExcept returns -1 only when every padding byte after the core's data is
            // zero.
            Assert.Equal(-1, all.AsSpan(n * slot + cores[n].Length, slot - cores[n].Length).IndexOfAnyExcept((byte)0));
        }
        Directory.Delete(dir, true);
    }
}
