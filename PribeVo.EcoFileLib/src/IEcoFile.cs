using System;
using System.IO;
using System.Collections.ObjectModel;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// Beschreibung der Methoden und Eigenschaften des Fahrtformats
	/// </summary>
	public interface IEcoFile
	{
		/// <summary>
		/// occurs progress of loading
		/// </summary>
		event EcoFile.ProgressEventHandler Progress;

		/// <summary>
		/// der Vektor mit den Fahrtrohdaten
		/// </summary>
		Collection<IEcoFileData> Data
		{
			get;
			set;
		}

		/// <summary>
		/// die Header-Informationen
		/// </summary>
		EcoFileHeader Header
		{
			get;
			set;
		}

		/// <summary>
		/// information about the count of checksum errors during loading
		/// </summary>
		int CheckSumErrors
		{
			get;
		}

		/// <summary>
		/// information about if trip was read with ignore of checksum 0
		/// </summary>
		bool IgnoreChecksumZero
		{
			get;
			set;
		}

		/// <summary>
		/// Schreibt die Fahrt im Textformat in den StreamWriter
		/// </summary>
		/// <param name="stream">The streamwriter.</param>
		/// <returns>true, wenn erfolgreich</returns>

		bool WriteText(StreamWriter stream);

		/// <summary>
		/// Schreibt die Fahrt im Textformat auf den Ausgabestream
		/// </summary>
		/// <param name="s">der Ausgabestream</param>
		/// <returns>
		/// true, wenn die Fahrt erfolgreich geschrieben wurde oder false,
		/// wenn ein Fehler auftrat.
		/// </returns>
		bool WriteText(Stream s);

		/// <summary>
		/// Schreibt die Fahrt binaer auf den Ausgabestream
		/// </summary>
		/// <param name="stream">der Ausgabestream</param>
		/// <returns>
		/// true, wenn die Fahrt erfolgreich geschrieben wurde oder false,
		/// wenn ein Fehler auftrat.
		/// </returns>
		bool Write(Stream stream);

		/// <summary>
		/// Liest die Fahrt vom Eingabestream im binaeren Format
		/// </summary>
		/// <param name="stream">Eingabestream</param>
		/// <returns>
		/// true, wenn die Fahrt erfolgreich gelesen wurde oder false,
		/// wenn ein Fehler auftrat.
		/// </returns>
		bool Read(Stream stream);

		/// <summary>
		/// Liest die Fahrt vom Eingabestream im Textformat
		/// </summary>
		/// <param name="s">Eingabestream</param>
		/// <returns>
		/// true, wenn die Fahrt erfolgreich gelesen wurde oder false,
		/// wenn ein Fehler auftrat.
		/// </returns>
		bool ReadText(Stream s);

		/// <summary>
		/// set the textfile header fields
		/// </summary>
		/// <param name="TextHeader">the holding textheader</param>
		void SetTextFileHeader(EcoTextFileHeader TextHeader);

		/// <summary>
		/// get the textfile header fields
		/// </summary>
		/// <returns>the filled textfile header</returns>
		EcoTextFileHeader GetTextFileHeader();
	}
}
