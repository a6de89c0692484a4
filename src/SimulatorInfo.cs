/*
 * Declares the SimulatorInfo type, which has no members.
 */
namespace TellaDor.Platform.ApiModel.Get
{
    public class SimulatorInfo
    {
    }
}
