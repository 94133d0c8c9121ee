using System.IO;
using UnityEngine;

/// <summary>
/// Writes user records to JSONData.json under the data path.
/// </summary>
public class JSONSystem
{
    // Creates a file path for new User
    private string filePath = Application.dataPath + "/JSONData.json";

    public void DataToJSON(ListUser list) // Converts Data to JSON File
    {
        //Loop through all users in ListUser

        foreach (var user in list.lstUser)
        {
            string json = JsonUtility.ToJson(user, true);
            // Each pass overwrites the file, so only the last user in the list remains on disk.
            File.WriteAllText(filePath, json);
        }
    }

    public ListUser JSONToData()
    {
        return null;
    }
}
