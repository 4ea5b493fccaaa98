using System;
using ConstraintsLib;


namespace FredkinGate
{
	/// <summary>
	/// Order fixes the wire index: u=0, v=1, x1..x2=2..3, y1..y2=4..5; FGlut and every connector
	/// array rely on it.
	/// </summary>
	public enum SI {
		_u,
		_v,
		_x1,
		_x2,
		_y1,
		_y2
	};
	public static class Constants {
		public static readonly int  FGn=3;
		public static readonly int  FGn2=2*FGn;
		/// <summary>
		/// Row is the control value, column a wire index; the entry is the wire that receives its
		/// value. Row 0 maps x1 to y2 and x2 to y1, row 1 passes them straight through.
		/// </summary>
		public static readonly SI[,] FGlut =
		{
			{
				SI._v,
				SI._u,
				SI._y2,
				SI._y1,
				SI._x2, 
				SI._x1
			},			
			{
				SI._v,
				SI._u,
				SI._y1,
				SI._y2,
				SI._x1, 
				SI._x2
			}
		};
	};
	public class FredkinGate : ConstraintsLib.Constraint
	{
		protected Connector[] conn;
		public FredkinGate(Connector[] _c) {
			conn= new Connector[Constants.FGn2];
			Console.Write("FredkinGate( ");
			for (int i=0;i<Constants.FGn2;i++) {
				conn[i]=_c[i];conn[i].Connect(this);
				conn[i].ShowName();Console.Write(" ");
			}
			Console.WriteLine(" )");
		}
		/// <summary>
		/// uv must be 0 or 1, since it selects the FGlut row. Every known data wire from x1 up
		/// is copied to its partner, so values flow from inputs to outputs and back.
		/// </summary>
		protected void TrySetSignals(int uv) {
		 for (int idx=(int)SI._x1;idx<Constants.FGn2;idx++) 
		 if (conn[idx].HasValue()) 
		   conn[(int)Constants.FGlut[uv,idx]]
		     .SetValue(conn[idx].Ivalue,this);
		}
	 
				
		public override void ProcessNewValue()  {
			// The control u and its copy v must be equal, so whichever is known fills in the other
			// and picks the routing. With neither known, nothing propagates.
			if (conn[(int)SI._u].HasValue()) {
				int vU=conn[(int)SI._u].Ivalue;
				conn[(int)SI._v].SetValue(vU,this);
				TrySetSignals(vU);
			} else
			if (conn[(int)SI._v].HasValue()) {
				int vV=conn[(int)SI._v].Ivalue;
				conn[(int)SI._u].SetValue(vV,this);
				TrySetSignals(vV);
			}							
		}
		public override void ProcessForgetValue()  {
			for (int i=0;i<Constants.FGn2;i++)
				    conn[i].ForgetValue(this);
			// After clearing all wires, values that are still held elsewhere are propagated again.
			ProcessNewValue();
		}
	};
}
