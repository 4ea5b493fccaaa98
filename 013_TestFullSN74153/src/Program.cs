/*
 * Drives a dual SN74153 multiplexer through four select cases and prints each case's select bits
 * ahead of the two output probes. Sixteen connectors, indexed and named by MultiplexerSignal, are
 * wired into DualMultiplexer. The data and enables are set once, and each case then sets the four
 * selects and forgets them again.
 */
using System;
using ConstraintsLib;
using FullSN74153;

namespace TestFullSN74153 {
    class Program {

        static void Main(string[] args) {

            // Slot order is what DualMultiplexer receives: the MultiplexerSignal order.
            Connector[] connectorArray = new Connector[16];
            for (int i = 0; i < 16; i ++) connectorArray[i] = new Connector(((MultiplexerSignal)i).ToString());
            Probe out0 = new Probe(connectorArray[(int)MultiplexerSignal.Output0]);
            Probe out1 = new Probe(connectorArray[(int)MultiplexerSignal.Output1]);
            User Q = new User();
            DualMultiplexer dual = new DualMultiplexer(connectorArray);

            Console.WriteLine("\nTesting dual SN74153 multiplexer\n");

            // Data0-Data3 hold 0110 and Data4-Data7 hold 0100; both enables are held low.
            int[] data = { 0, 1, 1, 0, 0, 1, 0, 0 };
            for (int i = 0; i < 8; i ++) connectorArray[(int)MultiplexerSignal.Data0 + i].SetValue(data[i], Q);
            connectorArray[(int)MultiplexerSignal.Enable0].SetValue(0, Q);
            connectorArray[(int)MultiplexerSignal.Enable1].SetValue(0, Q);

            // The second half counts its selects down while the first half counts up.
            for (int k = 0; k < 4; k ++) {
                // The header is printed before the selects are set, so it comes ahead of the probe
                // lines for this case. For k = 2, B0 = 1 and A0 = 0 pick Data2 = 1, while B1 = 0
                // and A1 = 1 pick Data5 = 1, so both outputs read 1.
                Console.WriteLine("\nB0 = {0}, A0 = {1}, B1 = {2}, A1 = {3}", k / 2, k % 2, (3 - k) / 2, (3 - k) % 2);
                connectorArray[(int)MultiplexerSignal.SelectB0].SetValue(k / 2, Q);
                connectorArray[(int)MultiplexerSignal.SelectA0].SetValue(k % 2, Q);
                connectorArray[(int)MultiplexerSignal.SelectB1].SetValue((3 - k) / 2, Q);
                connectorArray[(int)MultiplexerSignal.SelectA1].SetValue((3 - k) % 2, Q);
                // Forgetting the selects lets the next case's values be accepted rather than
                // reported as contradictions of the held ones.
                for (int s = (int)MultiplexerSignal.SelectB0; s <= (int)MultiplexerSignal.SelectA1; s ++) connectorArray[s].ForgetValue(Q);
            }
            Console.WriteLine();
        }
    }
}
