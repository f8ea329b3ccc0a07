// Replacement for the log viewer (class Reporter): keeps the messages logged since it woke and
// draws them with GUI.Label when ReporterGUI asks.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    readonly List<string> messages = new List<string>();

    void Awake()
    {
        Debug.logged += messages.Add;
    }

    public void OnGUIDraw()
    {
        for (int i = 0; i < messages.Count; i++)
        {
            GUI.Label(new Rect(0f, i * 20f, 800f, 20f), messages[i]);
        }
    }
}
