// Stand-in for the Facebook SDK 6 call result: the text answered, or an error.
public class FBResult
{
    public FBResult(string text, string error)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }

    public string Error { get; private set; }
}
