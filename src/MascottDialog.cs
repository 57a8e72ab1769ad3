/*
 * Serializable pairing of a dialog line's text with its audio clip.
 */
using System;
using UnityEngine;

[Serializable]
public class MascottDialog
{
	public MascottDialog(){
	}

	public string Text { get; set; }

	public AudioClip Clip { get; set; }
}
