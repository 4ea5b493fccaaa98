using System;
using ConstraintsLib;

namespace ArithmeticLib
{
    public class Arithmetic { }
    

    //Adds two connectors once one is set and the other connector does not have a value yet.

    public class Adder : Constraint
    {
        protected Connector a1;
        protected Connector a2;
        protected Connector s;
        protected Report report = new Report();

        /*
        This is constructor for the Adder class.
        */
        public Adder(Connector _a1, Connector _a2, Connector _s)
        {
            a1 = _a1;
            a2 = _a2;
            s = _s;
            // Each connector registers this constraint so that later changes to it call
            // ProcessNewValue or ProcessForgetValue.
            a1.Connect(this);
            a2.Connect(this);
            s.Connect(this);
            report._3argConstraint("Adder", _a1, _a2, _s);
        }

        /*
        This is the Processer for the sum value thats needs to be calulated using a1 and a2.
        */
        public override void ProcessNewValue()
        {
            var hasA1 = a1.HasValue();
            var hasA2 = a2.HasValue();
            var hasSum = s.HasValue();
            // The sum connector's type decides whether both addends are read as float or int.
            if (s.Type == valueType._float)
            {
                var sum = s.Fvalue;
                var a1Val = a1.Fvalue;
                var a2Val = a2.Fvalue;
                // Only one rule fires per call. Whichever of the three values is missing is
                // derived from the other two. With fewer than two known, nothing happens.
                if (hasA1 && hasA2)
                    s.SetValue(a1Val + a2Val, this);
                else if (hasA1 && hasSum)
                    a2.SetValue(sum - a1Val, this);
                else if (hasA2 && hasSum)
                    a1.SetValue(sum - a2Val, this);
            }
            else
            {
                // In integer mode, the additions and subtractions follow C# int overflow rules.
                var sum = s.Ivalue;
                var a1Val = a1.Ivalue;
                var a2Val = a2.Ivalue;
                if (hasA1 && hasA2)
                    s.SetValue(a1Val + a2Val, this);
                else if (hasA1 && hasSum)
                    a2.SetValue(sum - a1Val, this);
                else if (hasA2 && hasSum)
                    a1.SetValue(sum - a2Val, this);
            }
        }

        /*
        This is the method to override ProcessForgetValue for the Adder.
        */
        public override void ProcessForgetValue()
        {
            // The sum and both addends are forgotten before ProcessNewValue runs, so the recompute
            // works only from the values left afterward.
            s.ForgetValue(this);
            a1.ForgetValue(this);
            a2.ForgetValue(this);
            ProcessNewValue();
        }
    }


    //This class multiplies two connectors when one has a value and the other doesnt, also calculates the product provided that one of the connectors have a value as well.
    public class Multiplier : Constraint
    {
        protected Connector m1;
        protected Connector m2;
        protected Connector p;
        protected Report report = new Report();

        /*
        This is the cunstructor for the Multiplier class.
        */
        public Multiplier(Connector _m1, Connector _m2, Connector _p)
        {
            m1 = _m1;
            m2 = _m2;
            p = _p;
            m1.Connect(this);
            m2.Connect(this);
            p.Connect(this);
            report._3argConstraint("Multiplier", _m1, _m2, _p);
        }

        /*
        This method recalculates either the product of the m1 and m2 or either one of them
        */
        public override void ProcessNewValue()
        {
            var hasM1 = m1.HasValue();
            var hasM2 = m2.HasValue();
            var hasP = p.HasValue();
            // The product connector's type decides whether all three are read as float or int, so
            // the factors are read in that same type.
            if (p.Type == valueType._float)
            {
                var product = p.Fvalue;
                var m1Val = m1.Fvalue;
                var m2Val = m2.Fvalue;
                // A known zero factor fixes the product at 0 before anything else is checked, even
                // when the other factor is unknown.
                if ((hasM1 && m1Val == 0) || (hasM2 && m2Val == 0))
                    p.SetValue(0f, this);
                else if (hasM1 && hasM2)
                    p.SetValue(m1Val * m2Val, this);
                else if (hasM1 && hasP)
                {
                    if (m1Val == 0)
                        ZeroDivideError();
                    m2.SetValue(product / m1Val, this);
                }
                else if (hasM2 && hasP)
                {
                    if (m2Val == 0)
                        ZeroDivideError();
                    m1.SetValue(product / m2Val, this);
                }
            }
            else
            {
                var product = p.Ivalue;
                var m1Val = m1.Ivalue;
                var m2Val = m2.Ivalue;
                if ((hasM1 && m1Val == 0) || (hasM2 && m2Val == 0))
                    p.SetValue(0, this);
                else if (hasM1 && hasM2)
                    p.SetValue(m1Val * m2Val, this);
                else if (hasM1 && hasP)
                {
                    if (m1Val == 0)
                        ZeroDivideError();
                    // Integer division truncates, so a product of 7 with m1 = 2 sets m2 to 3, and
                    // 3 * 2 no longer matches 7.
                    m2.SetValue(product / m1Val, this);
                }
                else if (hasM2 && hasP)
                {
                    if (m2Val == 0)
                        ZeroDivideError();
                    m1.SetValue(product / m2Val, this);
                }
            }
        }

        // Throws a DivideByZeroException
        private void ZeroDivideError()
        {
            throw new DivideByZeroException();
        }

        /*
        This is a method to override the ForgetValue method in the Constraint class because the way a multiplier works is different.
        */
        public override void ProcessForgetValue()
        {
            // All three values are forgotten before ProcessNewValue runs, so the recompute only
            // sees what is still known afterward.
            p.ForgetValue(this);
            m1.ForgetValue(this);
            m2.ForgetValue(this);
            // The recompute is wrapped so that a DivideByZeroException raised while re-deriving
            // values is written to the console instead of leaving the forget call.
            try
            {
                ProcessNewValue();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            
        }
    }


    //This class gets the square of a value either in float or int.
    public class Squarer : Constraint
    {
        protected Connector x;
        protected Connector xSq;
        protected Report report = new Report();

        /*
        This is the constructure for the Squrer class.
        */
        public Squarer(Connector _x, Connector _xSq)
        {
            x = _x;
            xSq = _xSq;
            x.Connect(this);
            xSq.Connect(this);
            report._2argConstraint("Squarer", _x, _xSq);
        }

        /*
        This is the function that is called every time one of the connectors (x or xSq) are changed.
        */
        public override void ProcessNewValue()
        {
            // Here x's type, not xSq's, decides float versus int.
            if (x.Type == valueType._float)
            {
                // A known x always wins. xSq is derived back into x only when x has no value.
                if (x.HasValue())
                {
                    var xVal = x.Fvalue;
                    xSq.SetValue(xVal * xVal, this);
                }
                else if (xSq.HasValue())
                    x.SetValue((float) Math.Sqrt(xSq.Fvalue), this);
            }
            else
            {
                if (x.HasValue())
                {
                    var xVal = x.Ivalue;
                    xSq.SetValue(xVal * xVal, this);
                }
                else if (xSq.HasValue())
                    x.SetValue((int) Math.Sqrt(xSq.Ivalue), this);
            }
        }

        /*
        This is the method to overwrite the method ForgetValue on the class Constraint because the behavior is different.
        */
        public override void ProcessForgetValue()
        {
            // Both values are forgotten first, so ProcessNewValue re-derives from whatever is
            // still known.
            x.ForgetValue(this);
            xSq.ForgetValue(this);
            ProcessNewValue();
        }
    }
}
