// Stand-in for NGUI: nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
	}
}

public class UIGrid : MonoBehaviour
{
	public void Reposition()
	{
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UICenterOnChild : MonoBehaviour
{
	public static Transform Centered;

	public void CenterOn(Transform target)
	{
		Centered = target;
	}
}

public static class NGUITools
{
	/// <summary>
	/// Ignores parent here; NGUI's AddChild parents the copy under it.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab) => Object.Instantiate(prefab);
}
