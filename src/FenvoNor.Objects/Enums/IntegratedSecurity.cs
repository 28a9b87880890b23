/*
 * Five named options numbered 1 to 5. Zero has no name.
 */
namespace FenvoNor.Objects.Enums
{
    public enum IntegratedSecurity
    {
        True = 1,
        False = 2,
        Yes = 3,
        No = 4,
        SSPI = 5
    }
}
