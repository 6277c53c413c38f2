// Stand-in for the native dialog plug-in (a device's message boxes): it prints the box, and the
// host answers it with Press, as a player would tap a button (and type the prompt's text).
using System;
using System.Linq;
using UnityEngine;

public class NativeDialogs
{
    public static readonly NativeDialogs Instance = new NativeDialogs();

    internal class Box
    {
        public string message;
        public string[] buttons;
        public bool cancellable;
        public Action<string, string> answer;
    }

    internal Box current;

    /// <summary>Host side: the message of the open box, or null.</summary>
    public string OpenMessage { get { return current == null ? null : current.message; } }

    public void ShowMessageBox(string title, string message, string[] buttons, bool cancellable, Action<string> callback)
    {
        Open(title, message, buttons, cancellable, (button, text) => callback(button));
    }

    public void ShowPromptMessageBox(string title, string message, string placeholder, string[] buttons, bool cancellable, Action<string, string> callback)
    {
        Open(title, message, buttons, cancellable, (button, text) => callback(text, button));
    }

    void Open(string title, string message, string[] buttons, bool cancellable, Action<string, string> answer)
    {
        current = new Box { message = message, buttons = buttons, cancellable = cancellable, answer = answer };
        Debug.Log("Dialog: [" + title + "] " + message + " (" + string.Join(" | ", buttons) + (cancellable ? " | Cancel" : "") + ")");
    }

    /// <summary>Host side: presses a button of the open box; Cancel closes a cancellable one.</summary>
    public bool Press(string button, string text = "")
    {
        Box box = current;
        if (box == null || !(box.buttons.Contains(button) || box.cancellable && button == "Cancel"))
        {
            Debug.Log("Dialog: no button " + button);
            return false;
        }
        current = null;
        box.answer(button, text);
        return true;
    }
}
