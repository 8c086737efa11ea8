using System;
using PribeVo.DravoTix;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// Summary description for IHeader.
	/// </summary>
	public interface IEcoFileHeader
	{
		#region Header
		/// <summary>
		/// gibt als Byte-Array die Rohdaten zurueck
		/// </summary>
		byte[] Buffer
		{
			get; set;
		}

		/// <summary>
		/// gibt die Anzahl an Datensaetzen an
		/// </summary>
		UInt32 CountRecords
		{
			get; set;
		}

		/// <summary>
		/// gibt die Anzahl an Bytes an, die nach diesem Header folgen
		/// </summary>
		UInt32 FileLength
		{
			get; set;
		}

		/// <summary>
		/// die Version des Fahrtformats MS-8600
		/// </summary>
		UInt32 TripVersion
		{
			get; set;
		}

		/// <summary>
		/// liefert die Fahrzeugtypnummer des PKW
		/// </summary>
		UInt32 TypeOfCar
		{
			get; set;
		}

		/// <summary>
		/// liefert die Seriennummer der Hardware des MD-ECO
		/// </summary>
		UInt32 Serial
		{
			get; set;
		}

		/// <summary>
		/// gibt die Erkennungsnummer als Uint-Wert zur&uuml;ck
		/// </summary>
		UInt32[] Identifier
		{
			// Identifier[0] also holds the packed firmware version, and Identifier[2] the car
			// type.
			get; set;
		}

		/// <summary>
		/// liefert das Datum und die Uhrzeit zu Beginn der Fahrt
		/// </summary>
		DateTime TripBegin
		{
			get; set;
		}

		/// <summary>
		/// die Pr&uuml;fsumme eines Datensatzes ohne 2 Bytes am Ende des Datensatzes
		/// </summary>
		UInt16 Checksum
		{
			get; set;
		}

		/// <summary>
		/// gibt die Laenge des Headersatzes in Byte zurueck
		/// </summary>
		int Length
		{
			get;
		}
		#endregion

		#region Methoden
		/// <summary>
		/// gibt die Pruefsumme des Headers zurueck
		/// </summary>
		/// <returns>gibt die Pruefsumme des Headers</returns>
		UInt16 GetChecksum();

		/// <summary>
		/// gibt true zurueck, wenn die Pruefsumme stimmt
		/// </summary>
		/// <returns>true, wenn die Pruefsumme stimmt</returns>
		bool CheckSum();
		#endregion
	}
}
