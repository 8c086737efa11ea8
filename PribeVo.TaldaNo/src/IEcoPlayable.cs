#region Using directives

using System;

#endregion

namespace PribeVo.TaldaNo
{
  /// <summary>
  /// The interface <b>IEcoPlayable</b> is used to define a data
  /// player in the Eco Drive application environment.
  /// </summary>
  /// <seealso cref="IEcoControl"/>,
  /// <seealso cref="IEcoObject"/>,
  /// <seealso cref="IEcoPrintable"/>
  public interface IEcoPlayable
  {
    /// <summary>
    /// Refreshs an eco control player by the current movable control.
    /// </summary>
    /// <param name="sender">
    /// The sender who raises this event.
    /// </param>
    /// <param name="e">
    /// The event.
    /// </param>
    /// <returns>
    /// This method does not have a return value.
    /// </returns>
    void RefreshByPlayer(object sender, EventArgs e);
  }
}
