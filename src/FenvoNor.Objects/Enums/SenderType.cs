/*
 * Transport for the remote sender, numbered from 1, so zero has no name.
 */
namespace FenvoNor.Objects.Enums
{
    public enum SenderType
    {
        TCP = 1,
        UDP = 2
    }
}
