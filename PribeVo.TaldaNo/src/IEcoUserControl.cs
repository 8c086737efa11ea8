#region Using directives

using System;

#endregion

namespace PribeVo.TaldaNo
{
  /// <summary>
  /// The interface <b>IEcoUserControl</b> is used to link an eco user control
  /// with a user interface.
  /// </summary>
  /// <seealso cref="IEcoObjectForm"/>
  public interface IEcoUserControl
  {
    /// <summary>
    /// The object which is dependent set on this form.
    /// </summary>
    IEcoObject BaseObject { get; set; }

    /// <summary>
    /// This event is raised as the <b>Validation</b> result is <b>true</b>.
    /// </summary>
    event EventHandler InputChanged;

    /// <summary>
    /// Validates the user input and returns <b>true</b> as this it's data is valid otherwise
    /// <b>false</b>.
    /// </summary>
    /// <value>
    /// This value is <b>true</b> as the results are available otherwise <b>false</b>.
    /// </value>
    bool Validate();

    /// <summary>
    /// Accepts the user input and stores it permanently.
    /// </summary>
    void Accept();

    /// <summary>
    /// Sets the language depend on the form language settings.
    /// </summary>
    void SetLanguage();
  }
}
