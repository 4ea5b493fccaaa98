/*
 * Runs five console checks in turn. Each one makes a GenSym with "c", creates connectors from it,
 * puts a Probe on each connector and builds one gate over them. It then sets and forgets values
 * through one User object, with blank lines between stages. The checks share no state, since each
 * makes its own GenSym, connectors, probes and user, so the order of calls in Main only changes
 * the order of the output.
 */
using System;

using ConstraintsLib;
using NinGatesLib;

namespace TestNinGatesLib
{
    class Program
    {
        static void Main(string[] args)
        {
            test.inv();
            test.and();
            test.or();
            test.nand();
            test.nor();
        }

        public static class test
        {
            public static void inv()
            {
                GenSym gensym = new GenSym("c");
                Connector a = new Connector(gensym.next());
                Connector b = new Connector(gensym.next());

                // The probes are made before the Inverter and before any value is set, so they
                // exist for every later SetValue and ForgetValue on a and b.
                Probe pa = new Probe(a);
                Probe pb = new Probe(b);

                // This one user object is passed to every SetValue and ForgetValue call in the
                // method.
                User user = new User();

                Inverter Invert = new Inverter(a, b);

                // a is set and forgotten with the same user before b is set to 0, so b gets its
                // value while a holds nothing set in this method.
                a.SetValue(1, user);
                a.ForgetValue(user);
                b.SetValue(0, user);

                Console.WriteLine();
            }

            public static void and()
            {
                GenSym gensym = new GenSym("c");

                // With n at 4 the loop builds c[0] to c[3], and the whole array, c[3] included,
                // goes to NinAnd.
                int n = 4;
                Connector[] c = new Connector[n];
                Probe[] p = new Probe[n];

                User user = new User();

                for (int i = 0; i < n; i++)
                {
                    c[i] = new Connector(gensym.next());
                    p[i] = new Probe(c[i]);
                }

                NinAnd AND = new NinAnd(c);

                // c[3], the last element, is set to 1 and forgotten before any other connector
                // gets a value.
                c[3].SetValue(1, user);
                c[3].ForgetValue(user);
                Console.WriteLine();

                // c[2] is then set to 0 and forgotten on its own, while the other three hold
                // nothing set in this method.
                c[2].SetValue(0, user);
                c[2].ForgetValue(user);
                Console.WriteLine();

                // The bound of 3 sets only c[0], c[1] and c[2] to 1 and leaves them set; c[3]
                // stays unset.
                for (int i = 0; i < 3; i++)
                {
                    c[i].SetValue(1, user);
                }

                Console.WriteLine();
            }

            public static void or()
            {
                GenSym gensym = new GenSym("c");

                int n = 4;
                Connector[] c = new Connector[n];
                Probe[] p = new Probe[n];

                User user = new User();

                for (int i = 0; i < n; i++)
                {
                    c[i] = new Connector(gensym.next());
                    p[i] = new Probe(c[i]);
                }

                // The steps match and(), with the values swapped: c[3] gets 0, c[2] gets 1, and
                // the last loop sets c[0] to c[2] to 0.
                NinOr OR = new NinOr(c);

                c[3].SetValue(0, user);
                c[3].ForgetValue(user);
                Console.WriteLine();

                c[2].SetValue(1, user);
                c[2].ForgetValue(user);
                Console.WriteLine();

                for (int i = 0; i < 3; i++)
                {
                    c[i].SetValue(0, user);
                }

                Console.WriteLine();
            }

            public static void nand()
            {
                GenSym gensym = new GenSym("c");

                int n = 4;
                Connector[] c = new Connector[n];
                Probe[] p = new Probe[n];

                User user = new User();

                for (int i = 0; i < n; i++)
                {
                    c[i] = new Connector(gensym.next());
                    p[i] = new Probe(c[i]);
                }

                // The steps match and(), except that c[3] first gets 0; then c[2] gets 0 and c[0]
                // to c[2] get 1.
                NinNand NAND = new NinNand(c);

                c[3].SetValue(0, user);
                c[3].ForgetValue(user);
                Console.WriteLine();

                c[2].SetValue(0, user);
                c[2].ForgetValue(user);
                Console.WriteLine();

                for (int i = 0; i < 3; i++)
                {
                    c[i].SetValue(1, user);
                }

                Console.WriteLine();
            }

            public static void nor()
            {
                GenSym gensym = new GenSym("c");

                int n = 4;
                Connector[] c = new Connector[n];
                Probe[] p = new Probe[n];

                User user = new User();

                for (int i = 0; i < n; i++)
                {
                    c[i] = new Connector(gensym.next());
                    p[i] = new Probe(c[i]);
                }

                // The steps match or(), except that c[3] first gets 1; then c[2] gets 1 and c[0]
                // to c[2] get 0.
                NinNor NOR = new NinNor(c);

                c[3].SetValue(1, user);
                c[3].ForgetValue(user);
                Console.WriteLine();

                c[2].SetValue(1, user);
                c[2].ForgetValue(user);
                Console.WriteLine();

                for (int i = 0; i < 3; i++)
                {
                    c[i].SetValue(0, user);
                }

                Console.WriteLine();
            }
        }

    }
}
