/*
 * Base popup with empty enable and disable hooks; closing it deactivates its object.
 */
using UnityEngine;

public class PopupBase : MonoBehaviour
{
	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}

	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}
}
