/*
 * Drives the scripts from standard input: each command line becomes a script method call, an input
 * value or a transform change, and a successful command is followed by one stepped frame, or by
 * many for wait. After every command, failed ones included, Show prints whatever the current
 * scene's managers hold, so its lines vary by scene. Unusable names make Do or Click return false,
 * and exceptions are reported for their line without ending the loop.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The phone's part: reads one command a line, hands it to the scripts as a tap, key, mouse or the
// first-person controller would, steps frames and prints what a player would see.
const float damage = 30;
// Builders must be registered before LoadScene, which logs an error and builds nothing for an
// unknown name.
Scenes.Register();
Host.LoadScene("MainMenu");
Host.Step();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#"))
        continue;
    Console.WriteLine("> " + line.Trim());
    try
    {
        if (!Do(words))
            Console.WriteLine("unknown command or name: " + line.Trim() + " (click, key, mouse, slider, dropdown, wait, move, aim, fire)");
    }
    catch (Exception e)
    {
        // Reflection in Click wraps a script's exception in TargetInvocationException, so the
        // inner message is the one shown; missing words and bad numbers also land here.
        Console.WriteLine("could not: " + line.Trim() + " (" + (e.InnerException ?? e).Message + ")");
    }
    Show();
}

static bool Do(string[] words)
{
    // Successful cases break to the single Step at the end, while returning false skips it.
    switch (words[0])
    {
        case "click":
            // The later words form one argument: 'click Foo a b' calls Foo with 'a b'.
            if (!Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null))
                return false;
            break;
        case "key":
            // Step clears keys at its end, so the key reads as pressed for exactly the one frame
            // below.
            Host.keys.Add(Enum.Parse<KeyCode>(words[1]));
            break;
        case "mouse":
            // Step never clears axes, so this movement repeats every later frame until 'mouse 0
            // 0'.
            Host.axes["Mouse X"] = Number(words[1]);
            Host.axes["Mouse Y"] = Number(words[2]);
            break;
        case "slider":
            Object.FindObjectOfType<Slider>().value = Number(words[1]);
            break;
        case "dropdown":
            Object.FindObjectOfType<Dropdown>().value = int.Parse(words[1]);
            break;
        case "wait":
            // Frames are 0.02 s long, so 'wait 1' is 50 Steps.
            Host.Run(Number(words[1]));
            return true;
        case "move":
            var vehicle = GameObject.Find("Jeep");
            var to = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
            // Find sees only active objects, so the Jeep moves only while it is active; otherwise
            // the player and the camera both go to the point.
            foreach (var moved in vehicle != null ? new[] { vehicle } : new[] { GameObject.FindGameObjectWithTag("Player"), GameObject.FindGameObjectWithTag("MainCamera") })
                moved.transform.position = to;
            break;
        case "aim":
            var target = GameObject.Find(words[1]);
            if (target == null)
                return false;
            GameObject.FindGameObjectWithTag("MainCamera").transform.LookAt(target.transform.position);
            break;
        case "fire":
            var ray = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
            if (Physics.Raycast(ray, out RaycastHit hit, 1000) && hit.transform.GetComponent<DinoAi>() != null)
            {
                // Hit points drop before ApplyDamage runs, so it sees the new value; the map's
                // dinosaur starts at 90, so three hits take it to 0.
                hit.transform.GetComponent<CharacterDamage>().hitPoints -= damage;
                hit.transform.GetComponent<DinoAi>().ApplyDamage();
            }
            else
                Console.WriteLine("missed");
            break;
        default:
            return false;
    }
    Host.Step();
    return true;
}

static bool Click(string method, string argument)
{
    foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
    {
        // Only public methods declared on the script's own class count, with no parameter when
        // there is no argument and exactly one when there is.
        var found = script.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.DeclaringType == script.GetType() && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (found == null)
            continue;
        var type = found.GetParameters().FirstOrDefault()?.ParameterType;
        // A GameObject parameter is found by name among active objects; other types are converted
        // in invariant culture, so '2' becomes int 2 and 'x' throws.
        object value = type == null ? null : type == typeof(GameObject) ? GameObject.Find(argument) : Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
        if (type == typeof(GameObject) && value == null)
            return false;
        found.Invoke(script, value == null ? null : new[] { value });
        return true;
    }
    return false;
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void Show()
{
    var score = Object.FindObjectOfType<ScoreManager>();
    Console.WriteLine($"[{Host.scene}] score {score?.scoreText.text} | shown: {string.Join(", ", Scenes.shown.Where(o => o != null && o.activeInHierarchy).Select(o => o.name))}");
    var music = Object.FindObjectOfType<MusicManager>();
    if (music != null)
    {
        var source = music.GetComponent<AudioSource>();
        Console.WriteLine($"  music {(source.isPlaying ? "playing" : "paused")}{(source.mute ? ", muted" : "")} | listener {(Object.FindObjectOfType<AudioListener>().enabled ? "on" : "off")} | language {I2.Loc.LocalizationManager.CurrentLanguage} (dropdown {Object.FindObjectOfType<Dropdown>().value})");
    }
    var weapons = Object.FindObjectOfType<WeaponSwitch>();
    if (weapons != null)
    {
        var orbit = weapons.cameraOrbit.transform;
        Console.WriteLine($"  price {weapons.priceText.text} | camera at {Vector3.Distance(orbit.position, weapons.weapon[weapons.current].transform.position):F1} m, angles {orbit.eulerAngles} | turntable {GameObject.Find("Turntable").transform.eulerAngles.y:F0}°");
    }
    var dino = Object.FindObjectOfType<DinoAi>();
    // players[2] is the FPSPlayer object that Scenes.Map builds, so this block prints only in map
    // scenes.
    var player = Object.FindObjectOfType<PlayManager>()?.players[2].GetComponent<FPSPlayer>();
    if (player != null)
    {
        var bar = Object.FindObjectOfType<bloodFind>();
        var animation = dino == null ? null : new[] { "Idle", "Walk", "Run", "Attack", "Death" }.FirstOrDefault(dino.GetComponent<Animation>().IsPlaying);
        Console.WriteLine($"  player hp {player.hitPoints} at {player.transform.position} | enemies {Object.FindObjectOfType<GameMaster>().totalEnemy}"
            + (dino == null ? " | no dinosaur" : $" | dinosaur {animation} at {dino.PlayerDistance:F1} m, hit {dino.BulletHit}, bite sounds {dino.GetComponent<AudioSource>().oneShots}")
            + (bar == null ? "" : $" | health bar {bar.GetComponent<Image>().fillAmount:F2}"));
    }
}
