using System;
using ConstraintsLib;
using ArithmeticLib;

namespace TestArithmeticLib
{
    class Program
    {
        static void Main(string[] args)
        {
            GenSym GS1 = new GenSym("x");
            GenSym GS2 = new GenSym("y");
            GenSym GS3 = new GenSym("z");

            Connector A = new Connector(GS1.next(), valueType.FLOAT);
            Connector B = new Connector(GS1.next(), valueType.FLOAT);
            Connector C = new Connector(GS2.next(), valueType.FLOAT);
            Connector D = new Connector(GS2.next(), valueType.FLOAT);
            Connector E = new Connector(GS3.next(), valueType.FLOAT);
            Connector F = new Connector(GS3.next(), valueType.FLOAT);
            Connector T = new Connector(GS1.next(), valueType.FLOAT);

            Probe AP = new Probe(A, behavior.READ);
            Probe BP = new Probe(B, behavior.READ);
            Probe CP = new Probe(C, behavior.READ);
            Probe DP = new Probe(D, behavior.READ);
            Probe EP = new Probe(E, behavior.READ);
            Probe FP = new Probe(F, behavior.READ);
            Probe TP = new Probe(T, behavior.READ);

            Adder con1 = new Adder(A, C, E);
            Multiplier con2 = new Multiplier(B, D, F);
            // F is shared with the multiplier, so values set on B and D also reach T through this
            // constraint.
            Squarer con3 = new Squarer(T, F);

            User User = new User();
            Console.WriteLine();
            A.SetValue(10.3f, User);
            // E is set after A, so the addition constraint already has two of its three cells set
            // before C arrives.
            E.SetValue(26.4f, User);
            C.SetValue(33.5f, User);
            // Forgetting A and then setting C again shows how the network behaves once a value is
            // withdrawn; reordering these calls changes what the probes report.
            A.ForgetValue(User);
            C.SetValue(33.5f, User);
            Console.WriteLine();
            B.SetValue(5.5f, User);
            D.SetValue(3.3f, User);
            Console.WriteLine();
        }
    }
}
