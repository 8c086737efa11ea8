/*
 * Pairs settable keywords with read-only values and an override flag.
 */
namespace PribeVo.PlugInSystem
{
    public interface IPlugInOutput
    {
        string[] Keywords
        { get; set;  }

        bool ForceOverride
        { get;  }

        string[] Values
        { get;  }
    }
}
