/*
 * Declares the two notifications a connector sends to its constraints, plus the message and
 * probe-verbosity enums.
 */
namespace ConstraintsLib
{
    public enum message 
    { 
    	GotValue=0,
    	LostValue=1
    };
    public enum behavior
    {
    	normal=0,
    	quiet=1
    };

    public abstract class Constraint
    {
    	public abstract void ProcessNewValue();
    	public abstract void ProcessForgetValue();
    }
}
