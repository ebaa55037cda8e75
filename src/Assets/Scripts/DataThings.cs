using System;
using System.Runtime.Serialization;

[Serializable]
public class DataThings {
	public string language;
	public int languageInt;
}

// Lets dataThing.dat be read as a DataThings and as nothing else.
public class DataThingsBinder : SerializationBinder {
	public override Type BindToType(string assemblyName, string typeName){
		// Only the full type name is compared; the assembly name is ignored.
		if(typeName != typeof(DataThings).FullName){
			throw new SerializationException("dataThing.dat holds a " + typeName);
		}
		return typeof(DataThings);
	}
}
