/*
 * An empty class whose only member is a parameterless constructor.
 */
using UnityEngine.UI;
using UnityEngine.Events;

namespace AssemblyCSharp
{
	public class ActionGO
	{
		public ActionGO ()
		{
		}
	}
}
