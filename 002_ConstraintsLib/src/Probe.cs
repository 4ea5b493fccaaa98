/*
 * Prints a connector's value each time it becomes known. When the value is forgotten it prints a
 * "= ?" line, unless the probe was built with behavior.quiet.
 */
using System;

namespace ConstraintsLib
{
    public class Probe : Constraint
    {
        protected Connector conn;
        protected behavior onForgetValue;
        public Probe(Connector c, behavior ofg = behavior.normal)
        {
            conn = c;
            conn.Connect(this);
            onForgetValue = ofg;
        }

        public override void ProcessNewValue()
        {
            Console.Write("probe: ");
            conn.ShowName();
            // The connector's declared Type, not the SetValue overload that was used, decides
            // whether Fvalue or Ivalue is printed.
            if (conn.Type == valueType._float)
            {
                Console.WriteLine("(f) = {0}", conn.Fvalue);
            }
            else
            {
                Console.WriteLine("(i) = {0}", conn.Ivalue);
            }
        }

        public override void ProcessForgetValue()
        {
            if (onForgetValue == behavior.normal)
            {
                Console.Write("\tprobe: ");
                conn.ShowName();
                Console.WriteLine(" = ?");
            }
        }
    }
}
