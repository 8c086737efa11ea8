namespace PribeVo.TaldaNo
{
  /// <summary>
  /// The interface <b>IEcoObjectForm</b> is used to link an eco object with a
  /// user interface.
  /// </summary>
  /// <seealso cref="IEcoObject"/>
  public interface IEcoObjectForm
  {
    /// <summary>
    /// The object which is dependend set on this form.
    /// </summary>
    IEcoObject BaseObject { get; set; }

    /// <summary>
    /// Sets the language depend on the form language settings.
    /// </summary>
    void SetLanguage();
  }
}
