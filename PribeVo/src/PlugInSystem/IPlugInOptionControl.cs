/*
 * Lets an option control report whether its settings are accepted.
 */
namespace PribeVo.PlugInSystem
{
    public interface IPlugInOptionControl
    {
        bool Accept();
    }
}
