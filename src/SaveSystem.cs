/*
 * Reads and writes JSON files under Application.persistentDataPath. SaveByJson serializes an
 * object with JsonUtility and overwrites the file. LoadFromJson parses a file into a new instance,
 * ItemLoad overwrites an existing inventory from a file, and DeleteSaveFile removes a file.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;


// 玩家存档能够方便的序列化为单个文件

public static class SaveSystem 
{
    public static string GetPath()
    {
        return Path.Combine(Application.persistentDataPath, "PlayerData.dragon");
    }

    //json存储
    public static void SaveByJson(string saveFileName, object data)
    {
        //格式化
        BinaryFormatter formatter = new BinaryFormatter();

        // 将数据对象转换为JSON格式，之后直接编码
        string json = JsonUtility.ToJson(data);
        ////提前创建存储地址
        ///绝对路径--todata（playerdata文件名）---combine是的playerdta在同一个路径下
        string path = Path.Combine(Application.persistentDataPath, saveFileName);

        // Any exception from the write is caught and the method returns quietly, so callers get no
        // sign that the save failed.
        try
        {
            //写入存档
            File.WriteAllText(path, json);
        }
        catch (System.Exception)
        {
            return;
        }
    }

    public static T LoadFromJson<T>(string saveFileName)
    {
        //先存储存档储存地址

        string path = Path.Combine(Application.persistentDataPath, saveFileName);

        //使用json文件读取
        if ((File.ReadAllText (path)!=null))
        {
            // JsonUtility.FromJson creates a new T; fields absent from the JSON keep T's initial
            // values, which is null for strings.
            return JsonUtility.FromJson<T>(File.ReadAllText(path));
        }
        else
        {
            return default(T); // 返回处理默认初始值
        }
    }

    public static void ItemLoad(string saveFileName,inventory zbbag)// 加载背包数据
    {
        //先存储存档储存地址

        string path = Path.Combine(Application.persistentDataPath, saveFileName);

        //使用json文件读取
        if ((File.ReadAllText(path) != null))
        {
            // FromJsonOverwrite changes only the fields present in the JSON and leaves the rest of
            // zbbag untouched.
            JsonUtility.FromJsonOverwrite(File.ReadAllText(path),zbbag);
            Debug.Log(1);
        }
    }

    public static void DeleteSaveFile(string saveFileName)
    {

        string path = Path.Combine(Application.persistentDataPath, saveFileName);

        // File.Delete does nothing when the file does not exist, so deleting twice is harmless.
        File.Delete(path);
    }

}
