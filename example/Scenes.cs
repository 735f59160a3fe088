using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The build scenes, made in code the way their scene files would make them: an object for every object
/// that the scripts' public fields name, with the components that the scripts look up on it. The art and
/// sounds are blank placeholders named after their fields.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("ChoseType", 0, () => Add<ChoseType>());
        // The quit window starts hidden, as the scene file has it: no script hides it.
        Host.RegisterScene("MainMenu", 1, () => Add<MainMenu>().Wnd_Quit.SetActive(false));
        Host.RegisterScene("Loading", 2, () => Add<LoadScene>());
        Host.RegisterScene("Game", 3, Game);
        Host.RegisterScene("Teach", 4, () => Add<TeachGameManager>());
        Host.RegisterScene("PosTeach", 5, () => Add<PosTeach>());
    }

    static void Game()
    {
        // The AudioManager comes first, so that AudioManager.instance is set when GameManager.Start runs.
        Add<AudioManager>();
        ScoreManager score = Add<ScoreManager>();
        ResultManager result = Add<ResultManager>(r => { r.ScoreMana = score; r.teeth_masks = Objects(r, "teeth_masks", 32); });
        GameObject boom = Prefab<Boom>();
        GameObject[] monsterBullets = { Bullet(boom), Bullet(boom), Bullet(boom) };
        Monster[] monsters = { Monster("Monster1", monsterBullets), Monster("Monster2", monsterBullets), Monster("Monster3", monsterBullets), Monster("Boss", monsterBullets) };
        Player player = Add<Player>(p =>
        {
            p.audioSource = p.gameObject.AddComponent<AudioSource>();
            p.BulletPrefs = new[] { Bullet(boom), Bullet(boom), Prefab<MissileBullet>(m => m.BoomPref = boom) };
            p.missiles = new GameObject[0];
            p.LaserPref = Prefab<LaserBullet>(l => l.BoomPref = boom, typeof(Rigidbody2D), typeof(Animator));
        });
        StartLabel startLabel = Add<StartLabel>();
        Clip(startLabel, "StartLabel", At(0.5f, "onReadyAlert"), At(2f, "onAnimFinished"));
        AlertEffect alert = Add<AlertEffect>(a => a.audioSource = a.gameObject.AddComponent<AudioSource>());
        Clip(alert, "alert", At(0f, "OnAlert"));
        BrushingSimulator simulator = Add<BrushingSimulator>(s => s.m_Brush = new GameObject("m_Brush", typeof(RectTransform)), typeof(RectTransform));
        BrushingSpeedSlide speedSlide = Add<BrushingSpeedSlide>(s =>
        {
            s.audioSource = s.gameObject.AddComponent<AudioSource>();
            s.pointer = new GameObject("pointer", typeof(RectTransform));
        });
        TreasureBoxManager treasure = Add<TreasureBoxManager>(t => t.BeanPref = Host.MakePrefab(new GameObject("Bean", typeof(Bean), typeof(RectTransform))), typeof(RectTransform));
        Clip(treasure, "open", At(1f, "OnClosed"));
        CoinManager coins = Add<CoinManager>(c => c.CoinPref = Prefab<Coin>());
        coins.transform.position = new Vector3(5f, 1.5f, 0);
        BGMotion background = Add<BGMotion>();
        foreach (GameObject layer in new[] { background.Flyji, background.BGAway, background.Cloud1, background.Cloud2, background.Star1, background.Star2, background.Near1, background.Near2, background.Road1, background.Road2 })
        {
            layer.AddComponent<SpriteRenderer>();
        }
        // Each layer's twin starts one sprite width to the right.
        foreach (GameObject twin in new[] { background.Cloud2, background.Star2, background.Near2, background.Road2 })
        {
            twin.transform.localPosition = new Vector3(background.SpriteWidth, 0, 0);
        }
        Add<GameManager>(g =>
        {
            g.ScoreMana = score;
            g.Wnd_Result = result.gameObject;
            g.monsters = monsters;
            g.player = player;
            g.startLabel = startLabel;
            g.boss_alert = alert.GetComponent<Animator>();
            g.teethModel = Add<TeethModel>(t => t.masks = Objects(t, "masks", 32));
            g.simulator = simulator;
            g.speedSlide = speedSlide;
            g.treasureManager = treasure;
            g.coinManager = coins;
            g.BGManager = background;
        });
    }

    static Monster Monster(string name, GameObject[] bullets)
    {
        Monster monster = Add<Monster>(m =>
        {
            m.audioSource = m.gameObject.AddComponent<AudioSource>();
            m.BulletPrefs = bullets;
        }, typeof(Animator));
        monster.name = name;
        Clip(monster, "death", At(1f, "DeathAnimFinished"));
        return monster;
    }

    static GameObject Bullet(GameObject boom) => Prefab<NormalBullet>(b => b.BoomPref = boom, typeof(Rigidbody2D));

    static GameObject Prefab<T>(Action<T> wire = null, params Type[] components) where T : Component =>
        Host.MakePrefab(Add(wire, components).gameObject);

    static GameObject[] Objects(Component parent, string name, int count)
    {
        var objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = Child(parent, name + (i + 1));
            objects[i].AddComponent<SpriteRenderer>();
        }
        return objects;
    }

    static AnimationEvent At(float time, string function) => new AnimationEvent { time = time, functionName = function };

    static void Clip(Component on, string clip, params AnimationEvent[] events)
    {
        Animator animator = on.GetComponent<Animator>();
        if (animator == null)
        {
            animator = on.gameObject.AddComponent<Animator>();
        }
        animator.runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = new[] { new AnimationClip { name = clip, events = events } },
        };
    }

    /// <summary>
    /// An object named after the script, with the script and those components; wire sets what the scene
    /// sets by hand, then Fill the rest.
    /// </summary>
    static T Add<T>(Action<T> wire = null, params Type[] components) where T : Component
    {
        T script = new GameObject(typeof(T).Name, components).AddComponent<T>();
        wire?.Invoke(script);
        return Fill(script);
    }

    /// <summary>
    /// Every public field still empty gets an object of its own named after the field (after the class
    /// for one of the project's scripts, which is filled in turn), or a blank asset named after it.
    /// </summary>
    static T Fill<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = f.FieldType;
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type) || (UnityEngine.Object)f.GetValue(script) != null || f.IsDefined(typeof(HideInInspector)))
            {
                continue;
            }
            bool project = type.Assembly == typeof(GameManager).Assembly;
            object value;
            if (type == typeof(GameObject))
            {
                value = Child(script, f.Name);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                Component c = Child(script, project ? type.Name : f.Name).AddComponent(type);
                value = project ? Fill(c) : c;
            }
            else
            {
                var asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = f.Name;
                value = asset;
            }
            f.SetValue(script, value);
        }
        return script;
    }

    static GameObject Child(Component parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
