using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Typewriter for the intro: prints its Text's content one character at a time.
/// </summary>
public class MyTextChar : MonoBehaviour
{
    public float charSeconds = 0.1f;  //每个字的间隔
    public bool isPrint;

    Text text;
    string words;
    int printed;
    float timer;

    void Start()
    {
        text = GetComponent<Text>();
        words = text.text;
        text.text = "";
        isPrint = true;
    }

    void Update()
    {
        if (!isPrint)
            return;
        timer += Time.deltaTime;
        if (timer >= charSeconds)
        {
            timer = 0;
            printed++;
            text.text = words.Substring(0, printed);
            isPrint = printed < words.Length;
        }
    }
}
