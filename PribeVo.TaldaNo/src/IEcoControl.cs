using System.Windows.Forms;

namespace PribeVo.TaldaNo
{
  /// <summary>
  /// The interface <b>IEcoControl</b> is used to define a
  /// basic presentation control in the Eco Drive application
  /// environment.
  /// </summary>
  /// <seealso cref="IEcoPrintable"/>,
  /// <seealso cref="IEcoPlayable"/>
  public interface IEcoControl
  {
    /// <summary>
    /// Gets the eco object presentation control itself.
    /// </summary>
    /// <returns>
    /// The <see cref="IEcoObject"/> control itself otherwise
    /// <b>null</b>.
    /// </returns>
    Control GetControl();
  }
}
