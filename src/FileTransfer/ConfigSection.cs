namespace FileTransfer
{
    internal sealed class ConfigSection : ConfigBase
    {
    }
}
