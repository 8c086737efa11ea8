#region Using directives

using System.IO;

using System.Windows.Forms;

#endregion

namespace PribeVo.TaldaNo
{
  /// <summary>
  /// The interface <b>IEcoObject</b> is used to define basic
  /// data control in the Eco Drive application environment.
  /// </summary>
  /// <seealso cref="IEcoControl"/>,
  /// <seealso cref="IEcoPrintable"/>,
  /// <seealso cref="IEcoPlayable"/>
  public interface IEcoObject
  {
    /// <summary>
    /// Gets or sets the is deleted flag.
    /// </summary>
    /// <value>
    /// This value is <b>True</b> as the eco object is deleted otherwise
    /// <b>False</b>.
    /// </value>
    bool IsDeleted { get; set; }

    /// <summary>
    /// Gets or sets the is changed flag.
    /// </summary>
    /// <value>
    /// This value is <b>True</b> as the eco object is changed otherwise
    /// <b>False</b>.
    /// </value>
    bool IsChanged { get; set; }

    /// <summary>
    /// Gets or sets <b>Filename</b> of the physical level
    /// </summary>
    /// <value>
    /// This value contains the <b>Filename</b> of the physical level.
    /// </value>
    string Filename { get; set; }

    /// <summary>
    /// Gets <b>Key</b> of the logical level
    /// </summary>
    /// <value>
    /// This value contains the <b>Key</b> of the logical level.
    /// </value>
    string Key { get; }

    /// <summary>
    /// This method retrieves a presentation form for the data controlled
    /// by the instance of this class.
    /// </summary>
    /// <value>
    /// This method retrieves a new created <see cref="Form"/> for the data
    /// controlled by the instance of this class or <b>null</b> as no form
    /// class is associated.
    /// </value>
    Form GetForm();

    /// <summary>
    /// This method retrieves a presentation form for the data controlled
    /// by the instance of this class with a given form as parent.
    /// </summary>
    /// <param name="Parent">
    /// The <see cref="Form"/> to use as parent form.
    /// </param>
    /// <value>
    /// This method retrieves a new created <see cref="Form"/> for the data
    /// controlled by the instance of this class or <b>null</b> as no form
    /// class is associated.
    /// </value>
    Form GetForm(Form Parent);

    /// <summary>
    /// This method loads in a new logical object from physical memory using a given path.
    /// </summary>
    /// <param name="Filepath">
    /// A <b>string</b> containing the full path for the physical memory mapped object.
    /// </param>
    /// <returns>
    /// This method returns <b>true</b> as the object has been successfully loaded,
    /// otherwise <b>false</b>.
    /// </returns>
    bool Load(string Filepath);

    /// <summary>
    /// This method loads in a new logical object from physical memory using a given
    /// text reader object.
    /// </summary>
    /// <param name="textreader">
    /// A <b>TextReader</b> object set on the physical memory mapped object.
    /// </param>
    /// <returns>
    /// This method returns <b>true</b> as the object has been successfully loaded,
    /// otherwise <b>false</b>.
    /// </returns>
    bool Load(TextReader textreader);

    /// <summary>
    /// This method saves an existed logical object to physical memory using a given path.
    /// </summary>
    /// <param name="Filepath">
    /// A <b>string</b> containing the full path for the physical memory mapped object.
    /// </param>
    /// <returns>
    /// This method returns <b>true</b> as the object has been successfully saved,
    /// otherwise <b>false</b>.
    /// </returns>
    bool Save(string Filepath);

    /// <summary>
    /// This method saves an existed logical object to physical memory using a given
    /// stream.
    /// </summary>
    /// <param name="stream">
    /// A <b>Stream</b> object for the physical memory mapped object.
    /// </param>
    /// <returns>
    /// This method returns <b>true</b> as the object has been successfully saved,
    /// otherwise <b>false</b>.
    /// </returns>
    bool Save(Stream stream);

    /// <summary>
    /// This method creates a deep copy of the eco object
    /// </summary>
    /// <value>
    /// This method returns a new created <see cref="IEcoObject"/> instance as the deep
    /// copy from the eco object.
    /// </value>
    IEcoObject Clone();
  }
}
