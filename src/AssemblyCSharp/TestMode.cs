/*
 * Holds one static flag with two states, shared process-wide and disabled by default.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class TestMode
	{
		public enum State{
			DISABLE = 0,ENABLE = 1
		};

		public static State state = State.DISABLE;
	}
}
