/*
 * Drives the constraint library by hand: one int and one float connector each get a probe, take
 * values from one user, take second values while still set, then forget their values and take the
 * second values again.
 */
using System;
using ConstraintsLib;

namespace TestConstraintsLib {
    class Program {
        static void Main(string[] args) {
            GenSym g=new GenSym("c");
            Connector c = new Connector(g.next(), valueType._int);
            Connector f = new Connector(g.next(), valueType._float);
            Probe p=new Probe(c,behavior.normal);
            Probe p2=new Probe(f, behavior.normal);
            User user = new User();
            c.SetValue(5,user);
            f.SetValue(7.3F,user);
            // Setting c again while it still holds 5 is reported as a contradiction, and 5 is kept.
            c.SetValue(8, user);
            f.SetValue(45.4F,user);
            Console.WriteLine();
            // Each forget passes the same user object that set the value, and it comes before the
            // final SetValue calls, which repeat the earlier second values.
            c.ForgetValue(user);
            f.ForgetValue(user);
            Console.WriteLine();
            c.SetValue(8, user);
            f.SetValue(45.4F,user);
        }
    }
}
