/*
 * Stores numbers, colors, lists and a descending score table as text files under
 * Application.persistentDataPath plus folderName. Each line is written through valueToString,
 * which swaps each character found in valueMap for the stringMap character at the same index, and
 * read back line by line through StringToValue, so only digits, '.' and ',' survive a round trip.
 * Most members pass fileName through Encryption.randName, but readFile uses the name as given, so
 * its callers convert the name first. saveScore reads the stored list, merges the new score in and
 * rewrites the whole file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Globalization;
using Array = UnityScript.Lang.Array;


[System.Serializable]
public class ReadWriteFile : MonoBehaviour
{
	/// <summary>
	/// Appended straight after Application.persistentDataPath and before the file name, so the
	/// surrounding slashes are what separate the path parts.
	/// </summary>
	public static string folderName="/Temp/";
	/// <summary>
	/// valueMap and stringMap pair by position and must keep equal length and distinct characters,
	/// or StringToValue no longer undoes valueToStringFn.
	/// </summary>
	public static string valueMap="0968541237.,";
	public static string stringMap="[!pA'Ls,?V+]";
	/// <summary>
	/// Read only by saveScore and never assigned in this class; with the default 0, an existing
	/// score file is rewritten with no entries.
	/// </summary>
	public static int maxHistory;
	public static bool checkFileExist(string fileName){
		string path=Application.persistentDataPath +folderName+Encryption.randName(fileName);
		var file = new FileInfo (path);
		return  file.Exists ;
	}

	/// <summary>
	/// Returns null when the file is missing, otherwise one decoded string per line in file order;
	/// an empty file gives an empty Array.
	/// </summary>
	public static Array readFileArrary (string fileName){
		string path=Application.persistentDataPath +folderName+Encryption.randName(fileName);
		Array _result = null;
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
	/// Expects each line to decode to "r,g,b,a". Components that fail to parse become 0. The rgba
	/// buffer is reused across lines, so a line with fewer than four parts keeps the leftover
	/// values from the line before, and a line with more than four throws.
	/// </summary>
	public static Color[] readFileToColor(string fileName){
		string path=Application.persistentDataPath +folderName+Encryption.randName(fileName);
		Color[] _result = null;
		var file = new FileInfo (path);
		if (file.Exists) {
			StreamReader reader = new StreamReader (path);
			Array lines = new Array ();
			string text = reader.ReadLine ();
			while (text != null) {
				lines.Add (StringToValue (text));
				text = reader.ReadLine ();
			}
			reader.Close ();
			
			_result = new Color[lines.Count];
			float[] rgba = new float[4];
			for (int i=0; i<lines.Count ; i++) {
				string[] parts = ((string)lines[i]).Split (','); 
				for (int y = 0; y < parts.Length; y++) {
					float.TryParse(parts[y],NumberStyles.Float,CultureInfo.InvariantCulture,out rgba[y]);
				}
				_result[i]= new UnityEngine.Color(rgba[0],rgba[1],rgba[2],rgba[3]);
				
			}
		}
		return _result;
	}
	/// <summary>
	/// Overwrites any existing file, one encoded line per color, under the same Encryption.randName
	/// conversion that readFileToColor applies.
	/// </summary>
	public static void writeFileToColor(Color[] _data,string fileName){
		string path=Application.persistentDataPath+folderName;
		
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+Encryption.randName(fileName);
			
		StreamWriter writer = new StreamWriter (path);
		for(int i=0;i<_data.Length;i++){
			// The comma is in valueMap, so the separators survive encoding. Example: r=1, g=0.5 is
			// written as "!+,[V?", with the other components following the same way. The numbers
			// are written with a point whatever the device's language, so the commas stay separators.
			writer.WriteLine (valueToString(string.Format(CultureInfo.InvariantCulture,"{0},{1},{2},{3}",_data[i].r,_data[i].g,_data[i].b,_data[i].a)));
			
		}
		writer.Close ();
		
			
	}
	public static Array readFile(string fileName){
		// The name is used exactly as given, with no Encryption.randName, so readFileToFloat,
		// readFileToInt and saveScore convert it before calling.
		string path=Application.persistentDataPath +folderName+fileName;
		Array _result = null;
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
	public static void writeFakeDate(string fileName){
		Array a = new Array ();
		// Random.Range with int arguments excludes its upper bound, so 1 to 9 values are written,
		// each from 1 to 99999.
		int count = UnityEngine.Random.Range (1,10);
		for (int i=0; i<count; i++) {
			a.Add (string.Empty+UnityEngine.Random.Range(1,100000));
		}
		writeFakeDateFn (a, fileName);
	}
	public static void writeFakeDateFn(Array _data,string fileName){
		// This goes to /Date/ under the raw name, so checkFileExist and the readers here, which
		// look in folderName, do not see it.
		string path=Application.persistentDataPath +"/Date/";
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+fileName;
		StreamWriter writer = new StreamWriter (path);
		for(int i=0;i<_data.Count;i++){
			writer.WriteLine (valueToString(string.Empty+_data[i]));
			
		}
		writer.Close ();
		
	}
	/// <summary>
	/// The folder is created when missing so StreamWriter can open the path; the file is replaced,
	/// and each element is turned into text by string concatenation before encoding.
	/// </summary>
	public static void writeFile(Array _data,string fileName){
		string path=Application.persistentDataPath +folderName;
		
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+Encryption.randName(fileName);
		StreamWriter writer = new StreamWriter (path);
		for(int i=0;i<_data.Count;i++){
			writer.WriteLine (valueToString(string.Empty+_data[i]));
			
		}
		writer.Close ();
		
	}
	/// <summary>
	/// The number becomes text with the current culture before encoding; any character outside
	/// valueMap, such as a minus sign or an exponent letter, is dropped.
	/// </summary>
	public static string valueToString(int _value ){
		return valueToStringFn(string.Empty+_value);
	}
	public static string valueToString(float  _value ){
		return valueToStringFn(string.Empty+_value);
	}
	public static string valueToString(string  _value ){
		return valueToStringFn(string.Empty+_value);
	}
	/// <summary>
	/// Example: "20" becomes ",[" because '2' sits at index 7 of valueMap and '0' at index 0. The
	/// inner loop does not break, but distinct valueMap characters mean each input character adds
	/// at most one output character.
	/// </summary>
	public static string valueToStringFn(string  _value ){
		string stringValue=string.Empty;
		for(int i=0;i<_value.Length;i++){
			for(int j=0;j<valueMap.Length;j++){
				if(_value[i]==valueMap[j]){
					stringValue=stringValue+stringMap[j];
				}
			}
		}
		return stringValue;
	}
	/// <summary>
	/// Characters not in stringMap are skipped, so a line with foreign characters shrinks instead
	/// of failing here; the failure shows up later in int.Parse or TryParse.
	/// </summary>
	public static string StringToValue(string _string){
		string valueString=string.Empty;
		for(int i=0;i<_string.Length;i++){
			for(int j=0;j<stringMap.Length;j++){
				if(_string[i]==stringMap[j]){
					valueString=valueString+valueMap[j];
				}
			}
		}
		return valueString;
	}
	/* writefile */
	public static void writeFileFloat(float _data,string fileName){
		string path=Application.persistentDataPath +folderName;
		
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+Encryption.randName(fileName);
		StreamWriter writer = new StreamWriter (path);
		// The float is written with the current culture, and readFileToFloat parses it back with
		// the current culture too.
		writer.WriteLine (valueToString(_data));
		writer.Close ();
		
	}
	public static void writeFileInt(int _data,string fileName){
		string path=Application.persistentDataPath +folderName;
		
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+Encryption.randName(fileName);
		StreamWriter writer = new StreamWriter (path);
		writer.WriteLine (valueToString(_data));
		writer.Close ();
		
	}
	/* readFile */
	public static float readFileToFloat(string fileName){
		float _result;
		string path=Application.persistentDataPath +folderName+Encryption.randName(fileName);
		var file = new FileInfo (path);


		if (file.Exists) {
			// readFile does not apply Encryption.randName itself, hence the conversion here. A
			// missing file, an empty file or a first line TryParse rejects all give 0.
			Array result=readFile(Encryption.randName(fileName));
			if(result.length>0 ){
				
				float.TryParse((string)result[0],out _result);
			}else{
				_result=0;
			}
		} else 
            _result=0;
		return _result;
	}
	public static int readFileToInt(string fileName){
		int _result;
		string path=Application.persistentDataPath +folderName+Encryption.randName(fileName);
		var file = new FileInfo (path);
		
		
		if (file.Exists) {
			// Same path as readFileToFloat: a missing file, an empty file or an unparsable first
			// line gives 0.
			Array result=readFile(Encryption.randName(fileName));
			if(result.length>0 ){
				
				int.TryParse((string)result[0],out _result);
			}else{
				_result=0;
			}
		} else 
			_result=0;
		return _result;
	}
	/// <summary>
	/// Trace with maxHistory 3, stored 50,30,10 and score 40: 50 is copied, 40 is inserted, 30
	/// follows, and 10 is dropped because the list is full, giving 50,40,30. A score no higher than
	/// any entry is appended only when fewer than maxHistory lines are stored.
	/// </summary>
	public static void saveScore(int score,string fileName){

		string path = Application.persistentDataPath +folderName+Encryption.randName(fileName);
		var file = new FileInfo (path);
		Array _return=new Array();
		bool _added=false;
		if (file.Exists) {
			Array result = readFile(Encryption.randName(fileName));
			for(int i=0;i<result.Count;i++){        
				if(i<maxHistory){
					// ':' is not in valueMap, so a decoded line never contains it and _parts[0] is
					// the whole line; int.Parse throws when that line is empty or not a whole
					// number.
					string[] _parts = ((string)result[i]).Split(':');
					int _entryScore = int.Parse(_parts[0]);
					if(_added==false){
						if(score>_entryScore){
							_added=true;
							_return.Add(score);
							// The displaced entry moves down one place while the list is under the
							// cap; the lowest entry is the one dropped.
							if(_return.Count<maxHistory){
								_return.Add(result[i]);
							}
						} 
						else{
							_return.Add(result[i]);
							// Reached only while nothing has been inserted, so the new score goes
							// at the end after the last stored line, and only if there is still
							// room.
							if((result.Count-1==i) && (result.Count<maxHistory))
								_return.Add(score);
						}
					}else if(_return.Count<maxHistory){
						_return.Add(result[i]);
					}
				}

			}
		} else {
			_return.Add(score);
		}
		
		// writeFile applies randName itself, so the file is written under the name it was read from.
		writeFile(_return,fileName);




	}
}
