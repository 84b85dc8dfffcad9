/// <summary>
/// One titled paragraph of a bulletin or help text, as ContentTextElement shows it.
/// </summary>
public class Content
{
    public string title_ = "";
    public string content_ = "";
}
