// Stand-in for the ToJ Mask plug-in component: holds useMaskAlphaChannel; nothing is masked.
using UnityEngine;

namespace ToJ
{
	public class Mask : MonoBehaviour
	{
		public bool useMaskAlphaChannel;
	}
}
