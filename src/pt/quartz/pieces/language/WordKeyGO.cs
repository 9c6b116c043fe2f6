/*
 * Lets a scene object carry a WordKey set in the inspector.
 */
using UnityEngine;

namespace pt.quartz.pieces.language
{
	public class WordKeyGO : MonoBehaviour
	{
		public WordKey wordKey;
	}
}
