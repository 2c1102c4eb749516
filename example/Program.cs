using System;
using UnityEngine;

// dotnet run --project example -- [level] [build type]
// Loads the level, then reads commands, one a line, until the end of input or until the game quits.
int level = args.Length > 0 ? int.Parse(args[0]) : 1;
var buildType = args.Length > 1 ? Enum.Parse<eEXTERNAL_Build_Type>(args[1]) : eEXTERNAL_Build_Type.Free;
GameScenes.Register(buildType);
Load(level);

string line;
while (!Host.HasQuit && (line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (word.Length > 0 ? word[0] : "")
        {
            case "frames": Host.Frames(int.Parse(word[1])); break;
            case "tap": Host.Tap(float.Parse(word[1]), float.Parse(word[2])); break;
            case "key": Host.Press(Enum.Parse<KeyCode>(word[1])); break;
            case "send": Send(word[1], word[2], word.Length > 3 ? word[3] : null); break;
            case "load": Load(int.Parse(word[1])); break;
            case "dump": foreach (GameObject obj in Host.Objects) if (obj.transform.parent == null) Dump(obj.transform, 0); break;
            case "quit": return;
            case "": break;
            default: throw new FormatException("unknown command " + word[0]);
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.WriteLine(e.Message + "; commands: frames N, tap X Y, key NAME, send OBJECT METHOD [ARG], load N, dump, quit");
    }
}

// A loaded level shows its first frame.
static void Load(int level)
{
    Host.Load(level);
    Host.Frame();
}

// What the phone platform and the tournament SDK do with UnitySendMessage.
static void Send(string objectName, string method, string argument)
{
    GameObject target = GameObject.Find(objectName);
    if (target) target.SendMessage(method, argument);
    else Console.WriteLine("no object " + objectName);
}

// The screen: each active object with its position, GUIText text and GUITexture rectangle.
static void Dump(Transform t, int depth)
{
    string shown = new string(' ', depth * 2) + t.name + " " + t.position;
    GUIText text = t.GetComponent<GUIText>();
    GUITexture texture = t.GetComponent<GUITexture>();
    if (text != null && text.enabled) shown += " text \"" + text.text + "\"";
    if (texture != null && texture.enabled) shown += " rect " + texture.pixelInset;
    Console.WriteLine(shown);
    for (int i = 0; i < t.childCount; i++)
        if (t.GetChild(i).gameObject.activeSelf) Dump(t.GetChild(i), depth + 1);
}
