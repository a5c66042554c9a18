// The host's part of the scene: what the engine's scene file and inspector would hold. One camera
// object carries every game component; the inspector's fields get blank placeholders named after
// the field.
using System;
using System.Reflection;
using UnityEngine;

public static class Scene
{
    static readonly Type[] gameComponents =
    {
        typeof(ButtonGUI), typeof(GameMain),
        typeof(Stage1), typeof(Stage2), typeof(Stage3), typeof(Stage4), typeof(Stage5),
        typeof(Stage1Check), typeof(Stage2Check), typeof(Stage3Check), typeof(Stage4Check), typeof(Stage5Check),
        typeof(Thomas), typeof(Silvia), typeof(SilviaEnding),
        typeof(EnemyTukami), typeof(EnemyNaifu), typeof(EnemyBo), typeof(EnemyTubo), typeof(EnemySnake),
        typeof(EnemyTomtom), typeof(EnemyBall), typeof(EnemyDragon), typeof(EnemyBoomerang), typeof(EnemyJabber),
        typeof(EnemyMoth), typeof(EnemyMagician), typeof(EnemyMrx),
        typeof(ParticleController), typeof(SoundController), typeof(CameraCtrl), typeof(AudioSource),
    };

    /// <summary>The game's scene: the camera object with every game component.</summary>
    public static GameObject Build()
    {
        Engine.Reset();
        Application.platform = RuntimePlatform.Android;
        GameObject cam = new GameObject("Main Camera");
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent");
        foreach (Type t in gameComponents)
        {
            Fill((Component)add.MakeGenericMethod(t).Invoke(cam, null));
        }
        cam.GetComponent<AudioSource>().loop = true;
        return cam;
    }

    /// <summary>Movie2's scene: Movie2 with its two white flashes.</summary>
    public static GameObject BuildMovie2()
    {
        Engine.Reset();
        GameObject cam = new GameObject("Main Camera");
        Movie2 movie = cam.AddComponent<Movie2>();
        movie.white5G = Flash("white5G");
        movie.white6G = Flash("white6G");
        return cam;
    }

    static GameObject Flash(string name)
    {
        GameObject g = Engine.Prefab(name);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Movie2White6>();
        return g;
    }

    /// <summary>Blank textures, one-second clips and effect prefabs, each named after its field.</summary>
    static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(Texture))
            {
                f.SetValue(c, new Texture { name = f.Name });
            }
            else if (f.FieldType == typeof(Texture[]))
            {
                Texture[] textures = (Texture[])f.GetValue(c);
                for (int i = 0; i < textures.Length; i++) textures[i] = new Texture { name = f.Name + i };
            }
            else if (f.FieldType == typeof(AudioClip))
            {
                f.SetValue(c, new AudioClip(f.Name, 1f));
            }
            else if (f.FieldType == typeof(GameObject))
            {
                GameObject effect = Engine.Prefab(f.Name);
                if (f.Name == "dragonFire1") effect.AddComponent<DragonFire>();
                else effect.AddComponent<ExplosionStatus>();
                f.SetValue(c, effect);
            }
        }
    }
}
