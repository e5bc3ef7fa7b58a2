namespace UnityEngine.Purchasing.Security {
	using System;
	public class AppleTangle
	{
		public static byte[] Data() {
			if (!IsPopulated) return null; else return Obfuscator.DeObfuscate(data, order, key);
		}

		/// <summary>
		/// The constructor sets nothing; every member Data reads is static.
		/// </summary>
		public AppleTangle()
		{
		}

		public static readonly bool IsPopulated = true;

		private static byte[] data = System.Convert.FromBase64String("O6k5bkn73EW3G5KAsliojkjguWPHx57RwMDc1Z7T392f0cDA3NXT0XmpwkXtvmXP7ytClbMK5T/97b1BxNjfwtnEyYGmgKS2s+W0s6O98cC9trmaNvg2R72xsbW1sLMysbGw7BsTwSL34+VxH5/xA0hLU8B9VhP8z/EYKElhetYslNuhYBMLVKuac6/e1JDT397U2cTZ397DkN/WkMXD1a81MzWrKY33h0IZK/A+nGQBIKJomjb4Nke9sbG1tbCA0oG7gLm2s+W3XM2JMzvjkGOIdAEPKv+620+bTIOG6oDSgbuAubaz5bS2o7Ll44GjMKSbYNn3JMa5TkTbPZ7wFkf3/c+/LY1Dm/mYqnhOfgUJvmnurGZ7jZaAlLaz5bS7o63xwMDc1ZDz1cLEyoAyscaAvraz5a2/sbFPtLSzsrEBgOhc6rSCPNgDP61u1cNP1+7VDIChtrPltLqjuvHAwNzVkPne056B1IWTpful6a0DJEdGLC5/4Apx6OC0tqOy5eOBo4ChtrPltLqjuvHAwJ+AMXO2uJu2sbW1t7KygDEGqjEDxNnW2dPRxNWQ0smQ0d7JkMDRwsSAMrQLgDKzExCzsrGysrGygL22uZDR3tSQ09XCxNnW2dPRxNnf3pDAaYbPcTflaRcpCYLyS2hlwS7OEeI/wzHQdqvruZ8iAkj0+EDQiC6lRYWCgYSAg4bqp72DhYCCgImCgYSAlFJbYQfAb7/1UZd6Qd3IXVcFp6cHqw0j8pSimne/rQb9LO7TePswp/loxi+DpNURxyR5nbKzsbCxEzKxryFrrvfgW7Vd7sk0nVuGEuf85Vy2s+WtvrSmtKSbYNn3JMa5TkTbPYYp/J3IB108K2xDxytCxmLHgP9xBYodRL++sCK7AZGmnsRljL1r0qYORMMrXmLUv3vJ/4RoEo5JyE/beNc/uASQR3scnJDfwAaPsYA8B/N/kN/WkMTY1ZDE2NXekNHAwNzZ09GckNPVwsTZ1tnT0cTVkMDf3NnTyaaApLaz5bSzo73xwMDc1ZDi39/EkPPxgDKxkoC9trmaNvg2R72xsbEysbC2uZo2+DZH09S1sYAxQoCatsDc1ZDi39/EkPPxgK6nvYCGgISCJS7KvBT3O+tkpoeDe3S//X6k2WGe8BZH9/3PuO6Ar7az5a2TtKiAprWwszKxv7CAMrG6sjKxsbBUIRm5wNzVkPPVwsTZ1tnT0cTZ396Q8cW4m7axtbW3srGmrtjExMDDip+fx7jugDKxobaz5a2QtDKxuIAysbSA6Re1ucyn8OahrsRjBzuTi/cTZd/c1ZD53tOegZaAlLaz5bS7o63xwBhszpKFepVlab9m22QSlJOhRxEc2dbZ09HE2d/ekPHFxNjfwtnEyYH1zq/82+Am8Tl0xNK7oDPxN4M6McLR08TZ09WQw8TRxNXd1d7Ew56A4tXc2dHe09WQ396QxNjZw5DT1cLS3NWQw8TR3tTRwtSQxNXC3cOQ0XDTg8dHirec5ltqv5G+agrDqf8FtoC/trPlraOxsU+0tYCzsbFPgK3JkNHDw8Xd1cOQ0dPT1cDE0d7T1Y2W15A6g9pHvTJ/blsTn0nj2uvU4Bo6ZWpUTGC5t4cAxcWR");

		private static int[] order = new int[] { 16,36,19,5,47,24,17,43,49,36,51,49,32,22,51,28,26,36,20,19,37,39,26,45,58,55,43,53,59,53,59,59,48,45,50,39,41,44,48,43,50,41,44,59,51,47,59,47,52,58,54,58,55,59,55,58,57,59,58,59,60 };
		private static int key = 176;
	}
}
