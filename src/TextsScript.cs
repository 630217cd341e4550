/*
 * Shows a two-line message with the StartTextAnimation clip and, 2.5 seconds later, plays that
 * clip backwards to take it out again. Start saves the texts already on the two meshes so that
 * EnableDefaultText can bring them back. The animation must contain that clip, and the list must
 * hold at least two entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextsScript : MonoBehaviour {

    public List<TextMesh> tekstit;

    private string originalMessage;
    private string originalMessage2;

	// Use this for initialization
	void Start () {
        originalMessage = tekstit[0].text;
        originalMessage2 = tekstit[1].text;
	}

    private void EnableDefaultText()
    {
        animation["StartTextAnimation"].speed = 1;
        animation.Play();
        SetMessage(originalMessage, originalMessage2);
    }

    public void ShowMessage(string message, string message2)
    {

        // The speed is reset to 1 because DisableText leaves it at -1.
        animation["StartTextAnimation"].speed = 1;
        animation.Play();
        SetMessage(message, message2);
        StopAllCoroutines(); // Only the newest message is taken out
        StartCoroutine(DisableText());
    }

    private void SetMessage(string message, string message2)
    {
        tekstit[0].text = message;
        tekstit[1].text = message2;
        tekstit[0].gameObject.SetActive(true);
        tekstit[1].gameObject.SetActive(true);
    }

    IEnumerator DisableText()
    {
        // Skips one frame first, so the 2.5 second wait starts after the frame in which the
        // message appeared.
        yield return null;
        yield return new WaitForSeconds(2.5f);
        // A negative speed runs the clip in reverse from its end to animate the text back out; the
        // clip rewound to zero when it finished forward.
        animation["StartTextAnimation"].speed = -1;
        animation["StartTextAnimation"].time = animation["StartTextAnimation"].length;
        animation.Play();
    }
}
