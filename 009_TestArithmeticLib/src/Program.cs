/*
 * Builds a small constraint network of seven float connectors, each watched by a probe, and joins
 * them with an Adder over A, C and E, a Multiplier over B, D and F, and a Squarer over T and F. F
 * is the only connector shared by two constraints, linking the Multiplier to the Squarer.
 */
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

            Connector A = new Connector(GS1.next(), valueType._float);
            Connector B = new Connector(GS1.next(), valueType._float);
            Connector C = new Connector(GS2.next(), valueType._float);
            Connector D = new Connector(GS2.next(), valueType._float);
            Connector E = new Connector(GS3.next(), valueType._float);
            Connector F = new Connector(GS3.next(), valueType._float);
            Connector T = new Connector(GS1.next(), valueType._float);

            Probe AP = new Probe(A, behavior.normal);
            Probe BP = new Probe(B, behavior.normal);
            Probe CP = new Probe(C, behavior.normal);
            Probe DP = new Probe(D, behavior.normal);
            Probe EP = new Probe(E, behavior.normal);
            Probe FP = new Probe(F, behavior.normal);
            Probe TP = new Probe(T, behavior.normal);

            Adder con1 = new Adder(A, C, E);
            Multiplier con2 = new Multiplier(B, D, F);
            Squarer con3 = new Squarer(T, F);

            // The same User instance is passed to every SetValue and ForgetValue call below.
            User User = new User();
            Console.WriteLine();
            A.SetValue(10.3f, User);
            E.SetValue(26.4f, User);
            C.SetValue(33.5f, User);
            // A is cleared after A, E and C all hold values, then C is set again to its same
            // value.
            A.ForgetValue(User);
            C.SetValue(33.5f, User);
            // This blank line separates the calls on the Adder's connectors from those on the
            // Multiplier's.
            Console.WriteLine();
            B.SetValue(5.5f, User);
            D.SetValue(3.3f, User);
            Console.WriteLine();
        }
    }
}
