/*
 * Builds half of an SN74153 as a constraint network of inverters, four four-input ANDs and one
 * four-input OR, all wired inside the constructor through internal w and x connectors. The class's
 * own value handlers do nothing, so all behaviour comes from the gate network.
 */
namespace HalfSN74153
{
    using System;
    using NinGatesLib;
    using ConstraintsLib;

    /// <summary>
    /// Each value is an index into the constructor's extC array, so callers must pass connectors in
    /// the order G, C0, C1, C2, C3, B, A, Y.
    /// </summary>
    public enum h74153signal
    {
        G,
        C0,
        C1,
        C2,
        C3,
        B,
        A,
        Y
    }

    public class H_SN74153 : Constraint
    {
        protected Connector[] w;
        protected Connector[] x;

        protected Inverter[] inv;
        protected NinAnd[] and;
        protected NinOr or;

        protected Report report = new Report();

        public H_SN74153(params Connector[] extC)
        {
            GenSym wGen = new GenSym("w");
            GenSym xGen = new GenSym("x");
            w = new Connector[5];
            x = new Connector[4];
            // The loop makes w[0..3] and x[0..3], and w[4] is made after it.
            for (int i = 0; i < 4; i++)
            {
                w[i] = new Connector(wGen.next());
                x[i] = new Connector(xGen.next());
            }
            w[4] = new Connector(wGen.next());

            inv = new Inverter[5];
            inv[0] = new Inverter(extC[(int)h74153signal.G], w[0]);
            inv[1] = new Inverter(extC[(int)h74153signal.B], w[1]);
            // w[1] holds B through one inverter and w[3] through two; w[2] and w[4] do the same
            // for A.
            inv[2] = new Inverter(w[1], w[3]);
            inv[3] = new Inverter(extC[(int)h74153signal.A], w[2]);
            inv[4] = new Inverter(w[2], w[4]);

            and = new NinAnd[4];
            // Every AND takes w[0] from G, one of w[1]/w[3] and one of w[2]/w[4], so the four ANDs
            // cover the four B/A pairings. For example, and[3] uses w[3] and w[4] with C3.
            and[0] = new NinAnd(w[0], w[1], w[2], extC[(int)h74153signal.C0], x[0]);
            and[1] = new NinAnd(w[0], w[1], w[4], extC[(int)h74153signal.C1], x[1]);
            and[2] = new NinAnd(w[0], w[3], w[2], extC[(int)h74153signal.C2], x[2]);
            and[3] = new NinAnd(w[0], w[3], w[4], extC[(int)h74153signal.C3], x[3]);

            or = new NinOr(x[0], x[1], x[2], x[3], extC[(int)h74153signal.Y]);

            report.NargConstraint("Half SN74153", extC);
        }

        /// <summary>
        /// Empty, so this class adds no logic beyond the gates it wires.
        /// </summary>
        public override void ProcessNewValue()
        {
        }

        public override void ProcessForgetValue()
        {
        }
    }
}
