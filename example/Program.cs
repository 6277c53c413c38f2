// The start: does Unity's part. It registers the scenes, loads "Loading", runs the frames and
// passes the player's typed lines to the game:
//   Name.Method [arg]   the message to the active object of that name
//   wait SECONDS        runs the frames of that many seconds
//   press BUTTON [text] answers the open dialog
//   show                the active objects with their texts, slider and bar values
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("Loading");
        Engine.RunSeconds(2);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line.Trim());
        }
    }

    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = words.Length > 1 ? words[1] : null;
        if (words[0] == "show") { Show(); return; }
        if (words[0] == "wait") { Engine.RunSeconds(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); return; }
        if (words[0] == "press")
        {
            string[] answer = rest.Split(new[] { ' ' }, 2);
            NativeDialogs.Instance.Press(answer[0], answer.Length > 1 ? answer[1] : "");
        }
        else
        {
            int dot = words[0].LastIndexOf('.');
            GameObject target = dot < 0 ? null : GameObject.Find(words[0].Substring(0, dot));
            if (target == null) { Console.WriteLine("No active object for " + words[0]); return; }
            target.SendMessage(words[0].Substring(dot + 1), rest);
        }
        Engine.RunFrames(2);
    }

    static void Show()
    {
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>().Where(go => go.transform.parent == null))
            Show(go, "");
    }

    static void Show(GameObject go, string indent)
    {
        if (!go.activeInHierarchy) return;
        string values = string.Join("  ", new[]
        {
            go.GetComponent<Text>()?.text,
            go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tmp && tmp.enabled ? tmp.text : null,
            go.GetComponent<Slider>() is Slider slider ? "slider " + slider.value : null,
            go.GetComponent<Image>() is Image bar ? "bar " + bar.fillAmount : null,
            go.GetComponent<Button>() is Button button && !button.interactable ? "(disabled)" : null,
        }.Where(v => !string.IsNullOrEmpty(v)));
        Console.WriteLine(indent + go.name + (values.Length > 0 ? ": " + values : ""));
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
