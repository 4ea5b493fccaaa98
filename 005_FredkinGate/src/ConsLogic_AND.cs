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
		FG_IO_Conn[(int)SI._u]=conn[0];
		// u and v share one connector because the gate keeps them equal.
		FG_IO_Conn[(int)SI._v]=conn[0];
		FG_IO_Conn[(int)SI._x1]=conn[1];
		FG_IO_Conn[(int)SI._x2] = new Connector("0"); 
		                 zero= new Constant(0,FG_IO_Conn[(int)SI._x2]);
		FG_IO_Conn[(int)SI._y1]=conn[2];
		FG_IO_Conn[(int)SI._y2]= new Connector("_ab");

		fg =		   new FredkinGate(FG_IO_Conn);
		}

	/// <summary>
	/// Left empty because the inner Fredkin gate is connected to the same wires and does all the
	/// propagation.
	/// </summary>
	public override void ProcessNewValue () {
		// no need to process any signal on the wires
		// because the FG will process everything needed
	}
	public override void ProcessForgetValue () {
		
	}
    };
}
