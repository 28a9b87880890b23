/*
 * Marks a directory entry as local or network. No member equals zero.
 */
namespace FenvoNor.Objects.Enums
{
    public enum DirectoryConfigurationType
    {
        Local = 1,
        Network = 2      
    }
}
