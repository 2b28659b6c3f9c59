using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// 关卡数据: levels, roles and skins, saved as level.xml in persistentDataPath. The first read copies
/// the defaults from Resources/level.xml; DeleteFile brings them back.
/// </summary>
public class LevelManger : MonoBehaviour
{
	public class LevelDate
	{
		public string Name;
		public int Cleared;
		public int Unlock;
		public int CurrentLevel;
	}

	private static LevelManger _instance;
	public static LevelManger Instance
	{
		get { return _instance; }
	}

	private string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "level.xml"); }
	}

	void Awake()
	{
		_instance = this;
	}

	private XmlDocument LoadXML()
	{
		if (!File.Exists(FilePath))
		{
			File.WriteAllText(FilePath, Resources.Load<TextAsset>("level").text);
		}
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(FilePath);
		return xmlDoc;
	}

	public List<LevelDate> ReadXML()
	{
		List<LevelDate> dates = new List<LevelDate>();
		foreach (XmlElement element in LoadXML().DocumentElement.ChildNodes)
		{
			dates.Add(new LevelDate
			{
				Name = element.GetAttribute("Name"),
				Cleared = int.Parse(element.GetAttribute("Cleared")),
				Unlock = int.Parse(element.GetAttribute("Unlock")),
				CurrentLevel = int.Parse(element.GetAttribute("CurrentLevel"))
			});
		}
		return dates;
	}

	/// <summary>
	/// A level the file does not list reads as neither cleared nor unlocked.
	/// </summary>
	public LevelDate ReadXML(string name)
	{
		return ReadXML().Find(date => date.Name == name) ?? new LevelDate { Name = name };
	}

	public void WirteLevelXML(string name, string attribute, string value)
	{
		XmlDocument xmlDoc = LoadXML();
		foreach (XmlElement element in xmlDoc.DocumentElement.ChildNodes)
		{
			if (element.GetAttribute("Name") == name)
			{
				element.SetAttribute(attribute, value);
			}
		}
		xmlDoc.Save(FilePath);
	}

	public void DeleteFile()
	{
		File.Delete(FilePath);
	}
}
