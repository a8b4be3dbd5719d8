/*
 * Reads and writes numbers, lists and a descending score table as text under
 * Application.persistentDataPath plus folderName, swapping each character through valueMap and
 * stringMap on write and reversing it on read. valueMap holds only the digits and '.', so any
 * other character, commas and minus signs included, is dropped on write. Readers give null or 0
 * for a missing file. readFile takes the stored name as is, while the other members pass fileName
 * through Encryption.randName, which is why readFileToFloat, readFileToInt and saveScore convert
 * the name before calling readFile.
 */
using UnityEngine;
using System;
using System.IO;
using Array = UnityScript.Lang.Array;


[System.Serializable]
public class ReadWriteFile2 : MonoBehaviour
{
	public static string folderName="/Temp/";
	/// <summary>
	/// The maps pair by position and must keep equal length and distinct characters; note that ','
	/// appears in stringMap as the code for '2'.
	/// </summary>
	public static string valueMap="0968541237.";
	public static string stringMap="[!pA'Ls,?V+";
	/// <summary>
	/// Read only by saveScore; with the default 0 an existing score file is rewritten with no
	/// entries.
	/// </summary>
	public static int maxHistory;
	public static bool checkFileExist (string fileName)
	{
		string path = Application.persistentDataPath + folderName + Encryption.randName (fileName);
		var file = new FileInfo (path);
		return file.Exists;
	}
	/// <summary>
	/// Null when the file is missing; an empty file gives an empty Array.
	/// </summary>
	public static Array readFileArrary (string fileName)
	{
		Array _result = null; 
		string path = Application.persistentDataPath + folderName + Encryption.randName (fileName);
		var file = new FileInfo (path);
		if (file.Exists) {
			StreamReader reader = new StreamReader (path); 
			_result = new Array (); 
			string text = reader.ReadLine (); 
			while (text != null) {
				_result.Add (StringToValue (text)); 
				text = reader.ReadLine (); 
			} 
			reader.Close ();
		}
	
		return _result;
	}

	/// <summary>
	/// fileName must already be the stored name, because no Encryption.randName conversion happens
	/// here.
	/// </summary>
	public static Array readFile (string fileName)
	{
		string path = Application.persistentDataPath + folderName + fileName;
		var file = new FileInfo (path);
		if (file.Exists) {
			StreamReader reader = new StreamReader (path);

			Array _result = new Array ();
			string text = reader.ReadLine ();
			while (text != null) {
				_result.Add (StringToValue (text));
				text = reader.ReadLine ();
			}
			reader.Close ();
			return _result;
		}
		return null;
	}
	public static void writeFakeDate (string fileName)
	{
		Array a = new Array ();
		// count runs from 1 to 9 and each value from 1 to 99999, as int Random.Range excludes its
		// upper bound; the file goes to /Date/ under the raw name.
		int count = UnityEngine.Random.Range (1, 10);
		for (int i = 0; i < count; i++) {
			a.Add (string.Empty + UnityEngine.Random.Range (1, 100000));
		}
		writeFakeDateFn (a, fileName);
	}

	public static void writeFakeDateFn (Array _data, string fileName)
	{
		string path = Application.persistentDataPath + "/Date/";
		if (!Directory.Exists (path))
			Directory.CreateDirectory (path);
		path = path + fileName;
		StreamWriter writer = new StreamWriter (path);
		for (int i = 0; i < _data.Count; i++) {
			writer.WriteLine (valueToStringArrary (string.Empty + _data [i]));
			
		}
		writer.Close ();
		
	}

	public static void writeFile (Array _data, string fileName)
	{
		string path = Application.persistentDataPath + folderName;
		
		if (!Directory.Exists (path))
			Directory.CreateDirectory (path);
		path = path + Encryption.randName (fileName);
		StreamWriter writer = new StreamWriter (path);
		for (int i = 0; i < _data.Count; i++) {
			writer.WriteLine (valueToStringArrary (string.Empty + _data [i]));
	
		}
		writer.Close ();
		// print is MonoBehaviour's static logging helper, which is why a static method can call
		// it.
		print ("Save To " + path);
		
	}

	/// <summary>
	/// Behaves exactly like valueToString(string); both prepend an empty string and encode.
	/// </summary>
	public static string valueToStringArrary (string _value)
	{
		return valueToStringFn (string.Empty + _value);
	}

	public static string valueToString (int _value)
	{
		return valueToStringFn (string.Empty + _value);
	}

	public static string valueToString (float _value)
	{
		return valueToStringFn (string.Empty + _value);
	}

	public static string valueToString (string _value)
	{
		return valueToStringFn (string.Empty + _value);
	}

	/// <summary>
	/// Example: "1.5" becomes "s+L", since '1' is at index 6, '.' at 10 and '5' at 4.
	/// </summary>
	public static string valueToStringFn (string _value)
	{
		string stringValue = string.Empty;
		for (int i = 0; i < _value.Length; i++) {
			for (int j = 0; j < valueMap.Length; j++) {
				if (_value [i] == valueMap [j]) {
					stringValue = stringValue + stringMap [j];
				}
			}
		}
		return stringValue;
	}

	/// <summary>
	/// Characters outside stringMap are skipped, so a damaged line decodes shorter rather than
	/// throwing here.
	/// </summary>
	public static string StringToValue (string _string)
	{
		string valueString = string.Empty;
		for (int i = 0; i < _string.Length; i++) {
			for (int j = 0; j < stringMap.Length; j++) {
				if (_string [i] == stringMap [j]) {
					valueString = valueString + valueMap [j];
				}
			}
		}
		return valueString;
	}
	/* writefile */
	public static void writeFileFloat (float _data, string fileName)
	{
		string path = Application.persistentDataPath + folderName;
		
		if (!Directory.Exists (path))
			Directory.CreateDirectory (path);
		path = path + Encryption.randName (fileName);
		StreamWriter writer = new StreamWriter (path);
		writer.WriteLine (valueToString (_data));
		writer.Close ();
		
	}

	public static void writeFileInt (int _data, string fileName)
	{
		string path = Application.persistentDataPath + folderName;
		
		if (!Directory.Exists (path))
			Directory.CreateDirectory (path);
		path = path + Encryption.randName (fileName);
		StreamWriter writer = new StreamWriter (path);
		writer.WriteLine (valueToString (_data));
		writer.Close ();
		
	}
	/* readFile */
	public static float readFileToFloat (string fileName)
	{
		float _result;
		string path = Application.persistentDataPath + folderName + Encryption.randName (fileName);
		var file = new FileInfo (path);


		if (file.Exists) {
			// A missing file, an empty file or a first line TryParse rejects all give 0.
			Array result = readFile (Encryption.randName (fileName));
			if (result.length > 0) {
				float.TryParse ((string)result [0], out _result);
			} else {
				_result = 0;
			}
		} else 
			_result = 0;
		return _result;
	}

	public static int readFileToInt (string fileName)
	{
		int _result;
		string path = Application.persistentDataPath + folderName + Encryption.randName (fileName);
		var file = new FileInfo (path);
		
		
		if (file.Exists) {
			Array result = readFile (Encryption.randName (fileName));
			if (result.length > 0) {
				
				int.TryParse ((string)result [0], out _result);
			} else {
				_result = 0;
			}
		} else 
			_result = 0;
		return _result;
	}

	/// <summary>
	/// Keeps scores sorted from highest to lowest, capped at maxHistory. On a tie the existing
	/// entry stays ahead. When the list is full, the lowest entry is dropped.
	/// int.Parse throws on an empty decoded line.
	/// </summary>
	public static void saveScore (int score, string fileName)
	{
		
		string path = Application.persistentDataPath + folderName + Encryption.randName (fileName);
		var file = new FileInfo (path);
		Array _return = new Array ();
		bool _added = false;
		if (file.Exists) {
			Array result = readFile (Encryption.randName (fileName));
			// Only the first maxHistory stored lines are considered; any later lines are lost on
			// rewrite.
			for (int i = 0; i < result.Count; i++) {      
				if (i < maxHistory) {
					
					// ':' never survives decoding, so _parts[0] is always the whole line.
					string[] _parts = ((string)result [i]).Split (':');
					int _entryScore = int.Parse (_parts [0]);
					if (_added == false) {
						if (score > _entryScore) {
							_added = true;
							_return.Add (score);
							// Example with maxHistory 2, stored 50,30 and score 40: 50 is copied,
							// 40 is inserted, and _return is then full, so 30 is dropped, leaving
							// 50,40.
							if (_return.Count < maxHistory) {
								_return.Add (result [i]);
							}
						} else {
							_return.Add (result [i]);
							if ((result.Count - 1 == i) && (result.Count < maxHistory))
								_return.Add (score);
						}
					} else if (_return.Count < maxHistory) {
						_return.Add (result [i]);
					}
				}
				
			}
		} else {
			_return.Add (score);
		}
		writeFile (_return, fileName);
	}
}
