#region Using directives

using System.Drawing.Printing;

#endregion

namespace PribeVo.TaldaNo
{
  /// <summary>
  /// The interface <b>IEcoPrintable</b> is used to define a printable
  /// data control in the Eco Drive application environment.
  /// </summary>
  /// <seealso cref="IEcoControl"/>,
  /// <seealso cref="IEcoObject"/>,
  /// <seealso cref="IEcoPlayable"/>
  public interface IEcoPrintable
  {
    /// <summary>
    /// This property gets/sets the print page settings
    /// </summary>
    /// <value>
    /// This property gets/sets the current <see cref="PageSettings"/> object of the
    /// <see cref="IEcoPrintable"/> object.
    /// </value>
    PageSettings PageSettings { get; set; }

    /// <summary>
    /// This property gets/sets the print printer settings
    /// </summary>
    /// <value>
    /// This property gets/sets the current <see cref="PrinterSettings"/> object of the
    /// <see cref="IEcoPrintable"/> object.
    /// </value>
    PrinterSettings PrinterSettings { get; set; }

    /// <summary>
    /// This method returns a new <b>PrintDocument</b> object in media format.
    /// </summary>
    /// <param name="PageSettings">
    /// The new <see cref="PageSettings"/> object.
    /// </param>
    /// <returns>
    /// This method returns the new <see cref="PrintDocument"/> object in media format.
    /// </returns>
    PrintDocument Preview(PageSettings PageSettings);

    /// <summary>
    /// This method shows the print page setup dialog and updates the page setting object on success.
    /// </summary>
    /// <param name="PageSettings">
    /// The current <see cref="PageSettings"/> object.
    /// </param>
    void ShowPageSetupDialog(PageSettings PageSettings);

    /// <summary>
    /// This method shows the print printer setup dialog and updates the printer setting object on success.
    /// </summary>
    /// <param name="PrinterSettings">
    /// The current <see cref="PrinterSettings"/> object.
    /// </param>
    void ShowPrinterSetupDialog(PrinterSettings PrinterSettings);

    /// <summary>
    /// This method prints the data object on the current printer.
    /// </summary>
    /// <param name="PageSettings">
    /// The <see cref="PageSettings"/> containing the page setup settings for the print document.
    /// </param>
    /// <value>
    /// This method does not have a return value.
    /// </value>
    void Print(PageSettings PageSettings);

    /// <summary>
    /// Save the print settings from the current print document and the printer setting object.
    /// </summary>
    void SavePrintSettings();

    /// <summary>
    /// Load the print settings for the current print document and returns the course object together in
    /// a  <see cref="PrinterSettings"/> object.
    /// </summary>
    void LoadPrintSettings();
  }
}
