/*
 * Selects the sender kind. None is zero, so the default value means none.
 */
namespace FenvoNor.Objects.Enums
{
    public enum SenderConfigurationType
    {
        None = 0,
        RemoteServer = 1,
        Database = 2
    }
}
