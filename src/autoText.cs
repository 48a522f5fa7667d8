using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;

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

	/// <summary>
	/// Clearing the text and the position restarts the reveal loop with the new text.
	/// </summary>
	public virtual void WriteText( string aText)
	{
		wordsTEXT.text = string.Empty;
		currentPosition = 0;
		Text = aText;
		tutorialSound.Play();
	}

	/// <summary>
	/// The extra lines are appended once, each on a new line. After that one character is revealed
	/// every Delay seconds, indefinitely.
	/// </summary>
	public virtual /*Yield*/ IEnumerator Start()
	{
		{
			int index = 0;
			var lines = additionalLines;
			int count = lines.Length;
			for ( ; index < count; ++index)
			{
				Text = ((string)(RuntimeServices.op_Addition(Text, RuntimeServices.op_Addition("\n", lines[index]))));
			}
		}
		for (; ; )
		{
			if (currentPosition < Text.Length)
			{
				wordsTEXT.text = ((string)(RuntimeServices.op_Addition(wordsTEXT.text, (object)Text[currentPosition++])));
			}
			yield return new WaitForSeconds(Delay);
		}
	}
}
