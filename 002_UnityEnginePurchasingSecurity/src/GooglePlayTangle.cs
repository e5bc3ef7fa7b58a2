namespace UnityEngine.Purchasing.Security {
	using System;
	public class GooglePlayTangle
	{
		/// <summary>
		/// Returns null when IsPopulated is false, otherwise decodes on every call, so callers get
		/// a new decode each time.
		/// </summary>
		public static byte[] Data() {
			if (!IsPopulated) return null; else return Obfuscator.DeObfuscate(data, order, key);
		}

		public GooglePlayTangle()
		{
		}

		/// <summary>
		/// Readonly and set once, so the null branch in Data() can only be reached if this
		/// initializer is changed.
		/// </summary>
		public static readonly bool IsPopulated = true;

		private static byte[] data = System.Convert.FromBase64String("rP6Tfrx/qeNlGFlmv5A6Q0Igk4x3TD6jc2ymgZjb7vyreyFcGoGL+yDZRVDwMu9LOyfH2L6mt/mXpPYlgDKxkoC9trmaNvg2R72xsbG1sLMIshVE/wKDAcUM+qkOQugaziZWvzKxv7CAMrG6sjKxsbASMD4TFuoP8C0QTcotcK+dB1Mn7bSnzcqyjd2RchnrNtkkzVP4H6tnBVAEccSgWc1dXfPv8XyqZ8ilRo9gQp5D22cJSeCOUGLK5g1JXccKorN75Zi2vKhG9tYQYNz5tluXzCF6Mr96qcWN4ktd0diMPjVz+lxMZiblEZ6+vtLQUpZb9MBJomKSiyEcox1MwtTE9Y13gi5R7vm2Js4nV/jXFTc0k6REAOMoW35xHMa0ZbKzsbCx");

		/// <summary>
		/// The order array and key must stay matched to the data string; changing any one of them
		/// alone makes Data() return a wrong result.
		/// </summary>
		private static int[] order = new int[] { 3,8,5,3,11,8,7,11,12,11,13,13,12,13,14 };
		private static int key = 176;
	}
}
