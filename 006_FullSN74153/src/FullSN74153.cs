/*
 * Builds a dual four-input multiplexer by splitting one array of connectors between two H_SN74153
 * halves, each getting its own enable, four data inputs, two selects and an output.
 */
using ConstraintsLib;
using HalfSN74153;

namespace FullSN74153
{
    /// <summary>
    /// Member order is the index into the constructor's connector array, so reordering members
    /// rewires the halves; Output1 is 15, so sixteen connectors are needed.
    /// </summary>
    public enum MultiplexerSignal {
        Enable0, Enable1, Data0, Data1, Data2, Data3, Data4, Data5, Data6, Data7, SelectB0, SelectB1, SelectA0, SelectA1, Output0, Output1
    }

    public class DualMultiplexer : Constraint
    {
        protected H_SN74153 FirstHalf;
        protected H_SN74153 SecondHalf;

        public DualMultiplexer(params Connector[] extC)
        {
            // Connectors are passed in the order enable, four data, B select, A select, output; an
            // array shorter than sixteen throws IndexOutOfRangeException.
            FirstHalf = new H_SN74153(extC[(int)MultiplexerSignal.Enable0], extC[(int)MultiplexerSignal.Data0], extC[(int)MultiplexerSignal.Data1],
                extC[(int)MultiplexerSignal.Data2], extC[(int)MultiplexerSignal.Data3], extC[(int)MultiplexerSignal.SelectB0],
                extC[(int)MultiplexerSignal.SelectA0], extC[(int)MultiplexerSignal.Output0]);
            SecondHalf = new H_SN74153(extC[(int)MultiplexerSignal.Enable1], extC[(int)MultiplexerSignal.Data4], extC[(int)MultiplexerSignal.Data5], 
                extC[(int)MultiplexerSignal.Data6], extC[(int)MultiplexerSignal.Data7], extC[(int)MultiplexerSignal.SelectB1],
                extC[(int)MultiplexerSignal.SelectA1], extC[(int)MultiplexerSignal.Output1]);
        }

        public override void ProcessNewValue()
        {
        }

        public override void ProcessForgetValue()
        {
        }
    }
}
