/*
 * Models logic gates as constraints in a propagation network. Each gate registers with its
 * connectors, and when it gets a new value it works out which other connector values follow from
 * its truth table and sets them, passing itself as the source. Values flow from inputs to output
 * and, where the output fixes the inputs, from output back to inputs. Inverter links two
 * connectors, while the N-input gates share a base that keeps the connectors in order and treats
 * the last one as the output. Forgetting clears every connector of the gate and then re-runs
 * propagation.
 */
namespace NinGatesLib 
{
    using ConstraintsLib;
    
    public class LogicGates
    {
        public LogicGates() { }
    }



    public class Inverter : Constraint
    {
        /// <summary>
        /// The two ends of the inverter; either one can drive the other.
        /// </summary>
        protected Connector _in, _out;
        protected Report report = new Report();

        public Inverter(Connector _i, Connector _o)
        {
            _in = _i;
            _out = _o;

            _in.Connect(this);
            _out.Connect(this);
            report._2argConstraint("Not", _i, _o);
        }
        
        public override void ProcessNewValue()
        {
            // XOR with 1 flips a 0/1 value, so 0 gives 1 and 1 gives 0. The input wins, and the
            // output drives the input only when the input has no value.
            if (_in.HasValue()) _out.SetValue(_in.Ivalue ^ 1, this);
            else if (_out.HasValue())
            {
                _in.SetValue(_out.Ivalue ^ 1, this);
            }
        }

        public override void ProcessForgetValue()
        {
            _in.ForgetValue(this);
            _out.ForgetValue(this);

            // Once both connectors are cleared, re-running propagation lets the gate re-derive
            // from any value still present.
            this.ProcessNewValue();
        }
    }



    /// <summary>
    /// Base for N-ary gates: conn holds every connector, the subclasses treat the last as output
    /// and the rest as inputs, and its own ProcessNewValue does nothing.
    /// </summary>
    public class NinGate : Constraint
    {
        protected int M;
        protected Connector[] conn;
        protected Report report = new Report();

        public NinGate(params Connector[] _c)
        {
            M = _c.Length;
            // Copies the connectors into a new array, so the gate keeps its own ordering.
            conn = new Connector[M];

            for (int i = 0; i < M; i++)
            {
                conn[i] = _c[i];
            }

            for (int i = 0; i < M; i++)
            {
                conn[i].Connect(this);
            }
        }

        public override void ProcessForgetValue()
        {
            for (int i = 0; i < M; i++)
            {
                conn[i].ForgetValue(this);
            }
            this.ProcessNewValue();
        }

        public override void ProcessNewValue()
        {
        }
    }


    public class NinAnd : NinGate
    {
        public NinAnd(params Connector[] _c) : base(_c)
        {
            report.NargConstraint("And", _c);
        }

        public override void ProcessNewValue()
        {
            int i, vals;
            // nin is both the number of inputs and the index of the output connector.
            int nin = M-1;
            for (i = 0, vals = 0; i < nin; i++)
            {
                if (conn[i].HasValue())
                {
                    vals++;
                    // A single known 0 input forces the output to 0 whatever the others hold, so
                    // the method returns at once.
                    if (conn[i].Ivalue == 0)
                    {
                        conn[nin].SetValue(0, this);
                        return;
                    }
                }
            }

            //all connectors has values and all are 1
            if (vals == nin)
            {
                // vals reaches nin only when every input has a value and none was 0, e.g. inputs
                // 1,1,1 give vals 3 and output 1.
                conn[nin].SetValue(1, this);
            }
            //out connector has value 1 -> all inputs are 1
            else if (conn[nin].HasValue() && conn[nin].Ivalue == 1)
            {
                // Inputs 1, unset, unset with output 1 set all three inputs to 1. An output of 0
                // with unknown inputs allows no deduction.
                for (i = 0; i < nin; i++)
                {
                    conn[i].SetValue(1, this);
                }
            }
                
        }
    }



    public class NinOr : NinGate
    {
        public NinOr(params Connector[] _c) : base(_c) 
        {
            report.NargConstraint("Or", _c);
        }

        public override void ProcessNewValue()
        {
            int i, vals;
            int nin = M - 1;
            for (i = 0, vals = 0; i < nin; i++)
            {
                if (conn[i].HasValue())
                {
                    vals++;
                    // A single known 1 input forces the output to 1, so the rest need not be
                    // checked.
                    if (conn[i].Ivalue == 1)
                    {
                        conn[nin].SetValue(1, this);
                        return;
                    }
                }
            }

            //all connectors has values and all are 0
            if (vals == nin)
            {
                conn[nin].SetValue(0, this);
            }
            //out connector has value 0 -> all inputs are 0
            else if (conn[nin].HasValue() && conn[nin].Ivalue == 0)
            {
                // Output 0 means every input is 0. Output 1 with unknown inputs leaves them alone.
                for (i = 0; i < nin; i++)
                {
                    conn[i].SetValue(0, this);
                }
            }
        }
    }

    public class NinNand : NinGate
    {
        public NinNand(params Connector[] _c) : base(_c)
        {
            report.NargConstraint("Nand", _c);
        }

        public override void ProcessNewValue()
        {
            int i, vals;
            int nin = M - 1;
            for (i = 0, vals = 0; i < nin; i++)
            {
                if (conn[i].HasValue())
                {
                    vals++;
                    // A single known 0 input forces the output to 1.
                    if (conn[i].Ivalue == 0)
                    {
                        conn[nin].SetValue(1, this);
                        return;
                    }
                }
            }

            //all connectors has values and all are 1
            if (vals == nin)
            {
                // Every input known and none 0, so all are 1 and the output is 0.
                conn[nin].SetValue(0, this);
            }
            //out connector has value 0 -> all inputs are 1
            else if (conn[nin].HasValue() && conn[nin].Ivalue == 0)
            {
                for (i = 0; i < nin; i++)
                {
                    conn[i].SetValue(1, this);
                }
            }
        }
    }

    public class NinNor : NinGate
    {
        public NinNor(params Connector[] _c) : base(_c) 
        {
            report.NargConstraint("Nor", _c);
        }

        public override void ProcessNewValue()
        {
            int i, vals;
            int nin = M - 1;
            for (i = 0, vals = 0; i < nin; i++)
            {
                if (conn[i].HasValue())
                {
                    vals++;
                    // A single known 1 input forces the output to 0.
                    if (conn[i].Ivalue == 1)
                    {
                        conn[nin].SetValue(0, this);
                        return;
                    }
                }
            }

            //all connectors has values and all are 0
            if (vals == nin)
            {
                conn[nin].SetValue(1, this);
            }
            //out connector has value 1 -> all inputs are 0
            else if (conn[nin].HasValue() && conn[nin].Ivalue == 1)
            {
                // Output 1 means every input is 0. Output 0 with unknown inputs leaves them unset.
                for (i = 0; i < nin; i++)
                {
                    conn[i].SetValue(0, this);
                }
            }
        }
    }
}
