/*
 * A constraint that ignores both notifications, so it only provides an identity for setting or
 * retracting values.
 */
namespace ConstraintsLib
{
    public class User : Constraint
    {
        public User()
        {
        }
        public override void ProcessNewValue()
        {
        }
        public override void ProcessForgetValue()
        {
        }
    }
}
