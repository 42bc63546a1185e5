// The Unity player's part: builds the scenes as the editor holds them and plays the typed keys.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static Action<string> nameField;
    static Action restartButton;

    /// <summary>
    /// Reads commands from standard input until it ends. Each command sets keys, runs its frames,
    /// releases the keys and prints the scene. For example "right 50" holds right for 50 frames,
    /// "left up" holds both for one frame, and an empty line runs one frame with no keys.
    /// </summary>
    public static void Main()
    {
        // Build must be hooked before Load, which calls it. The first Frame runs every script's
        // Start, so the first printout shows the started scene.
        Engine.Build = Build;
        Engine.Load(0);
        Engine.Frame();
        Engine.Render();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            if (words.Length > 1 && words[0] == "name")
            {
                // Takes everything after "name ", so a name may contain spaces: "name Ann Lee"
                // gives "Ann Lee".
                nameField?.Invoke(line.Substring(line.IndexOf("name") + 5));
            }
            else if (line.Trim() == "restart")
            {
                restartButton?.Invoke();
            }
            else if (words.Length > 1 && int.TryParse(words[^1], out frames))
            {
                Engine.Keys.UnionWith(words[..^1]);
            }
            else
            {
                // Needed because the failed TryParse above leaves frames at 0, as with "left up",
                // which would otherwise run no frame.
                frames = 1;
                Engine.Keys.UnionWith(words);
            }
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
            // Keys are held only for this command's frames.
            Engine.Keys.Clear();
            Engine.Render();
        }
    }

    public static void Build(int scene)
    {
        // Clearing both callbacks on every rebuild makes a name or restart command typed in a
        // scene that lacks that control do nothing, through the null-conditional calls in Main.
        nameField = null;
        restartButton = null;
        // Global_Data is made in every scene, ahead of that scene's own objects.
        new GameObject("Global_Data").AddComponent<Data_Holder>();
        if (scene == 0)
        {
            EnterStart start = new GameObject("Start_Screen").AddComponent<EnterStart>();
            Text field = new GameObject("Name_Field").AddComponent<Text>();
            nameField = text =>
            {
                field.text = text;
                start.NameEnter(text);
            };
        }
        else if (scene == 1)
        {
            GameObject global = new GameObject("Global_Object");
            restartButton = global.AddComponent<Global_Place_Sc>().RestartLevel;
            for (int i = 1; i <= 3; i++)
            {
                // Builds the hearts Health_1, Health_2 and Health_3.
                new GameObject("Health_" + i).AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Heart" };
            }
            GameObject player = new GameObject("Player_Character");
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<SpriteRenderer>();
            Player_Controller controller = player.AddComponent<Player_Controller>();
            controller.MaxSpeed = 8;
            controller.SpriteBody1 = new Sprite { name = "Body1" };
            controller.SpriteBody2 = new Sprite { name = "Body2" };
            controller.SpriteBody3 = new Sprite { name = "Body3" };
            controller.SpriteBody4 = new Sprite { name = "Body4" };
            controller.SpriteBodyPain = new Sprite { name = "Pain" };
            GameObject camera = new GameObject("Main Camera");
            camera.AddComponent<Camera>();
            camera.AddComponent<Camera_Move_Sc>().Player = player;
            GameObject score = new GameObject("Score");
            score.AddComponent<Text>();
            score.AddComponent<Score_Manager_Sc>().GlobalScore = global;
            Spawner_Sc spawner = new GameObject("Spawner").AddComponent<Spawner_Sc>();
            for (int i = 0; i < 4; i++)
            {
                GameObject enemy = new GameObject("Enemy" + (i + 1));
                // The four enemy templates are taken out of the scene list, so they neither
                // update, render, collide nor turn up in Find. They stay reachable only through
                // spawner.EnemyType.
                Engine.Objects.Remove(enemy);
                enemy.tag = "Enemy";
                enemy.AddComponent<Rigidbody2D>();
                enemy.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Body" + (i + 1) };
                enemy.AddComponent<EnemyMovment_Sc>().EnemyBody = i + 1;
                spawner.EnemyType[i] = enemy;
            }
        }
        else
        {
            // Any scene index other than 0 and 1 builds the final-score screen.
            GameObject score = new GameObject("Final_Score");
            score.AddComponent<Text>();
            score.AddComponent<Display_Score_Sc>();
        }
    }
}
