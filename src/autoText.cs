/*
 * Types text into a TextMesh one character at a time, like a typewriter.
 */
using UnityEngine;
using System.Collections;
using System;

// Makes the tutorial pop ups appear

[Serializable]
public class autoText : MonoBehaviour
{
	public int currentPosition;
	public float Delay = 0.1f;
	public string Text = string.Empty;
	public string[] additionalLines;
	public TextMesh wordsTEXT;
	public AudioSource tutorialSound;

	public virtual void WriteText( string aText)
	{
		wordsTEXT.text = string.Empty;
		currentPosition = 0;
		Text = aText;
		tutorialSound.Play();
	}

	public virtual IEnumerator Start()
	{
		{
			// Each additional line is appended after a newline. For example, Text "Hi" with lines
			// ["Go"] becomes "Hi\nGo", which is 5 characters.
			int index = 0;
			var lines = additionalLines;
			int count = lines.Length;
			for ( ; index < count; ++index)
			{
				Text = Text + "\n" + lines[index];
			}
		}
		// The loop never ends. With Delay 0.1, "Hi\nGo" takes 0.5 s to type, and then the loop
		// keeps waiting until WriteText resets currentPosition.
		for (; ; )
		{
			if (currentPosition < Text.Length)
			{
				wordsTEXT.text = wordsTEXT.text + Text[currentPosition++];
			}
			yield return new WaitForSeconds(Delay);
		}
	}
}
