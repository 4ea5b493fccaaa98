/*
 * Checks single rules of the constraint libraries by building connectors and constraints directly,
 * setting values through User informants and reading Ivalue, Fvalue and HasValue. Where output
 * matters, it is captured with the Captured helper from ProgramTests. The assembly-wide setting
 * there keeps these tests from running in parallel.
 */
using System;
using ArithmeticLib;
using ConstraintsLib;
using FredkinGate;
using NinGatesLib;
using Xunit;

namespace Tests
{
    public class ConstraintsLibRules
    {
        /// <summary>
        /// xUnit creates a new class instance for each fact, so every test gets a fresh User and
        /// fresh connectors.
        /// </summary>
        User user = new User();

        [Fact]
        public void AHeldValueStandsAgainstAllButItsInformant()
        {
            Connector c = new Connector("c"), k = new Connector("k", valueType._float);
            new Constant(2.5f, k);
            c.SetValue(5, user);
            string output = Captured.Of(() =>
            {
                // The value 8 is refused with one printed line and 5 stays. A different User
                // cannot forget c, and user cannot forget the value the Constant gave k, so only
                // the informant can retract a value.
                c.SetValue(8, user);
                c.ForgetValue(new User());
                k.ForgetValue(user);
            });
            Assert.Equal("Connector c *** contradiction 5 != 8" + Environment.NewLine, output);
            Assert.True(c.HasValue());
            Assert.Equal(5, c.Ivalue);
            Assert.True(k.HasValue());
            Assert.Equal(2.5f, k.Fvalue);
        }

        [Fact]
        public void OnlyANormalProbePrintsAForget()
        {
            Connector c = new Connector("c"), q = new Connector("q");
            new Probe(c);
            new Probe(q, behavior.quiet);
            c.SetValue(1, user);
            q.SetValue(1, user);
            string output = Captured.Of(() =>
            {
                c.ForgetValue(user);
                q.ForgetValue(user);
            });
            Assert.Equal("\tprobe: c = ?" + Environment.NewLine, output);
        }

        [Fact]
        public void AConstraintConnectedToAHeldValueHearsOfItAtOnce()
        {
            Connector c = new Connector("c");
            c.SetValue(3, user);
            // The probe prints at construction because c already holds 3.
            Assert.Equal("probe: c(i) = 3" + Environment.NewLine, Captured.Of(() => new Probe(c)));
        }
    }

    public class ArithmeticLibRules
    {
        User user = new User();
        Connector a = new Connector("a"), b = new Connector("b"), r = new Connector("r");

        [Fact]
        public void IntAdderDerivesTheMissingAddendAndTheSum()
        {
            new Adder(a, b, r);
            r.SetValue(10, user);
            a.SetValue(4, user);
            Assert.Equal(6, b.Ivalue);
            // Forgetting r must also retract b, which was derived from it; otherwise b = 3 would
            // contradict 6. Since a keeps 4, r becomes 4 + 3 = 7.
            r.ForgetValue(user);
            b.SetValue(3, user);
            Assert.True(r.HasValue());
            Assert.Equal(7, r.Ivalue);
        }

        [Fact]
        public void IntMultiplierDividesForAFactor()
        {
            new Multiplier(a, b, r);
            r.SetValue(12, user);
            a.SetValue(4, user);
            Assert.Equal(3, b.Ivalue);
        }

        [Fact]
        public void IntMultiplierZeroFactorReplacesAStaleProduct()
        {
            new Multiplier(a, b, r);
            b.SetValue(3, user);
            a.SetValue(5, user);
            Assert.Equal(15, r.Ivalue);
            // Forgetting a withdraws the product 15; setting a = 0 then gives r = 0.
            a.ForgetValue(user);
            a.SetValue(0, user);
            Assert.True(r.HasValue());
            Assert.Equal(0, r.Ivalue);
        }

        [Fact]
        public void IntSquarerDerivesTheRoot()
        {
            new Squarer(a, r);
            // The value 49 gives the root 7, not -7, as the assert requires.
            r.SetValue(49, user);
            Assert.True(a.HasValue());
            Assert.Equal(7, a.Ivalue);
        }

        [Fact]
        public void FloatMultiplierDividesForAFactor()
        {
            Connector m1 = new Connector("m1", valueType._float), m2 = new Connector("m2", valueType._float), p = new Connector("p", valueType._float);
            new Multiplier(m1, m2, p);
            p.SetValue(10f, user);
            m1.SetValue(4f, user);
            Assert.Equal(2.5f, m2.Fvalue);
        }
    }

    public class NinGatesLibRules
    {
        [Fact]
        public void AnOutputThatDecidesNothingLeavesTheInputsUnknown()
        {
            User user = new User();
            Connector a = new Connector("a"), b = new Connector("b"), and = new Connector("and");
            Connector c = new Connector("c"), d = new Connector("d"), or = new Connector("or");
            new NinAnd(a, b, and);
            new NinOr(c, d, or);
            and.SetValue(0, user);
            or.SetValue(1, user);
            // An AND output of 0 or an OR output of 1 holds for more than one input pair, so
            // neither gate may fix an input.
            Assert.False(a.HasValue() || b.HasValue() || c.HasValue() || d.HasValue());
        }
    }

    public class FredkinGateRules
    {
        [Fact]
        public void VFollowsUWhichPassesOrCrossesTheData()
        {
            User user = new User();
            Connector[] c = new Connector[Constants.FGn2];
            for (int i = 0; i < Constants.FGn2; i++) c[i] = new Connector(((SI)i).ToString());
            // The name is qualified because FredkinGate on its own names the namespace here.
            new FredkinGate.FredkinGate(c);
            c[(int)SI._x1].SetValue(1, user);
            c[(int)SI._x2].SetValue(0, user);
            c[(int)SI._u].SetValue(1, user);
            // With u = 1 the data pass straight through: y1 = x1 = 1, y2 = x2 = 0, and v copies u.
            Assert.Equal(new[] { 1, 1, 0 }, new[] { c[(int)SI._v].Ivalue, c[(int)SI._y1].Ivalue, c[(int)SI._y2].Ivalue });
            c[(int)SI._u].ForgetValue(user);
            c[(int)SI._u].SetValue(0, user);
            // Forgetting u retracted v, y1 and y2, so the new values are derived rather than
            // rejected as contradictions.
            Assert.True(c[(int)SI._v].HasValue() && c[(int)SI._y1].HasValue() && c[(int)SI._y2].HasValue());
            // With u = 0 the data cross over: y1 = x2 = 0 and y2 = x1 = 1.
            Assert.Equal(new[] { 0, 0, 1 }, new[] { c[(int)SI._v].Ivalue, c[(int)SI._y1].Ivalue, c[(int)SI._y2].Ivalue });
        }
    }
}
