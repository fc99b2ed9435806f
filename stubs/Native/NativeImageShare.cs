// Stand-in for the native share-sheet plug-in (NativeImageShare): the subject and text are kept and Share hands them to the (absent) system share sheet, which shows nothing.
using UnityEngine;

public class NativeImageShare
{
	string subject = "", text = "";

	public void SetSubject(string subject) { this.subject = subject ?? ""; }
	public void SetText(string text) { this.text = text ?? ""; }
	public void Share() { Debug.Log("Share sheet: " + subject + " | " + text); }
}
