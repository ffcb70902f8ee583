/*
 * NGUI button that loads the Lobby scene when clicked and its trigger is OnClick; the hover and
 * press callbacks take no action.
 */
using UnityEngine;

public class GameBtn : MonoBehaviour {
	
	public int _levelLoadInt;
	
	public Trigger trigger;

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == Trigger.OnMouseOver) {}
			if (!isOver && trigger == Trigger.OnMouseOut) {}
		}
	}		
	
	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == Trigger.OnPress) {}
			if (!isPressed && trigger == Trigger.OnRelease) {}
		}
	}

	void OnClick ()
	{
		if (enabled)
		{
			if (trigger == Trigger.OnClick) Application.LoadLevel("Lobby"); 
		}
	}
	
	/// <summary>
	/// Selects which NGUI event the button reacts to; only OnClick leads to a scene load.
	/// </summary>
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}
}
