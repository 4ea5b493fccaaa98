using ArithmeticLib;
using ConstraintsLib;
using Xunit;

namespace Tests
{
    public class ArithmeticLibRules
    {
        User user = new User();
        Connector a = new Connector("a"), b = new Connector("b"), r = new Connector("r");

        [Fact]
        public void IntMultiplierZeroFactorReplacesAStaleProduct()
        {
            new Multiplier(a, b, r);
            b.SetValue(3, user);
            a.SetValue(5, user);
            Assert.Equal(15, r.Ivalue);
            a.ForgetValue(user);
            a.SetValue(0, user);
            Assert.True(r.HasValue());
            Assert.Equal(0, r.Ivalue);
        }
    }
}
