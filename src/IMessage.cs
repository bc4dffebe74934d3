namespace TortaVia.Push
{
    /// <summary>
    /// One template message; the library's caller implements it.
    /// </summary>
    public interface IMessage
    {
        string SignName { get; }

        string TemplateCode { get; }

        object PushData { get; }
    }
}
