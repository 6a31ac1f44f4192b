using System;
using UnityEngine;

public class Tree1 : TreeChild
{
	public override Vector3 getRandomApplePosition(int height)
	{
		Vector2 vector = new Vector3(0f, 1.6f);
		Vector2 vector2 = new Vector3(1.1f, 1f);
		float num = -0.01624025f;
		// The apple centre rises 0.9517211 per km above km 2 from group 0's Y. Height 5 gives
		// YOfGroup0 + 1.6 + 2.855.
		float num2 = Singleton<TreeVisibleManager>.Instance.YOfGroup0 + (float)(height - 2) * 0.9517211f;
		vector += new Vector2(num, num2);
		Vector3 result = vector + UnityEngine.Random.insideUnitCircle * (vector2.x * 0.4f);
		result += new Vector3(0f, 0f, -0.2f);
		return result;
	}
}
