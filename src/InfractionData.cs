/*
 * Declares the InfractionData type, which has no members.
 */
namespace TellaDor.Services.Infraction
{
    public class InfractionData
    {
    }
}
