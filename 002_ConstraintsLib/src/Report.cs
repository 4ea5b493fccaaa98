using System;

namespace ConstraintsLib
{
    public class Report
    {
        public void _3argConstraint(string name, Connector _1, Connector _2, Connector _3)
        {
            Console.WriteLine("{0} = {1}( {2}, {3} )", _3.Name, name, _1.Name, _2.Name);
        }

        public void _2argConstraint(string name, Connector _1, Connector _2)
        {
            Console.WriteLine("{0} = {1}( {2} )", _2.Name, name, _1.Name);
        }

        public void NargConstraint(string name, Connector[] args)
        {
            // The last element is the result and at least two are required. For [a, b, c, r], j is
            // 2 and this prints "r = name( a, b, c )".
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
