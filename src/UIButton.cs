/*
 * Tracks whether the pointer is held on this UI element: pressed turns true on pointer down and
 * false on pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public bool updateEveryFrame;
	private bool pressed;

	public void OnPointerDown(PointerEventData eventData)
	{
		pressed = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		pressed = false;
	}

	private void Update()
	{
	}
}
