using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one message at a time for a few seconds; a new message replaces the one on screen.
/// </summary>
public class MessageUI : MonoBehaviour
{
    public Text messageText;
    public float showSeconds = 2;

    public void ShowMessage(string message)
    {
        messageText.text = message;
        messageText.gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(HideMessage());
    }

    IEnumerator HideMessage()
    {
        yield return new WaitForSeconds(showSeconds);
        messageText.gameObject.SetActive(false);
    }
}
