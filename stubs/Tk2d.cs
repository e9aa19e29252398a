// Stand-in for 2D Toolkit (tk2d): not the library, only the members that src/ and the example call.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = new Color(1, 1, 1, 1);
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }
	public void Play() { Playing = true; }
	public void Stop() { Playing = false; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
	public Color color { get; set; } = new Color(1, 1, 1, 1);
}

/// <summary>On a mouse down, while enabled, sends the TouchDown message (with value, where the
/// method takes one) to the target object.</summary>
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string TouchDown = "";
	public int value;

	void OnMouseDown()
	{
		if (enabled && targetObject != null) targetObject.SendMessage(TouchDown, value);
	}
}
