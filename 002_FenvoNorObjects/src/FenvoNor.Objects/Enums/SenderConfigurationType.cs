namespace FenvoNor.Objects.Enums
{
    public enum SenderConfigurationType
    {
        RemoteServer = 1,
        Database = 2
    }
}
