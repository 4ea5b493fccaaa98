/*
 * Holds one named value, int or float, and passes changes to the constraints linked to it. A value
 * is accepted only while no informant is recorded. The setter becomes the informant, and every
 * other linked constraint is told to recompute. Only that informant can later retract the value,
 * which clears it and tells the others to forget it. Conflicting later values are reported on the
 * console and are otherwise ignored.
 */
using System;
using System.Collections.Generic;

namespace ConstraintsLib
{
    public enum valueType
    {
        _int=0,
        _float=1,
    }

    public class Connector
    {
        protected string name;
        protected valueType type;
        protected float fvalue;
        protected int ivalue;
        /// <summary>
        /// The constraint that supplied the current value; null means there is no value, which is
        /// exactly what HasValue checks.
        /// </summary>
        protected Constraint informant;
        protected List<Constraint> links;

        public Connector(string str, valueType t = valueType._int)
	    {
            name = str;
            type = t;
            fvalue = 0;
            ivalue = 0;
            informant = null;
            links = new List<Constraint>();
        }
        // Connect Constraint to Connector
        public void Connect(Constraint _newConstraint)
        {
            links.Add(_newConstraint);
            // A constraint linked after the value is known is told at once, so it sees the same
            // state as the constraints linked earlier.
            if (HasValue())
            {
                try
                {
                    _newConstraint.ProcessNewValue();
                }
                catch (Exception e)
                {
                    Console.WriteLine("-- " + e.Message);
                }

            }
        }

        public bool HasValue()
        {
            return informant != null;
        }
        public void ShowName()
        {
            Console.Write(Name);
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int Ivalue
        {
            get { return ivalue; }
        }
        public float Fvalue
        {
            get { return fvalue; }
        }
        public valueType Type
        {
            get { return type; }
        }
        // Current connector value is `_newValue`
        public void SetValue(int _newValue, Constraint setter)
        {
            // The value is stored only once. A later call with an equal value does nothing, and a
            // different value prints a contradiction without changing ivalue or the informant.
            if (!HasValue())
            {
                ivalue = _newValue;
                informant = setter;

                // The setter is skipped so a constraint is not notified of the value it has just
                // produced.
                ForEachExcept(setter, message.GotValue);
            }
            else if (ivalue != _newValue)
            {
                // Detect a contradiction.
                Console.Write("Connector ");
                ShowName();
                Console.WriteLine(" *** contradiction {0} != {1}", ivalue, _newValue);
            }
        }
        // Current connector value is `_newValue`
        public void SetValue(float _newValue, Constraint setter)
        {
            if (!HasValue())
            {
                fvalue = _newValue;
                informant = setter;

                ForEachExcept(setter, message.GotValue);
            }
            else if (fvalue != _newValue)
            {
                // Detect a contradiction.
                Console.Write("connector ");
                ShowName();
                Console.WriteLine(" *** contradiction {0} != {1}", fvalue, _newValue);
            }
        }
        // Forget it if the retract is real informant (to avoid signal cycles)
        public void ForgetValue(Constraint retractor)
        {
            // A retraction from any constraint other than the informant is ignored, so only the
            // constraint that set the value can clear it.
            if (retractor == informant)
            {
                informant = null;
                ForEachExcept(retractor, message.LostValue);
            }
        }
        // Pass the message `m` to each constraint 
        // other than `exception`.
        protected void ForEachExcept(Constraint exception, message m)
        {
            foreach (Constraint constraint in links)
            {
                if (constraint != exception)
                {
                    // Exceptions from ProcessNewValue are printed and the loop moves on to the
                    // next constraint; ProcessForgetValue is called without that guard.
                    if (m == message.GotValue)
                    {
                        try
                        {
                            constraint.ProcessNewValue();
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                    else
                    {
                        constraint.ProcessForgetValue();
                    }

                }
            }
        }

	}
}
