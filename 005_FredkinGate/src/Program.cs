/*
 * Main runs only the AND-gate test, in which probes on wires a, b and ab print each value change
 * while a user object sets and forgets inputs. TestFredkinGate, not called from Main, sweeps u, x1
 * and x2 over 0 and 1, nesting the loops so every combination is reached.
 */
using System;



using ConstraintsLib;


namespace FredkinGate
{
    class Program
    {
        static void Main(string[] args)
        {
		Console.WriteLine("\nTesting Conservative-logic AND gate\n");
		TestConsLogic_AND();
		Console.WriteLine("\n");
	}
	public static void TestFredkinGate() {
		Connector[] conn=new Connector[Constants.FGn2];
		Probe[] 	   pr=new Probe[Constants.FGn2];
		GenSym genX=new GenSym("x");
		GenSym genY=new GenSym("y");
		User user=new User();
		genX.next();genY.next(); //to obtain x1,y1,x2,y2

		conn[(int)SI._u] = new Connector("u");
		conn[(int)SI._v] = new Connector("v"); 

		conn[(int)SI._x1]=new Connector(genX.next());
		conn[(int)SI._x2]=new Connector(genX.next());
		conn[(int)SI._y1]=new Connector(genY.next());
		conn[(int)SI._y2]=new Connector(genY.next());

		for (int i=0;i<Constants.FGn2;i++)
		  pr[i]=new ConstraintsLib.Probe(conn[i]);
		
		FredkinGate fg= new FredkinGate(conn);
		
		for (int uv=0;uv<2;uv++) {
			conn[(int)SI._u].SetValue(uv,user);
			for (int x1=0;x1<2;x1++) {
				conn[(int)SI._x1].SetValue(x1,user);
				for (int x2=0;x2<2;x2++) {
					conn[(int)SI._x2].SetValue(x2,user);
					// x2 is forgotten right after being set, so the next loop pass can assign it a
					// new value.
					conn[(int)SI._x2].ForgetValue(user);
				}
				conn[(int)SI._x1].ForgetValue(user);
			}
			conn[(int)SI._u].ForgetValue(user);
		}
		
		
	}
	public static  void TestConsLogic_AND() {
		Connector[] conn=new Connector[3];
		Probe[] 	   pr=new Probe[3];
		User user=new User();

		conn[0] = new Connector("a");
		conn[1] = new Connector("b"); 
		conn[2] = new Connector("ab");

		for (int i=0;i<3;i++)
		  pr[i]=new ConstraintsLib.Probe(conn[i]);
		ConsLogic_AND and= new ConsLogic_AND(conn);
		
		Console.WriteLine("\na = 0, b = 0\n");
		conn[0].SetValue(0,user);		  // a=0
		conn[1].SetValue(0,user);

		Console.WriteLine("\na = 0, b = 1\n");
		// b is forgotten before it gets its new value, so the connector holds no earlier value
		// when it is set again.
		conn[1].ForgetValue(user);	conn[1].SetValue(1,user); 

		Console.WriteLine("\na = 1, b = 1\n");
		conn[0].ForgetValue(user);	conn[0].SetValue(1,user);

		Console.WriteLine("\na = 1, b = 0");
		conn[1].ForgetValue(user);	conn[1].SetValue(0,user);

		Console.WriteLine("\na = 1, ab = 1\n");
		conn[0].ForgetValue(user);
		conn[1].ForgetValue(user);
		// This runs the gate backward: with a=1 as u, FGlut row 1 maps y1 to x1, so ab=1 is copied
		// onto b.
		conn[2].SetValue(1,user);	conn[0].SetValue(1,user);
	}


    }
}
