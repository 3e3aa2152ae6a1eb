/*
 * Carries one selection input key, fixed at construction and read-only.
 */
using UnityEngine;

public class SelectionInputKeyEventArgs : System.EventArgs
{
	private InputAction key;

	public SelectionInputKeyEventArgs (InputAction key)
	{
		this.key = key;
	}
	public InputAction Key{
		get{return this.key;}
	}
}
