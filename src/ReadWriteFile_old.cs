/*
 * Keeps numbers and a descending score list as plain text files in the /History/ folder of
 * Application.persistentDataPath, using fileName exactly as given and writing values with no
 * character substitution. readFile returns each line as a string, or null when the file is
 * missing. readFileToFloat and readFileToInt take the first line and fall back to 0 when the file
 * is missing, empty or unparsable. saveScore reads the list, merges the new score in by descending
 * value up to maxHistory, and rewrites the file through writeFile, which logs the saved path.
 */
using UnityEngine;
using System;
using System.IO;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class ReadWriteFile_old : MonoBehaviour
{
	/// <summary>
	/// Read only by saveScore; with 0, an existing history file is rewritten with no lines.
	/// </summary>
	public static int maxHistory;
	public static bool checkFileExist(string fileName){
		string path=Application.persistentDataPath +"/History/"+fileName;
		var file = new FileInfo (path);
		return  file.Exists ;
	}
	public static Array readFile(string fileName){
		string path=Application.persistentDataPath +"/History/"+fileName;
		Array _result = null;
		var file = new FileInfo (path);
		if (file.Exists) {
			StreamReader reader = new StreamReader (path);
			
			_result = new Array();
			string text = reader.ReadLine (); 
			while (text != null) {
				_result.Add(text);
				
				text = reader.ReadLine (); 
			}
			reader.Close ();
		}
		return _result;
	}
	
	
	/// <summary>
	/// Replaces the file, writing each element with WriteLine(object), so ints and strings both
	/// come out as their text form.
	/// </summary>
	public static void writeFile(Array _data,string fileName){
		string path=Application.persistentDataPath +"/History/";
		
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+fileName;
	

			StreamWriter writer = new StreamWriter (path);
			for(int i=0;i<_data.Count;i++){
				writer.WriteLine (_data[i]);
				
			}
			writer.Close ();
		print("Save To "+path);
		
	}
	
	/* writefile */
	public static void writeFileFloat(float _data,string fileName){
		string path=Application.persistentDataPath +"/History/";
		
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+fileName;
		StreamWriter writer = new StreamWriter (path);
		// The float is written in the writer's default format, which follows the current culture,
		// as does the TryParse in readFileToFloat.
		writer.WriteLine (_data);
		writer.Close ();
		
	}
	public static void writeFileInt(int _data,string fileName){
		string path=Application.persistentDataPath +"/History/";
		
		if(!Directory.Exists(path))
			Directory.CreateDirectory(path);
		path=path+fileName;
		StreamWriter writer = new StreamWriter (path);
		writer.WriteLine (_data);
		writer.Close ();
		
	}
	/* readFile */
	public static float readFileToFloat(string fileName){
		string path=Application.persistentDataPath +"/History/"+fileName;
		var file = new FileInfo (path);
		
		
		if (file.Exists) {
			float _number=0;
			Array result=readFile(fileName);
			if(result.length>0 )
			{
				float.TryParse((string)result[0],out _number);
				return _number;
			}
			else{
				return 0;
			}
		} else return 0;

		
	}
	public static int readFileToInt(string fileName){
		string path=Application.persistentDataPath +"/History/"+fileName;
		var file = new FileInfo (path);
		
		
		if (file.Exists) {
			int _number=0;
			Array result=readFile(fileName);
			if(result.length>0)
			{
				int.TryParse((string)result[0],out _number);
				return _number;
			}
			else{
				return 0;
			}
		} else return 0;
		
		
	}
	public static void saveScore(int score,string fileName)
	{
		string path = Application.persistentDataPath +"/History/"+fileName;
		var file = new FileInfo (path);
		Array _return=new Array();
		bool _added=false;
		if (file.Exists) {
			Array result = readFile(fileName);
			for(int i=0;i<result.Count;i++){        
				if(i<maxHistory){
					// Only the text before the first ':' counts as the score, so a line "120:x"
					// ranks as 120; int.Parse throws on an empty or non-numeric part.
					string[] _parts = ((string)result[i]).Split(':');
					int _entryScore = int.Parse(_parts[0]);
					if(_added==false){
						if(score>_entryScore){
							_added=true;
							_return.Add(score);
							// The beaten entry shifts down one place; when the list is full, the
							// lowest entry is the one dropped.
							if(_return.Count<maxHistory){
								_return.Add(result[i]);
							}
						}
						else{
							_return.Add(result[i]);
							// The new score goes at the end only after the last stored line, and
							// only if there is still room.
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
		
		writeFile(_return,fileName);
	}
}
