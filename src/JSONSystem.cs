using System.IO;
using UnityEngine;

/// <summary>
/// Saves and loads the user records in JSONData.json under the data path.
/// </summary>
public class JSONSystem
{
    // Creates a file path for new User
    private string filePath = Application.dataPath + "/JSONData.json";

    public void DataToJSON(ListUser list) // Converts Data to JSON File
    {
        // The whole list is written as one document, so every user stays on disk.
        string json = JsonUtility.ToJson(list, true);
        File.WriteAllText(filePath, json);
    }

    public ListUser JSONToData()
    {
        // Nothing saved yet means no users.
        if (!File.Exists(filePath))
        {
            return new ListUser();
        }
        return JsonUtility.FromJson<ListUser>(File.ReadAllText(filePath));
    }
}
