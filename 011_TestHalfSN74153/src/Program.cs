using System;
using ConstraintsLib;
using HalfSN74153;

namespace TestHalfSN74153 {
    class Program {
        
        static void Main(string[] args) {

            // Slot order is what H_SN74153 receives: 0 enable G, 1-4 data inputs, 5 select B, 6
            // select A, 7 output Y.
            Connector[] connectorArray = new Connector[8];
            Probe[] probeArray = new Probe[8];
            GenSym conSym = new GenSym("C");
            H_SN74153 sn74153;
            
            User Q = new User();

            connectorArray[0] = new Connector("G");
            for (int i = 1; i < 5; ++i) connectorArray[i] = new Connector(conSym.next());
            connectorArray[5] = new Connector("B");
            connectorArray[6] = new Connector("A");
            connectorArray[7] = new Connector("Y");



            for (int i = 0; i < 8; i ++) probeArray[i] = new Probe(connectorArray[i]);
            sn74153 = new H_SN74153(connectorArray);

            Console.WriteLine("\nTesting half of SN74153 multiplexer\n");
           
            connectorArray[0].SetValue(1, Q);
            Console.WriteLine();
                                           
            connectorArray[1].SetValue(0, Q);

            connectorArray[2].SetValue(1, Q);

            connectorArray[3].SetValue(1, Q);

            connectorArray[4].SetValue(0, Q);

            Console.WriteLine();
               
            
            // A connector set by Q must be forgotten before Q can give it a new value; enable is
            // then driven to 0 to switch the chip on.
            connectorArray[0].ForgetValue(Q);
            connectorArray[0].SetValue(0, Q);
            Console.WriteLine();

            for (int k= 0; k <2; k ++)  {
                connectorArray[5].SetValue(k, Q);

                for (int j= 0; j <2; j ++)  {
                    connectorArray[6].SetValue(j, Q);
                    // A is released right after each setting so the next pass can set it again; B
                    // is released only after both A values.
                    connectorArray[6].ForgetValue(Q);
                    Console.WriteLine();
                }
                connectorArray[5].ForgetValue(Q);
            }
            Console.WriteLine();
        }
    }
}
