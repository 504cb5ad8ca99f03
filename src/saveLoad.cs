using System;
using System.Collections.Generic; //required to use lists
using System.IO;  //Required to use files 
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary; //required to format the data when saving files.
using UnityEngine;   // unity basic namespace

/// <summary>
/// Restricts deserialization to SaveData, and throws for any other type or for an empty assembly or
/// type name.
/// </summary>
public sealed class VersionDeserializationBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
        {

            // The stored assembly name is replaced with the running one, so a file written by a
            // build with a different assembly version still resolves.
            assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;

            // The following line of code returns the type. 
            Type type = Type.GetType(String.Format("{0}, {1}",
                typeName, assemblyName));
            if (type == typeof(SaveData))
            {
                return type;
            }
        }

        // Only the save data type may be read from a save file.
        throw new SerializationException("Unexpected type in save file: " + typeName);
    }
}


/// <summary>
/// All saved values live in static fields. An instance exists only to carry them through
/// BinaryFormatter, and deserializing overwrites the statics.
/// </summary>
[Serializable]
// We are making this data type serializable so that it can be serialized before saving.
// Read the scripting API document if you are unclear on what a serializable file is


public class SaveData : ISerializable
{

    // we will declare which data to save here. 
    public static List<int> saveCounts = new List<int>();
    public static List<float> saveTimes = new List<float>();
    public static List<int> saveCyg = new List<int>();

    public static int scoreLevel;
    public static bool isG1Unlock;
    public static bool isG2Unlock;
    public static bool isG3Unlock;
    public static int saveHearts;

    int j;

    public SaveData()
    {

    }

    public SaveData(SerializationInfo info, StreamingContext ctxt)
    {
        saveCounts.Clear();
        saveTimes.Clear();
        saveCyg.Clear();

        // Reads exactly 66 slots per list. A file missing any key throws, after the lists have
        // already been cleared.
        for (j = 0; j < 66; j++)
        {
            saveCounts.Add((int)info.GetValue("saveCounts" + j.ToString(), typeof(int)));
            saveTimes.Add((float)info.GetValue("saveTimes" + j.ToString(), typeof(float)));
            saveCyg.Add((int)info.GetValue("saveCyg" + j.ToString(), typeof(int)));
        }

        scoreLevel = (int)info.GetValue("scoreLevel", typeof(int));
        isG1Unlock = (bool)info.GetValue("isG1Unlock", typeof(bool));
        isG2Unlock = (bool)info.GetValue("isG2Unlock", typeof(bool));
        isG3Unlock = (bool)info.GetValue("isG3Unlock", typeof(bool));
        saveHearts = (int)info.GetValue("saveHearts", typeof(int));
 
    }

    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {

        // Each list must hold at least 66 items, or indexing throws.
        for (j = 0; j < 66; j++)
        {
            info.AddValue("saveCounts" + j.ToString(), saveCounts[j]);
            info.AddValue("saveTimes" + j.ToString(), saveTimes[j]);
            info.AddValue("saveCyg" + j.ToString(), saveCyg[j]);
        }

        info.AddValue("scoreLevel", scoreLevel);
        info.AddValue("isG1Unlock", isG1Unlock);
        info.AddValue("isG2Unlock", isG2Unlock);
        info.AddValue("isG3Unlock", isG3Unlock);
        info.AddValue("saveHearts", saveHearts);
    }
}

public class SaveLoad
{
    public static string currentFilePath = Application.persistentDataPath + "/SaveDataLir.bf";

    public static void Save()
    {
        Save(currentFilePath);//call save function and send along the current filepath
    }

    public static void Save(string filePath)
    {
        // create a new SaveData instance; its static fields hold the data to store.
        SaveData saveData = new SaveData();

        // The data is formatted in memory first, so a failed save leaves the old file whole.
        MemoryStream destination = new MemoryStream();

        // a BinaryFormatter formats the file we are creating 
        // to a binary format.
        var serializer = new BinaryFormatter();
        serializer.Binder = new VersionDeserializationBinder();

        // the serializer is used to serialize the file and save the 
        // savedata into the file in binary form. 
        serializer.Serialize(destination, saveData);
        File.WriteAllBytes(filePath, destination.ToArray());

        destination.Close();
    }

    public static void Load()
    {
        Load(currentFilePath); // we need the file path of the file to load it.
    }

    public static void Load(string filePath)
    {

        if (File.Exists(filePath))
        {
            SaveData saveData = new SaveData();
            Stream source = new MemoryStream(File.ReadAllBytes(filePath));
            var deserializer = new BinaryFormatter();
            deserializer.Binder = new VersionDeserializationBinder();

            // The returned object is not used further. Loading happens through the deserialization
            // constructor filling the statics.
            saveData = (SaveData)deserializer.Deserialize(source);

            source.Close();
        }
        else
        {
            // With no file present, the defaults are 66 zeroed slots per list, locks cleared, and
            // 12 hearts.
            SaveData.saveCounts.Clear();
            SaveData.saveTimes.Clear();
            SaveData.saveCyg.Clear();

            for (int j = 0; j < 66; j++)
            {
                SaveData.saveCounts.Add(0);
                SaveData.saveCyg.Add(0);
                SaveData.saveTimes.Add(0f);
            }

            SaveData.scoreLevel = 0;
            SaveData.isG1Unlock = false;
            SaveData.isG2Unlock = false;
            SaveData.isG3Unlock = false;
            SaveData.saveHearts = 12;
        }
    }
}
