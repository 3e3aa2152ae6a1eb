/*
 * Carries the newly focused player index, fixed at construction and read-only afterwards.
 */
using UnityEngine;

public class FocusPlayerEventArgs : System.EventArgs
{
	private int focusedPlayer;

	public FocusPlayerEventArgs (int focusedPlayer)
	{
		this.focusedPlayer = focusedPlayer;
	}
	public int FocusedPlayer{
		get{return this.focusedPlayer;}
	}
}
