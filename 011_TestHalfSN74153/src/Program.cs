/*
 * Drives one half of an SN74153 multiplexer through a fixed test sequence. Eight connectors are
 * created, each gets a probe, and all are passed together to an H_SN74153. The data inputs C0 to
 * C3 are loaded as 0, 1, 1, 0 while G is 1. G is then switched to 0, and the four combinations of
 * B and A are applied in turn.
 */
using System;
using ConstraintsLib;
using HalfSN74153;

namespace TestHalfSN74153 {
    class Program {
        
        static void Main(string[] args) {

            Connector[] connectorArray = new Connector[8];
            Probe[] probeArray = new Probe[8];
            GenSym conSym = new GenSym("C");
            H_SN74153 sn74153;
            
            // Q is passed to every SetValue and ForgetValue call, so one user both sets and
            // retracts each value.
            User Q = new User();

            connectorArray[(int)h74153signal.G] = new Connector("G");
            // C0 through C3 get generated names, and this loop reaches each of them by stepping
            // through their enum values.
            for (int i = (int)h74153signal.C0; i <= (int)h74153signal.C3; ++i) connectorArray[i] = new Connector(conSym.next());
            connectorArray[(int)h74153signal.B] = new Connector("B");
            connectorArray[(int)h74153signal.A] = new Connector("A");
            connectorArray[(int)h74153signal.Y] = new Connector("Y");



            for (int i = 0; i < 8; i ++) probeArray[i] = new Probe(connectorArray[i]);
            sn74153 = new H_SN74153(connectorArray);

            Console.WriteLine("\nTesting half of SN74153 multiplexer\n");
           
            connectorArray[(int)h74153signal.G].SetValue(1, Q);
            Console.WriteLine();
                                           
            connectorArray[(int)h74153signal.C0].SetValue(0, Q);

            connectorArray[(int)h74153signal.C1].SetValue(1, Q);

            connectorArray[(int)h74153signal.C2].SetValue(1, Q);

            connectorArray[(int)h74153signal.C3].SetValue(0, Q);

            Console.WriteLine();
               
            
            connectorArray[(int)h74153signal.G].ForgetValue(Q);
            connectorArray[(int)h74153signal.G].SetValue(0, Q);
            Console.WriteLine();

            for (int k= 0; k <2; k ++)  {
                connectorArray[(int)h74153signal.B].SetValue(k, Q);

                for (int j= 0; j <2; j ++)  {
                    connectorArray[(int)h74153signal.A].SetValue(j, Q);
                    // A is forgotten right after it is set, and B after its inner loop, so the
                    // next pass starts from a connector with no value.
                    connectorArray[(int)h74153signal.A].ForgetValue(Q);
                    Console.WriteLine();
                }
                connectorArray[(int)h74153signal.B].ForgetValue(Q);
            }
            Console.WriteLine();
        }
    }
}
