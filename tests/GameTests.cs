/*
 * Drives the game scripts through the Engine class. Load builds a scene with Program.Build and
 * runs one frame so every Start has run, and Run holds keys for a number of 0.02 s frames and then
 * releases them. Between runs, Place and Enemy move objects before the test reads components back.
 * Several helpers rely on an enemy named enemy0 being present once scene 1 has loaded. All tests
 * share Engine's static state, so they run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Load(int scene)
    {
        Engine.Build = Program.Build;
        Engine.Load(scene);
        Engine.Frame();
    }

    static void Run(int frames, params string[] keys)
    {
        Engine.Keys.UnionWith(keys);
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        Engine.Keys.Clear();
    }

    static Transform Place(string name, float x, float y)
    {
        Transform transform = GameObject.Find(name).transform;
        transform.position = new Vector3(x, y, 0);
        return transform;
    }

    /// <summary>
    /// Sets enemy0's body number as well as its spot.
    /// </summary>
    static Transform Enemy(int body, float x, float y)
    {
        GameObject.Find("enemy0").GetComponent<EnemyMovment_Sc>().EnemyBody = body;
        return Place("enemy0", x, y);
    }

    static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static void AssertBody(int body, string sprite)
    {
        Assert.Equal(body, Get<Player_Controller>("Player_Character").ActiveBody);
        Assert.Equal(sprite, Get<SpriteRenderer>("Player_Character").sprite.name);
    }

    [Fact]
    public void StartScreenResetsHealthAndScoreAndReturnStarts()
    {
        Load(0);
        Data_Holder data = Get<Data_Holder>("Global_Data");
        data.PlayerHealth = 1;
        data.PlayerScore = 50;
        Load(0);
        Assert.Equal(3, data.PlayerHealth);
        Assert.Equal(0, data.PlayerScore);
        // The new scene is loaded at the end of that frame, so the player exists straight
        // afterwards.
        Run(1, "return");
        Assert.NotNull(GameObject.Find("Player_Character"));
    }

    [Fact]
    public void NameFieldGivesThePlayersName()
    {
        Load(0);
        Get<EnterStart>("Start_Screen").NameEnter("Ann");
        // Two frames: scene 1 is built at the end of the first, and its scripts first run in the
        // second.
        Run(2, "return");
        Assert.Equal("Ann", Get<Global_Place_Sc>("Global_Object").PlayerName);
    }

    [Fact]
    public void ArrowsMoveAtMaxSpeedAndTurnThePlayer()
    {
        Load(1);
        // Puts enemy0 far enough away that it never touches the player.
        Enemy(1, 100, 100);
        Transform player = GameObject.Find("Player_Character").transform;
        // 50 frames at 0.02 s and MaxSpeed 8 give 8 units.
        Run(50, "right");
        Assert.Equal(8, player.position.x, 3);
        Assert.True(player.localScale.x < 0);
        // 25 frames move 4 units on each axis, so x falls from 8 to 4 and y rises to 4.
        Run(25, "left", "up");
        Assert.Equal(4, player.position.x, 3);
        Assert.Equal(4, player.position.y, 3);
        Assert.True(player.localScale.x > 0);
    }

    [Fact]
    public void BodyKeysSwitchAndAHitShowsPainThenTheBodyBefore()
    {
        Load(1);
        Enemy(2, 5, 0);
        Run(1, "3");
        AssertBody(3, "Body3");
        // At 0.5 from the player at the origin, the enemy is inside the 1-unit contact distance.
        Enemy(2, 0.5f, 0);
        Run(1);
        AssertBody(5, "Pain");
        // Pain lasts into the frame after the hit, and two more frames bring body 3 back.
        Run(2);
        AssertBody(3, "Body3");
        // A fresh load starts on body 1, so after the hit the player falls back to Body1.
        Load(1);
        Enemy(2, 0.5f, 0);
        Run(3);
        AssertBody(1, "Body1");
    }

    [Fact]
    public void CameraFollowsPastDiffAndShakesOnAHit()
    {
        Load(1);
        Enemy(1, 100, 100);
        Transform camera = GameObject.Find("Main Camera").transform;
        // 31 frames put the player at 4.96, which still leaves the camera at 0.
        Run(31, "right");
        Assert.Equal(0, camera.position.x);
        Run(100, "right");
        // After 131 frames the player is at 20.96, and the camera trails it by 5.
        Assert.Equal(20.96f - 5, camera.position.x, 3);
        // One frame left takes the player back to 20.8, so an enemy at 21.3 is 0.5 away and
        // touches it, while the camera stays at 15.96.
        Run(1, "left");
        StringWriter log = new StringWriter();
        // Debug.Log writes to Console here, so redirecting Console catches the shake message.
        Console.SetOut(log);
        Enemy(2, 21.3f, 0);
        Run(1);
        Assert.Contains("Shaking!", log.ToString());
        Assert.Equal(15.96f, camera.position.x, 3);
    }

    [Fact]
    public void EnemiesChaseOtherBodiesFleeTheirOwnAndWanderFarAway()
    {
        Load(1);
        // One frame moves the enemy 0.2 toward the player at the origin, from 10 to 9.8. With body
        // 1 it moves 0.2 away instead, back to 10.2.
        Transform enemy = Enemy(2, 10, 0);
        Run(1);
        Assert.Equal(9.8f, enemy.position.x, 3);
        Enemy(1, 10, 0);
        Run(1);
        Assert.Equal(10.2f, enemy.position.x, 3);
        Place("Player_Character", 1000, 1000);
        Enemy(2, 0, 0);
        // With the player far off, the enemy wanders and must stay inside x -20..19 and y -15..14
        // on every one of 3000 frames.
        for (int i = 0; i < 3000; i++)
        {
            Run(1);
            Assert.InRange(enemy.position.x, -20, 19);
            Assert.InRange(enemy.position.y, -15, 14);
        }
        Assert.NotEqual(0, enemy.position.x);
    }

    [Fact]
    public void ContactInTheEnemysBodyScoresElseCostsAHeartOncePer15Steps()
    {
        Load(1);
        Global_Place_Sc global = Get<Global_Place_Sc>("Global_Object");
        Enemy(1, 0.5f, 0);
        Run(1);
        Assert.Equal(10, global.PlayerScore);
        Assert.Null(GameObject.Find("enemy0"));
        Run(1);
        // Renames enemy1 so that the helpers, which look up enemy0, reach it.
        GameObject.Find("enemy1").name = "enemy0";
        Enemy(2, 0.5f, 0);
        Run(1);
        Assert.Equal(2, global.PlayerHealth);
        // Moving apart between contacts is needed because a pair touches again only after being 1
        // or more apart. The next contact comes 14 frames after the hit and costs nothing.
        Enemy(2, 5, 0);
        Run(13);
        Enemy(2, 0.5f, 0);
        Run(1);
        Assert.Equal(2, global.PlayerHealth);
        // This contact comes 16 frames after the hit and costs the next heart.
        Enemy(2, 5, 0);
        Run(1);
        Enemy(2, 0.5f, 0);
        Run(1);
        Assert.Equal(1, global.PlayerHealth);
    }

    [Fact]
    public void SpawnerFillsAnEmptyFieldThenHalfLifeSpawnsOnceEach10Seconds()
    {
        Load(1);
        Place("Player_Character", 1000, 1000);
        int[] frames = new int[20];
        int spawned = 0;
        for (int frame = 1; frame <= 4600; frame++)
        {
            GameObject enemy;
            // Records the frame on which each enemyN first appears, and checks that its spot is
            // whole, inside the field, and that its body is 1 to 4.
            while ((enemy = GameObject.Find("enemy" + spawned)) != null)
            {
                Vector3 spot = enemy.transform.position;
                Assert.Equal(Math.Round(spot.x), spot.x);
                Assert.Equal(Math.Round(spot.y), spot.y);
                Assert.InRange(spot.x, -20, 19);
                Assert.InRange(spot.y, -15, 14);
                Assert.InRange(enemy.GetComponent<EnemyMovment_Sc>().EnemyBody, 1, 4);
                frames[spawned++] = frame;
            }
            Run(1);
        }
        // enemy0 exists from the first frame. Then one enemy spawns every 500 frames (10 s at 0.02
        // s) from frame 550, and none comes after the tenth within 4600 frames.
        Assert.Equal(new[] { 1, 550, 1050, 1550, 2050, 2550, 3050, 3550, 4050, 4550, 0 }, frames[0..11]);
    }

    [Fact]
    public void HudShowsScoreAndOneHeartAPointOfHealth()
    {
        Load(1);
        Enemy(1, 100, 100);
        Global_Place_Sc global = Get<Global_Place_Sc>("Global_Object");
        for (int health = 3; health > 0; health--)
        {
            global.PlayerHealth = health;
            global.PlayerScore = health * 10;
            Run(1);
            Assert.Equal("Score : " + health * 10, Get<Text>("Score").text);
            for (int heart = 1; heart <= 3; heart++)
            {
                // Find skips inactive and removed objects, so heart N must be found exactly when N
                // is at most the health.
                Assert.Equal(heart <= health, GameObject.Find("Health_" + heart) != null);
            }
        }
    }

    [Fact]
    public void GameOverShowsTheFinalScoreAndReturnGoesToTheStartScreen()
    {
        Load(1);
        Enemy(1, 100, 100);
        Get<Global_Place_Sc>("Global_Object").PlayerScore = 30;
        Get<Global_Place_Sc>("Global_Object").PlayerHealth = 0;
        // Two frames: the scene change takes effect at the end of a frame, and the final-score
        // screen's scripts run in the next.
        Run(2);
        Assert.Equal("30", Get<Text>("Final_Score").text);
        Run(1, "return");
        Assert.NotNull(GameObject.Find("Start_Screen"));
    }

    [Fact]
    public void RestartGoesBackToTheStartScreen()
    {
        Load(1);
        Get<Global_Place_Sc>("Global_Object").RestartLevel();
        // RestartLevel only requests the scene, and this frame ends by loading it.
        Run(1);
        Assert.NotNull(GameObject.Find("Start_Screen"));
    }
}
