/*
 * Produces unique names by appending an increasing counter to a fixed prefix. For prefix "t", the
 * first next() call returns "t0" and the second returns "t1".
 */
using System;

namespace ConstraintsLib
{
    public class GenSym
    {
        protected string prefix;
        protected int i;
        public GenSym(string s)
        {
            i = 0;
            prefix = s;
        }
        public string next()
        {
            
            return prefix + Convert.ToString(i++);
        }
    }
}
