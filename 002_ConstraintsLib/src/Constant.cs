/*
 * Fixes a connector to a constant int or float. The constant links itself first and then sets the
 * value as informant, so every other linked constraint is notified but the constant itself is not.
 */
namespace ConstraintsLib
{
    public class Constant : Constraint
    {
        protected Connector conn;
        public Constant(float f, Connector c)
        {
            conn = c;
            conn.Connect(this);
            conn.SetValue(f, this);
        }
        public Constant(int i, Connector c)
        {
            conn = c;
            conn.Connect(this);
            conn.SetValue(i, this);
        }
        public override void ProcessNewValue()
        {
        }

        public override void ProcessForgetValue()
        {
        }
    }
}
