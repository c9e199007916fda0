/*
 * Stores an object's JsonUtility JSON inside a BinaryFormatter stream and reads it back into an
 * existing object. SaveGame wraps the JSON string in the stream. LoadGame reads the string back
 * through a binder that rejects type lookups, then overwrites the target's fields in place.
 * LoadGame always finishes with InventoryManager.RefreshItem, whether or not the file exists.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class GameSaveManager
{
    public static void SaveGame(string fileName,Object gameobject)
    {
        BinaryFormatter bformatter = new BinaryFormatter();

        // Application.persistentDataPath 目录位置是一个具体的原主机平台。
        using FileStream file = File.Create(Application.persistentDataPath + "/" + fileName);

        // JsonUtility writes only the fields Unity serializes, so private fields of the object are
        // not kept unless marked for serialization.
        string data = JsonUtility.ToJson(gameobject);

        //将 JSON 字符串保存到游戏数据文件
        bformatter.Serialize(file, data);
    }

    public static void LoadGame(string fileName, Object gameobject)
    {
        BinaryFormatter bformatter = new BinaryFormatter();
        //存档里只应有字符串，拒绝一切其他类型
        bformatter.Binder = new StringOnlyBinder();

        //检查存档是否存在
        if (File.Exists (Application.persistentDataPath + "/" + fileName))
        {
            using FileStream file = File.Open(Application.persistentDataPath + "/" + fileName, FileMode.Open);

            //加载并强制转换存档数据
            JsonUtility.FromJsonOverwrite ((string)bformatter.Deserialize(file),gameobject);
            Debug.Log(1);
        }

        // Runs even when no file was found, so the bag is redrawn from its current contents.
        InventoryManager.RefreshItem();
    }

    /// <summary>
    /// Throws for every type it is asked to resolve, so deserialization succeeds only for streams
    /// that need no type resolution, such as the lone string SaveGame writes.
    /// </summary>
    private sealed class StringOnlyBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            throw new SerializationException("存档中含有不允许的类型: " + typeName);
        }
    }
}
