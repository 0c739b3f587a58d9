using UnityEngine;

public static class Generic {
	/// <summary>
	/// Puts lChild under lParent, on its position, so that it moves with it.
	/// </summary>
	public static void ObjectAttach(Transform lChild, Transform lParent) {
		lChild.parent = lParent;
		lChild.localPosition = new Vector3(0f, 0f, 0f);
	}
}
