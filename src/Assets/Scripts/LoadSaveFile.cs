/*
 * Save writes the current language name and language index to dataThing.dat in the persistent data
 * folder with BinaryFormatter, replacing any earlier file there.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class LoadSaveFile : MonoBehaviour {

	public void Save(){
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/dataThing.dat");
		DataThings data = new DataThings();
		data.language = Localise.language;
		data.languageInt = Localise.languageInt;
		bf.Serialize(file, data);
		file.Close();
	}
}
