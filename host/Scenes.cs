// The start program's scene builders: each builds in code what its Unity scene file held (objects,
// names, tags, components, public fields, positions, colliders, cameras). The art is not in the
// project: every texture, style, skin and clip a script reads is a blank placeholder named after its field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public const int Logo = 0, Game = 1;

    // Tableau anchors (CardGen's continue fallbacks), the top row and the camera over them.
    static readonly float[] columnX = { -2.9f, -2.08f, -1.24f, -0.39f, 0.44f, 1.29f, 2.13f };
    const float ColumnZ = 2.09f, TopRowZ = 3.19f;
    static readonly Vector3 cameraAt = new Vector3(-0.385f, 10, 1.45f);
    const float CameraSize = 2.25f;

    public static void Register()
    {
        Engine.RegisterScene("logo", BuildLogo);
        Engine.RegisterScene("game", BuildGame);
        Engine.RegisterScene("menu", BuildMenu);
    }

    static void BuildLogo()
    {
        Fill(new GameObject("Logo").AddComponent<logo>(), null);
    }

    static void BuildMenu()
    {
        MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
        Fill(menu, new Dictionary<string, object> { { "HighScoreBasePlate", new GameObject("HighScoreBasePlate") } });
        menu.numTextures = Digits();
        // The high-score screen's anchors: normal and CTL top fives in two columns, best time and games
        // played, the normal, CTL and overall win rates (integer and fraction anchors), CTL games played.
        menu.position = new[] { 460, 760 }.SelectMany(x => Enumerable.Range(0, 5).Select(r => new Vector2(x, 250 + 40 * r)))
            .Concat(new[] { new Vector2(460, 470), new Vector2(760, 470), new Vector2(440, 530), new Vector2(500, 530),
                new Vector2(740, 530), new Vector2(800, 530), new Vector2(440, 590), new Vector2(500, 590), new Vector2(760, 590) }).ToArray();

        ImageFont font = new GameObject("GameObject").AddComponent<ImageFont>();
        Fill(font, null);
        font.numTextures = Digits();
        font.detail = Enumerable.Repeat("", 19).ToArray();
        font.position = new Vector2[19];

        // audioManager's Awake looks for the source on its object and in its child.
        GameObject music = new GameObject("AudioManager");
        music.AddComponent<AudioSource>();
        new GameObject("AudioManagerChild").AddComponent<AudioSource>().transform.parent = music.transform;
        music.AddComponent<DontDestroy>();
        music.AddComponent<audioManager>();
    }

    static void BuildGame()
    {
        GameObject player = new GameObject("PlayerObj");
        GameObject cardGenObj = new GameObject("CardGenObj");
        GameObject checks = new GameObject("MoveCheckObj");
        player.AddComponent<AudioSource>();
        foreach (string name in new[] { "CardFlip", "WinAudio", "LoseAudio" }) new GameObject(name).AddComponent<AudioSource>();

        GameObject stock = Box("FaceDownDeck", new Vector3(columnX[0], 0, TopRowZ), new Vector3(0.7f, 0.002f, 0.95f));
        stock.tag = "FaceDownDeck";
        stock.collider.enabled = false;
        GameObject waste = new GameObject("WastePile");
        waste.transform.position = new Vector3(columnX[1], 0, TopRowZ);

        var refs = new Dictionary<string, object>
        {
            { "obj1", cardGenObj }, { "obj2", checks }, { "WastePile", waste }, { "Stock", stock }, { "FaceDownDeck", stock },
            { "pObj", player }, { "fud", new Vector3[24] },
        };
        string[] piles = { "Spade", "Heart", "Club", "Diamond" };
        for (int i = 0; i < 4; i++)
        {
            GameObject pile = Box(piles[i], new Vector3(columnX[3 + i], 0, TopRowZ), new Vector3(0.7f, 0.002f, 0.95f));
            pile.collider.enabled = false;
            refs[piles[i]] = pile;
            refs[piles[i].ToLower() + "Particle"] = Particle(piles[i] + "Particle", pile.transform.position);
        }
        refs["myParticle"] = Particle("StockParticle", stock.transform.position);

        // The table: cameras, boards and panels.
        Camera mainCam = CameraObject("Main Camera", "MainCamera", false);
        Camera animCam = CameraObject("AnimCamera", "Untagged", true);
        foreach (string name in new[] { "BoardBeforeFade", "BoardAfterFade", "FloorBeforeFade", "TableBeforeFade", "TableAfterFade", "iPadInGamePanel", "iPhoneInGamePanel" })
        {
            GameObject board = new GameObject(name);
            board.transform.position = new Vector3(cameraAt.x, -0.1f, cameraAt.z);
            board.SetActive(name == "BoardBeforeFade" || name == "FloorBeforeFade" || name == "TableBeforeFade");
            refs[name] = board;
        }

        // CardGenObj: the 52 cards s1..s13, h1..h13, c1..c13, d1..d13 on the stock, and the anchors.
        CardGen cardGen = cardGenObj.AddComponent<CardGen>();
        Fill(Add(cardGenObj, typeof(GoBack), false), null);
        cardGen.card = new GameObject[52];
        for (int i = 0; i < 52; i++)
        {
            // CardGen turns each card 90 degrees about y: this box is 0.70 wide and 0.95 tall on the table.
            cardGen.card[i] = Box("shcd"[i / 13].ToString() + (i % 13 + 1), stock.transform.position, new Vector3(0.95f, 0.002f, 0.7f));
            cardGen.card[i].AddComponent<CardProperty>();
        }
        for (int i = 0; i < 7; i++)
        {
            GameObject anchor = new GameObject("i" + (i + 1));
            anchor.transform.position = new Vector3(columnX[i], 0, ColumnZ);
            refs["i" + (i + 1)] = anchor;
            refs["i" + (i + 1) + "Details"] = new Vector3[20];
        }
        refs["fddDetails"] = new Vector3[24];
        refs["mainCam"] = mainCam;
        refs["animCam"] = animCam;
        Fill(cardGen, refs);

        // PlayerObj: GameManager and the three variants' scripts, all off until CardGen and GameManager
        // turn them on; the touch button rings stay off until a game shows them.
        Type[] scripts =
        {
            typeof(GameManager),
            typeof(GameHandler), typeof(MouseDrag), typeof(TableauSingleCardDrag), typeof(StockCard), typeof(FoundationMove),
            typeof(FoundationDrag), typeof(KingCardDrag), typeof(MultipleCardDrag), typeof(FoundationClick), typeof(AutoMove),
            typeof(ScoreDisplay), typeof(MoveHandler), typeof(MoveFinder), typeof(UndoMove), typeof(RedoMove), typeof(RedoDrawOne),
            typeof(UndoDrawOne),
            typeof(DrawThree), typeof(MouseDragDT), typeof(FoundationMoveDT), typeof(FoundationDragDT), typeof(SingleCardDragDT),
            typeof(KingCardDragDT), typeof(MultipleCardDragDT), typeof(FoundationClickDT), typeof(StockCardDT), typeof(WasteToTableauDT),
            typeof(WasteFoundationDragDT), typeof(WasteFoundationClickDT), typeof(AutoMoveDT), typeof(ScoreDisplayDT), typeof(MoveHandlerDT),
            typeof(MoveFinderDT), typeof(UndoMoveDT),
            typeof(DrawTwo), typeof(MouseDragD), typeof(FoundationMoveD), typeof(FoundationDragD), typeof(SingleCardDragD),
            typeof(KingCardDragD), typeof(MultipleCardDragD), typeof(FoundationClickD), typeof(StockCardD), typeof(WasteTableauD),
            typeof(WasteFoundationDragD), typeof(WasteFoundationClickD), typeof(ScoreDisplayD), typeof(AutoMoveD), typeof(MoveHandlerD),
            typeof(MoveFinderD), typeof(UndoMoveD),
            typeof(FontControl), typeof(RandomRingGen), typeof(RandomRingGenD), typeof(RandomRingGenDT),
        };
        foreach (Type t in scripts) Fill(Add(player, t, false), refs);
        Fill(Add(player, typeof(TouchAutoButtonDisplay), true), refs);

        // The "no moves" checkers, on the object the hubs' obj2 names; their own obj2 is PlayerObj.
        refs["obj2"] = player;
        Type[] checkers =
        {
            typeof(StockWasteMove), typeof(TableauSingleMove), typeof(TableauMultipleMove), typeof(FoundationBackMove),
            typeof(StockWasteMoveD), typeof(TableauSingleMoveD), typeof(TableauMultipleMoveD), typeof(FoundationBackMoveD),
            typeof(StockWasteMoveDT), typeof(TableauSingleMoveDT), typeof(TableauMultipleMoveDT), typeof(FoundationBackMoveDT),
        };
        foreach (Type t in checkers) Fill(Add(checks, t, true), refs);
    }

    static Component Add(GameObject go, Type type, bool enabled)
    {
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
        MonoBehaviour mb = (MonoBehaviour)add.Invoke(go, null);
        mb.enabled = enabled;
        return mb;
    }

    static GameObject Box(string name, Vector3 at, Vector3 size)
    {
        GameObject go = new GameObject(name);
        go.transform.position = at;
        go.AddComponent<Collider>().size = size;
        return go;
    }

    static ParticleEmitter Particle(string name, Vector3 at)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(at.x, 0.3f, at.z);
        Engine.MakeAsset(go);
        return go.AddComponent<ParticleEmitter>();
    }

    static Camera CameraObject(string name, string tag, bool enabled)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = cameraAt;
        Camera cam = go.AddComponent<Camera>();
        cam.orthographicSize = CameraSize;
        cam.enabled = enabled;
        return cam;
    }

    static Texture2D[] Digits()
    {
        return Enumerable.Range(0, 10).Select(i => new Texture2D(24, 32) { name = "digit" + i }).ToArray();
    }

    /// <summary>
    /// Sets a script's public fields as its scene held them: a reference from the map where the field's
    /// name is there, else a placeholder for each unset style, skin, texture, clip and object reference.
    /// </summary>
    static void Fill(Component script, Dictionary<string, object> refs)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value;
            if (refs != null && refs.TryGetValue(f.Name, out value))
            {
                if (value is GameObject go && typeof(Component).IsAssignableFrom(f.FieldType)) value = go.GetComponent(f.FieldType);
                if (f.FieldType.IsInstanceOfType(value)) f.SetValue(script, value is Vector3[] a ? a.Clone() : value);
                continue;
            }
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
            else if (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Texture)) f.SetValue(script, new Texture2D(64, 64) { name = f.Name });
            else if (f.FieldType == typeof(GUISkin)) f.SetValue(script, new GUISkin { name = f.Name });
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
        }
    }
}
