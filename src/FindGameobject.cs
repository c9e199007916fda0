using UnityEngine;

public static class FindGameobject
{
    public static GameObject FindGameObject(string str)
    {
        // Scans every loaded GameObject, inactive ones included; the last name match wins,
        // otherwise a new empty GameObject is made and returned.
        GameObject gameObject = null;
        foreach (var p in Resources.FindObjectsOfTypeAll<GameObject>())
        {
            if (p.name == str)
            {
                gameObject = p;
            }
        }
        if (gameObject == null)
        {
            gameObject = new GameObject();
        }

        return gameObject;
    }
}
