using System;
using System.Globalization;

namespace PribeVo.PlugInSystem
{
    public delegate void DataRequestEventHandler(object sender, DataRequestArgs d);

    /// <summary>
    /// Any type that implements this interface is picked up by PlugInManager.Load.
    /// </summary>
    public interface IPlugIn
    {
        /// <summary>
        /// Load never reads this; the record's Name comes from the assembly instead.
        /// </summary>
        string PlugInName
        { get; }

        string Display
        { get; }

        Version Version
        { get; }

        CultureInfo Culture
        { get; set; }

        /// <summary>
        /// An event request that must be delegated in order to allow PlugIns to request data from Z-Pick.
        /// PlugIns that do not require data may omit the delegate.
        /// </summary>
        event DataRequestEventHandler DataRequest;

        /// <summary>
        /// An object containing the data requested by the PlugIn is passed to this method.
        /// If the data cannot be cast to the requested type, an exception should be thrown.
        /// </summary>
        void SetData(object data);

        /// <summary>
        /// Executes the main functionality of the PlugIn.
        /// </summary>
        bool PerformAction();
    }
}
