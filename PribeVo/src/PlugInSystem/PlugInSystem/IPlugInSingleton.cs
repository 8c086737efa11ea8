/*
 * Declares one factory method, CreateInstance, that returns an untyped object.
 */
namespace PlugInSystem.PlugInSystem
{
    public interface IPlugInSingleton
    {
        object CreateInstance();
    }
}
