namespace HandelsRegister
{
    /// <summary>
    /// Marks the shared library's assembly, where the embedded google-services configs live.
    /// </summary>
    public class Config
    {
    }
}
