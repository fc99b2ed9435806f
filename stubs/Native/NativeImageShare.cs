// Stand-in for the native share-sheet plug-in (NativeImageShare): the subject and text are kept and Share prints them on standard error, as the system share sheet would show them.
public class NativeImageShare
{
	string subject = "", text = "";

	public void SetSubject(string subject) { this.subject = subject ?? ""; }
	public void SetText(string text) { this.text = text ?? ""; }
	public void Share() { System.Console.Error.WriteLine("[share sheet] " + subject + ": " + text); }
}
