/*
 * Picks a random apple spot for a tree segment at a given height. It starts from a fixed centre,
 * adds the group-0 Y plus one child step for each height above 2, scatters the point within radius
 * 0.44 (1.1 × 0.4) and sets z to -0.2.
 */
using System;
using UnityEngine;

public class Tree1 : TreeChild
{
	public override Vector3 getRandomApplePosition(int height)
	{
		Vector2 centerOffset = new Vector3(0f, 1.6f);
		Vector2 randomAreaRadius = new Vector3(1.1f, 1f);
		float xOffset = -0.01624025f;
		float yOffset = Singleton<TreeVisibleManager>.Instance.YOfGroup0 + (height - 2) * TreeVisibleManager.YDif_Child;
		centerOffset += new Vector2(xOffset, yOffset);
		Vector3 result = centerOffset + UnityEngine.Random.insideUnitCircle * (randomAreaRadius.x * 0.4f);
		result += new Vector3(0f, 0f, -0.2f);
		return result;
	}
}
