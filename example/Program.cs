// Does Unity's part and no more: builds SampleScene in code, runs a frame a line of input, prints what is seen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each input line runs one Engine.Frame and prints one status line; an empty line still runs a
    /// frame, and end of input stops the loop.
    /// </summary>
    public static void Main()
    {
        // Invariant culture keeps the dot as the decimal separator for float.Parse and for the
        // 0.00 formats the tests compare.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SceneManager.builders["SampleScene"] = BuildSampleScene;
        // LoadScene only records the name; the scene is built inside the first Engine.Frame.
        SceneManager.LoadScene("SampleScene");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // The first space-separated part with a comma is the mouse position, so "0,0 >" holds
            // the mouse at 0,0 for this frame.
            string[] point = line.Split(' ').FirstOrDefault(part => part.Contains(','))?.Split(',');
            if (point != null)
            {
                Input.mouse = true;
                Input.mousePosition = new Vector3(float.Parse(point[0]), float.Parse(point[1]));
            }
            // After upper-casing, "x" presses KeyCode.X; a backquote also presses the restart
            // button, and '<' or '>' set the horizontal axis to -1 or 1, the later one winning.
            foreach (char c in line.ToUpperInvariant())
            {
                if (char.IsAsciiLetter(c))
                {
                    Input.keys.Add(Enum.Parse<KeyCode>(c.ToString()));
                }
                if (c == '`')
                {
                    Input.keys.Add(KeyCode.BackQuote);
                    Input.buttons.Add("重新开始");
                }
                if (c == '<' || c == '>')
                {
                    Input.axes["水平移动"] = c == '<' ? -1 : 1;
                }
            }
            Engine.Frame();
            GameObject player = GameObject.Find("Player");
            // The + operators bind before ?:, so all the concatenation is the non-null branch, and
            // with no Player, as after a scene change, only the scene name is printed.
            Console.WriteLine(player == null ? SceneManager.active : $"{SceneManager.active} player {At(player)}"
                + (player.GetComponent<SpriteRenderer>().enabled ? "" : " hidden") + $" camera {At(GameObject.Find("Main Camera"))}"
                + $" enemy {GameObject.Find("Enemy").transform.position.x:0.00} [{Show("Text0")} {Show("Text1")} {Show("Text2")}] {Show("Text")}");
        }
    }

    static string At(GameObject thing) => $"{thing.transform.position.x:0.00},{thing.transform.position.y:0.00}";

    static string Show(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static void BuildSampleScene()
    {
        GameObject player = Place("Player", 0, 0.5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<SpriteRenderer>();
        PlayerCtrl control = player.AddComponent<PlayerCtrl>();
        // While disabled, PlayerCtrl gets neither Start nor Update from Engine.Frame.
        control.enabled = false;
        control.jump = 5;
        player.AddComponent<Spell>().spellInstance = new Vector3(1, 0, 0);
        Transform canvas = new GameObject("Canvas", player.transform).transform;
        for (int x = 0; x < 3; x++)
        {
            new GameObject("Text" + x, canvas).AddComponent<Text>();
        }
        // Find matches whole path segments, so Show("Text") finds only this one, never Text0 to
        // Text2 under the player's Canvas.
        new GameObject("Text", new GameObject("Canvas").transform).AddComponent<Text>();
        GameObject ground = Place("Ground", 5, -0.5f);
        ground.tag = "Ground";
        // Centred at x 5 and 40 wide, the ground spans x -15 to 25 with its top at y 0, where the
        // 1-high player centred at 0.5 rests.
        ground.AddComponent<Collider2D>().size = new Vector2(40, 1);
        Place("Banana", 5, 0.5f, true).AddComponent<Banana>();
        Place("Next", 20, 0.5f, true).AddComponent<ToNext>().nextScene = "NextScene";
        Place("Enemy", -10, 0.5f, true).AddComponent<Enemy>().speed = 0.02f;
        GameObject mainCamera = Place("Main Camera", 0, 0.5f);
        mainCamera.transform.position.z = -10;
        new GameObject("Camera").AddComponent<Camera>().camera = mainCamera;
        new GameObject("GameManager").AddComponent<GameManager>().script = control;
    }

    static GameObject Place(string name, float x, float y, bool trigger = false)
    {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y);
        if (trigger)
        {
            thing.AddComponent<Collider2D>().isTrigger = true;
        }
        return thing;
    }
}
