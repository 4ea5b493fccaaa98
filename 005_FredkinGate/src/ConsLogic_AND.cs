using System;

using ConstraintsLib;


namespace FredkinGate
{
    public class ConsLogic_AND : ConstraintsLib.Constraint
    {
		protected Connector[] conn;
		protected Connector[] FG_IO_Conn;
		protected Constant	zero;
		protected FredkinGate fg;
		public ConsLogic_AND( Connector[] _c) {
		conn= new Connector [3];
		Console.Write("ConsLogic_ANDgate( ");
		for (int i=0;i<3;i++) {
			conn[i]=_c[i];conn[i].Connect(this);
			conn[i].ShowName();Console.Write(" ");
		}
		Console.WriteLine(" )");
		// conn[0] is a, conn[1] is b, conn[2] is ab
		FG_IO_Conn = new  Connector[Constants.FGn2];
		FG_IO_Conn[0]=conn[0]; //u
		// u and v share one connector because the gate keeps them equal.
		FG_IO_Conn[1]=conn[0]; //v
		FG_IO_Conn[2]=conn[1]; //x1
		FG_IO_Conn[3] = new Connector("0"); 
		                 zero= new Constant(0,FG_IO_Conn[3]); 	//x2
		FG_IO_Conn[4]=conn[2]; // y1
		FG_IO_Conn[5]= new Connector("_ab"); //y2

		fg =		   new FredkinGate(FG_IO_Conn);
		}

	/// <summary>
	/// Left empty because the inner Fredkin gate is connected to the same wires and does all the
	/// propagation.
	/// </summary>
	public override void ProcessNewValue () {
		// no need to process any signal on the DruTs
		// because the FG will process everything needed
	}
	public override void ProcessForgetValue () {
		
	}
    };
}
