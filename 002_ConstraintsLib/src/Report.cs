/*
 * Prints constraint wiring as a single line of the form out = name( inputs ), with the output
 * connector named first.
 */
using System;

namespace ConstraintsLib
{
    public class Report
    {
        public void _3argConstraint(string name, Connector _in1, Connector _in2, Connector _out)
        {
            Console.WriteLine("{0} = {1}( {2}, {3} )", _out.Name, name, _in1.Name, _in2.Name);
        }

        public void _2argConstraint(string name, Connector _in, Connector _out)
        {
            Console.WriteLine("{0} = {1}( {2} )", _out.Name, name, _in.Name);
        }

        public void NargConstraint(string name, Connector[] args)
        {
            // The last array element is the output and the rest are inputs. With four connectors,
            // i is 4 and j is 2, so it prints args[3] = name( args[0], args[1], args[2] ).
            int i = args.GetLength(0), j = i-2;
            Console.Write("{0} = {1}( ", args[i-1].Name, name);
            for (i = 0; i < j; i++)
            {
                Console.Write("{0}, ", args[i].Name);
            }
            Console.WriteLine("{0} )", args[j].Name);
        }
    }
}
