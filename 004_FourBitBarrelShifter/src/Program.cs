/*
 * Builds a four-bit barrel shifter from four half SN74153 multiplexers joined by constraint
 * connectors, then steps through all eight combinations of fill F and select lines A and B. The
 * input is fixed at 1001 and enable is held at zero. Each control is set by the user and later
 * forgotten, which clears it so the next pass can set a new value.
 */
using System;
using ConstraintsLib;

namespace FourBitBarrelShifter
{
    class Program
    {
        static void Main(string[] args)
        {
            GenSym dataInSource = new GenSym("I");
            GenSym dataOutSource = new GenSym("Y");

            Connector[] dataIn = new Connector[4];
            Connector[] dataOut = new Connector[4];

            Connector fill = new Connector("F");
            Connector enable = new Connector("G");
            Connector shift0 = new Connector("A");
            Connector shift1 = new Connector("B");

            // Holding enable at zero keeps every multiplexer enabled for the whole run.
            Constant ZERO = new Constant(0, enable);

            Probe[] pOut = new Probe[7];

            User user = new User();

            int i;

            for (i = 0; i < 4; i++)
            {
                dataIn[i] = new Connector(dataInSource.next());
                dataOut[i] = new Connector(dataOutSource.next());
            }

            // After the previous loop i is 4, so the three control probes below fill slots 4, 5
            // and 6 of the seven-slot array.
            for (i = 0; i < 4; i++)
                pOut[i] = new Probe(dataOut[i], behavior.quiet);


            pOut[i++] = new Probe(fill);
            pOut[i++] = new Probe(shift0, behavior.quiet);
            pOut[i++] = new Probe(shift1, behavior.quiet);

            // Input bits I3 to I0 read 1, 0, 0, 1.
            dataIn[3].SetValue(1, user);
            dataIn[2].SetValue(0, user);
            dataIn[1].SetValue(0, user);
            dataIn[0].SetValue(1, user);


            HalfSN74153.H_SN74153[] hSN74153 = new HalfSN74153.H_SN74153[4];

            // Each multiplexer takes its own bit followed by successively lower bits. Y3 can
            // therefore draw from any of the four inputs, while Y0 sees only I0 or fill.
            hSN74153[3] = new HalfSN74153.H_SN74153(enable, dataIn[3], dataIn[2], dataIn[1], dataIn[0], shift1, shift0, dataOut[3]);
            // Lower bits take fill, the connector F, for the positions shifted past the input.
            hSN74153[2] = new HalfSN74153.H_SN74153(enable, dataIn[2], dataIn[1], dataIn[0], fill, shift1, shift0, dataOut[2]);
            hSN74153[1] = new HalfSN74153.H_SN74153(enable, dataIn[1], dataIn[0], fill, fill, shift1, shift0, dataOut[1]);
            hSN74153[0] = new HalfSN74153.H_SN74153(enable, dataIn[0], fill, fill, fill, shift1, shift0, dataOut[0]);

            for (int f = 0; f <= 1; f++)
            {
                fill.SetValue(f, user);

                for (int a = 0; a <= 1; a++)
                {
                    shift0.SetValue(a, user);

                    for (int b = 0; b <= 1; b++)
                    {
                        // The header is printed before B is set, so any output triggered by
                        // setting B appears below it.
                        Console.WriteLine("\nF = {0}, A = {1}, B = {2}\n", f, a, b);

                        shift1.SetValue(b, user);

                        // Forgetting B right after setting it, and A and F after their inner
                        // loops, clears the user's value before the next pass assigns one.
                        shift1.ForgetValue(user);
                    }

                    shift0.ForgetValue(user);
                }

                fill.ForgetValue(user);
            }
        }
    }
}
