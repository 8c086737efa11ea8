namespace PribeVo.TaldaNo
{
  /// <summary>
  /// The interface <b>IEcoOption</b> is used to link an eco user control
  /// with a user interface.
  /// </summary>
  /// <seealso cref="IEcoUserControl"/>
  public interface IEcoOption
  {
    /// <summary>
    /// The name of the option.
    /// </summary>
    string Text { get; set; }

    /// <summary>
    /// Save the settings permanently.
    /// </summary>
    void SaveSettings();

    /// <summary>
    /// Load the settings.
    /// </summary>
    void LoadSettings();
  }
}
