/*
 * Reads eight input files into memory and packs them into one fixed-size image, each at the start
 * of its own equal slot, then writes that image out. Control runs straight through Main: open all
 * files, size and fill one buffer per file, copy each buffer into its slot, and write the result.
 */
using System;
using System.IO;

namespace ConsoleApplication4
{
    class Program
    {
        static void Main(string[] args)
        {
            byte[] core0;
            byte[] core1;
            byte[] core2;
            byte[] core3;
            byte[] core4;
            byte[] core5;
            byte[] core6;
            byte[] core7;
            // Paths are relative to the working directory, and FileMode.Open throws if any file is
            // missing, so nothing is written unless all eight exist.
            FileStream fs0 = File.Open("CPB_CORE0.hex", FileMode.Open);
            FileStream fs1 = File.Open("CPB_CORE1.hex", FileMode.Open);
            FileStream fs2 = File.Open("CPB_CORE2.hex", FileMode.Open);
            FileStream fs3 = File.Open("CPB_CORE3.hex", FileMode.Open);
            FileStream fs4 = File.Open("CPB_CORE4.hex", FileMode.Open);
            FileStream fs5 = File.Open("CPB_CORE5.hex", FileMode.Open);
            FileStream fs6 = File.Open("CPB_CORE6.hex", FileMode.Open);
            FileStream fs7 = File.Open("CPB_CORE7.hex", FileMode.Open);

            core0 = new byte[fs0.Length];
            core1 = new byte[fs1.Length];
            core2 = new byte[fs2.Length];
            core3 = new byte[fs3.Length];
            core4 = new byte[fs4.Length];
            core5 = new byte[fs5.Length];
            core6 = new byte[fs6.Length];
            core7 = new byte[fs7.Length];

            fs0.Read(core0, 0, (int)fs0.Length);
            fs1.Read(core1, 0, (int)fs1.Length);
            fs2.Read(core2, 0, (int)fs2.Length);
            fs3.Read(core3, 0, (int)fs3.Length);
            fs4.Read(core4, 0, (int)fs4.Length);
            fs5.Read(core5, 0, (int)fs5.Length);
            fs6.Read(core6, 0, (int)fs6.Length);
            fs7.Read(core7, 0, (int)fs7.Length);

            // 3*4*1024*1024 = 12,582,912 bytes, exactly eight slots of 512*1024*3 = 1,572,864
            // bytes each; any slot bytes not filled by an input stay zero.
            byte[] outbuf = new byte[3 * 4 * 1024 * 1024];
            Array.Copy(core0, 0, outbuf, 0, fs0.Length);
            // Slot k starts at k*1,572,864, so core3 lands at 4,718,592. An input longer than one
            // slot runs into the next slot, and the next copy then overwrites the overlap; for
            // core7 Array.Copy throws instead.
            Array.Copy(core1, 0, outbuf, (1 * 512 * 1024 * 3), fs1.Length);
            Array.Copy(core2, 0, outbuf, (2 * 512 * 1024 * 3), fs2.Length);
            Array.Copy(core3, 0, outbuf, (3 * 512 * 1024 * 3), fs3.Length);
            Array.Copy(core4, 0, outbuf, (4 * 512 * 1024 * 3), fs4.Length);
            Array.Copy(core5, 0, outbuf, (5 * 512 * 1024 * 3), fs5.Length);
            Array.Copy(core6, 0, outbuf, (6 * 512 * 1024 * 3), fs6.Length);
            Array.Copy(core7, 0, outbuf, (7 * 512 * 1024 * 3), fs7.Length);

            FileStream outfs = File.Create("CPB_ALL.hex");
            // The whole buffer is written, so the output is always 12,582,912 bytes, whatever the
            // input sizes.
            outfs.Write(outbuf, 0, outbuf.Length);
            outfs.Close();

            Console.WriteLine("hex merge complete");

        }
    }
}
