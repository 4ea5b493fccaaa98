using System;

namespace FCtemperature
{
    using ArithmeticLib;
    using ConstraintsLib;
    class Program
    {
        static void Main(string[] args)
        {
            // the connectors used in the module
            Connector C = new Connector("C", valueType._float);
            Connector F = new Connector("F", valueType._float);
            Connector u = new Connector("u", valueType._float);
            Connector v = new Connector("v", valueType._float);
            Connector w = new Connector("w", valueType._float);
            Connector x = new Connector("x", valueType._float);
            Connector y = new Connector("y", valueType._float);

            // a probe for the temperature in celcius and another for the temperature in farenheit
            Probe p_c = new Probe(C, behavior.normal);
            Probe p_f = new Probe(F, behavior.normal);

            // the constants used in the module
            Constant cnst_9 = new Constant(9f, w);
            Constant cnst_5 = new Constant(5f, x);
            // The constant is negative so the adder gives v = F - 32 instead of subtracting.
            Constant cnst_32 = new Constant(-32f, y);

            // Together these constraints enforce 9*C = u = 5*(F - 32), so a value on either
            // temperature determines the other.
            Constraint m_3 = new Adder(F, y, v);
            Constraint m_1 = new Multiplier(C, w, u);
            Constraint m_2 = new Multiplier(x, v, u);

            // a user for the module
            User eddie = new User();

            Console.WriteLine();
            // With F = 32, v = 0, so u = 0 and C = 0.
            F.SetValue(32f, eddie);
            Console.WriteLine();
            C.SetValue(50f, eddie);
            Console.WriteLine();
            F.ForgetValue(eddie);
            Console.WriteLine();
            // With F forgotten, C = 50 gives u = 450, v = 90 and F = 122.
            C.SetValue(50f, eddie);
            Console.WriteLine();
        }
    }
}
