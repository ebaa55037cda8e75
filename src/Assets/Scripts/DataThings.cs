using System;

[Serializable]
public class DataThings {
	public string language;
	public int languageInt;
}
