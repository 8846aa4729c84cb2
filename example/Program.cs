// The host program: does what the Unity player does for this game. It starts at the splash scene,
// reads commands from standard input (wait SECONDS, tap, click NAME, type NAME TEXT, show NAME; '#'
// starts a comment), runs at least one frame for each and then prints the screen.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// The splash scene is built only at the end of the frame that Start runs, so this first print
// shows it as built, before any of its Awake or Start has run; those run on the first command's
// frame.
Scenes.Start();
PrintScreen();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Text after the first '#' is dropped even inside typed text: "type NameInput a#b" types only
    // "a".
    line = line.Split('#')[0].Trim();
    if (line.Length == 0) continue;
    Console.WriteLine("> " + line);
    // The line splits into at most three parts, so typed text keeps its spaces: "type NameInput
    // Big Bob" gives the text "Big Bob".
    var words = line.Split(' ', 3);
    // Find skips inactive objects, so naming a button under a hidden panel reports that no active
    // object has that name.
    var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
    float seconds = 0;
    if (words[0] is "click" or "type" or "show" && target == null)
        Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "?"));
    else if (words[0] == "wait")
        seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
    else if (words[0] == "tap")
        Input.Press(KeyCode.Mouse0);
    else if (words[0] == "click")
    {
        var button = target.GetComponent<Button>();
        if (button != null && button.interactable) button.onClick.Invoke();
        else Console.WriteLine(words[1] + " takes no clicks");
    }
    else if (words[0] == "type")
        target.GetComponent<Text>().text = words.Length > 2 ? words[2] : string.Empty;
    else if (words[0] == "show")
        Show(target);
    else
        Console.WriteLine("unknown command: " + words[0]);
    // Every command but wait leaves seconds at 0, which still runs one frame; "wait 2" runs 60
    // frames.
    Scenes.Wait(seconds);
    PrintScreen();
}

static void PrintScreen()
{
    Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
    var texts = UnityEngine.Object.FindObjectsOfType<Text>().Select(t => (t.name, t.text, t.color.a))
        .Concat(UnityEngine.Object.FindObjectsOfType<TextMesh>().Select(t => (t.name, t.text, t.color.a)));
    // Empty or fully transparent texts are left out, and newlines are escaped so that each text
    // stays on one printed line.
    foreach (var (name, text, _) in texts.Where(t => t.text.Length > 0 && t.a > 0))
        Console.WriteLine("  " + name + ": " + text.Replace("\n", "\\n"));
    foreach (var button in UnityEngine.Object.FindObjectsOfType<Button>())
        Console.WriteLine("  [" + button.name + "]" + (button.interactable ? "" : " (takes no clicks)"));
}

static void Show(GameObject _Obj)
{
    Console.WriteLine(_Obj.name + (_Obj.activeSelf ? "" : " (inactive)"));
    foreach (var component in _Obj.GetComponents<Component>())
    {
        // Only public instance fields and unindexed properties are listed, leaving out those
        // declared on Component and Object, such as gameObject, transform and name.
        var members = component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0)
            .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object));
        Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", members.Select(m => m.Name + "=" + Value(m, component))));
    }
}

// Format checks for string ahead of IEnumerable, since a string is itself enumerable and would
// otherwise print as a list of characters.
static string Value(MemberInfo _Member, object _Owner) =>
    Format(_Member is FieldInfo f ? f.GetValue(_Owner) : ((PropertyInfo)_Member).GetValue(_Owner));

// Unity objects by name, lists by their items, the game's own data classes by their fields.
static string Format(object _Value) => _Value switch
{
    null => "null",
    UnityEngine.Object o => o.name,
    string s => s,
    IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
    _ when _Value.GetType().IsClass && _Value.GetType().Namespace == null =>
        "{" + string.Join(", ", _Value.GetType().GetFields().Select(f => f.Name + "=" + Format(f.GetValue(_Value)))) + "}",
    _ => _Value.ToString(),
};
