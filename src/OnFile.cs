using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class OnFile
{
	// The saved settings: a JSON file of PMC_Setting's options and binding tables.
	public static bool LoadSettings()
	{
		string path = Path.Combine(Application.persistentDataPath, "Settings.json");
		if (!File.Exists(path))
		{
			return false;
		}
		JsonConvert.PopulateObject(File.ReadAllText(path), PMC_Setting.code, new JsonSerializerSettings
		{
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
		});
		return true;
	}
}
