// The host's part, done by Unity's editor: it builds the scenes, reads the keys and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // Runs one command a line until a script calls Application.Quit or input ends, printing
        // the scene after each.
        while (!Application.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Step(line));
    }

    public static void Start()
    {
        // Build has to be set before the first LoadScene, which clears the scene and then hands
        // the scene name to it.
        SceneManager.build = Build;
        SceneManager.LoadScene("Meny");
    }

    static void Build(string scene)
    {
        if (scene == "Meny") {
            new GameObject("Meny").AddComponent<Meny>();
            return;
        }
        // Any scene name but Meny builds the level: the score text, the ship at (0, -3) and three
        // enemies at x = -4, 0 and 4.
        new GameObject("Score").AddComponent<Text>().text = "0";
        // The prefabs stay out of the scene.
        var blue = new GameObject("blue_blast", false);
        blue.AddComponent<BlueBlast>();
        blue.AddComponent<Rigidbody2D>();
        var red = new GameObject("db", false);
        red.AddComponent<RedBlast>();
        red.AddComponent<Rigidbody2D>().velocity = Vector3.down * 5;
        var ship = new GameObject("Xwing_0");
        ship.transform.position = new Vector3(0, -3);
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<Animator>();
        ship.AddComponent<Destroy>();
        ship.AddComponent<Spaceship>().blueblast = blue;
        for (int x = -4; x <= 4; x += 4) {
            var enemy = new GameObject("enemy") { tag = "enemy" };
            enemy.transform.position = new Vector3(x, 4);
            enemy.AddComponent<Rigidbody2D>();
            enemy.AddComponent<AI>();
            enemy.AddComponent<EnemyShoot>().redblast = red;
        }
    }

    // A button's name in the menu; in the level, frames (1 when left out) and the keys held.
    public static string Step(string line)
    {
        // In the menu the whole line is the name of the method the Meny script receives.
        if (SceneManager.loaded == "Meny")
            GameObject.Find("Meny").SendMessage(line);
        else {
            int frames = 1;
            var keys = new HashSet<KeyCode>();
            // A number sets the frame count, with the last one winning; any other word must name a
            // KeyCode, or Enum.Parse throws.
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                if (int.TryParse(word, out int n)) frames = n;
                else keys.Add(Enum.Parse<KeyCode>(word));
            // One key set serves every frame of the line, so GetKeyDown is true only in the first
            // frame; the loop stops once the level is gone, as after Escape.
            for (int i = 0; i < frames && SceneManager.loaded == "Level"; i++) {
                Engine.Frame(keys);
                // The explosion clip's event at its end.
                var ship = GameObject.Find("Xwing_0");
                if (ship?.GetComponent<Animator>().playing == "explosion") ship.SendMessage("DestroyShip");
            }
        }
        // The score shows "-" when there is no Score object, as in the menu.
        return SceneManager.loaded + " score " + (GameObject.Find("Score")?.GetComponent<Text>().text ?? "-") + ": "
            + string.Join(", ", GameObject.scene.Select(o => $"{o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##})"));
    }
}
