namespace Net.Pelsanex.NRtfTree.Core
{
    /// <summary>The kinds of token RtfLex reads.</summary>
    public enum RtfTokenType
    {
        None,
        Keyword,
        Control,
        Text,
        Eof,
        GroupStart,
        GroupEnd
    }

    /// <summary>One token of an RTF document: its type, its keyword or text, and its numeric parameter.</summary>
    public class RtfToken
    {
        public RtfTokenType Type = RtfTokenType.None;
        public string Key = "";
        public bool HasParameter;
        public int Parameter;
    }
}
