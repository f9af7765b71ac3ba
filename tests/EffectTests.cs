/*
 * Checks the small effect scripts by building objects with Lay, running frames through Host and
 * asserting on what each script leaves behind. The covered behaviours are sorting layers set on
 * Start, objects removing themselves after set times, bars stretched to fit the screen, and text
 * typed out one character at a time. Helpers build particle objects, spawn clones of prefabs as a
 * spawner would, and list which objects still exist. Each test ends expecting World.errors to be
 * empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    [Fact]
    public void EffectsTakeTheirSortingLayerAndOrderOnStart()
    {
        Lay.Scene("main1");
        // Each helper call adds a ParticleSystem, the chosen renderer type and the layer script,
        // and returns the renderer that the final assertion reads.
        Renderer tex = Particle<layer_a, ParticleSystemRenderer>(Lay.Obj("tex_effect"));
        Renderer smoke = Particle<layer_khoi, ParticleSystemRenderer>(Lay.Obj("khoi"));
        Renderer gunSmoke = Particle<layer_khoisung, ParticleSystemRenderer>(Lay.Obj("khoi_sung"));
        Renderer hit = Particle<layer_no_particle, ParticleSystemRenderer>(Lay.Obj("vulcan_impact"));
        Renderer legacy = Particle<SortingLayer, ParticleRenderer>(Lay.Obj("tex_legacy"));

        // As the turrets and enemies do: the explosion's parts take the dying sprite's layer and
        // order right after Instantiate, before their Start.
        GameObject noBum = Lay.Prefab("no_bum", "Explosion");
        Particle<layer_no, ParticleRenderer>(noBum.transform.Find("Explosion").gameObject);
        GameObject explosion = (GameObject)Object.Instantiate(noBum);
        layer_no part = explosion.transform.Find("Explosion").gameObject.GetComponent<layer_no>();
        part.namelayer = "dich";
        part.Orderlaer = 7;

        // One frame runs every Start; the expected pairs follow the order tex, smoke, gunSmoke,
        // hit, legacy, then the explosion part, which keeps the dich 7 set before its Start.
        Host.Frame();

        Assert.Equal(new[] { "TEX 0", "bg 90", "maybay 90", "maybay 90", "TEX 0", "dich 7" },
            new[] { tex, smoke, gunSmoke, hit, legacy, part.GetComponent<Renderer>() }
                .Select(r => r.sortingLayerName + " " + r.sortingOrder));
        Assert.Empty(World.errors);
    }

    [Fact]
    public void EffectsRemoveThemselvesAfterTheirTime()
    {
        Lay.Scene("main1");
        // check_stop is static, so it is cleared first; the pause check near the end relies on
        // this.
        click_main.check_stop = false;
        GameObject text = Spawn<script_vuno>("text1");
        GameObject dell = Lay.Obj("diem_cong");
        Lay.Script<script_dell>(dell);
        GameObject fire = Spawn<script_vuno>("chay_nho");
        GameObject hitEffect = Lay.Obj("hit_effect");
        Spawn<layer_no_particle>("vulcan_impact_example", hitEffect);
        GameObject explosion = Spawn<layer_no>("Explosion1");
        GameObject demoPlane = Spawn<script_vuno>("maybay_demo");
        GameObject plane = Spawn<script_vuno>("maybay");
        GameObject path = Lay.Obj("duongbay");
        Lay.Script<script_vuno>(path);
        GameObject otherHit = Lay.Obj("other_effect");
        Spawn<layer_no_particle>("other_impact", otherHit);
        GameObject unnamed = Lay.Obj("text1");
        Lay.Script<script_vuno>(unnamed);
        // hit_effect and other_effect are parents of spawned impacts; the test expects hit_effect
        // to be removed but other_effect to stay.
        GameObject[] all = { text, dell, fire, hitEffect, explosion, demoPlane, plane, path, otherHit, unnamed };

        // Expected removal times: text1(Clone) and diem_cong just after 2 s, chay_nho and
        // hit_effect by 3.1 s, Explosion1 by 10.1 s, maybay_demo by 15.1 s and maybay by 20.1 s;
        // other_effect and the scene's own text1 remain throughout.
        Host.RunSeconds(1.9f);
        Assert.Equal(10, Alive(all).Length);
        Host.RunSeconds(0.2f);
        Assert.Equal(new[] { "chay_nho(Clone)", "hit_effect", "Explosion1(Clone)", "maybay_demo(Clone)", "maybay(Clone)",
            "duongbay", "other_effect", "text1" }, Alive(all));
        Host.RunSeconds(1f);
        Assert.Equal(new[] { "Explosion1(Clone)", "maybay_demo(Clone)", "maybay(Clone)", "duongbay", "other_effect", "text1" },
            Alive(all));
        Host.RunSeconds(7f);
        Assert.Equal(new[] { "maybay_demo(Clone)", "maybay(Clone)", "duongbay", "other_effect", "text1" }, Alive(all));
        Host.RunSeconds(5f);
        Assert.Equal(new[] { "maybay(Clone)", "duongbay", "other_effect", "text1" }, Alive(all));
        Host.RunSeconds(5f);
        Assert.Equal(new[] { "other_effect", "text1" }, Alive(all));

        // A text whose time comes while the game is stopped stays until the game goes on.
        GameObject paused = Spawn<script_vuno>("text2");
        click_main.check_stop = true;
        Host.RunSeconds(2.1f);
        Assert.Single(Alive(paused));
        click_main.check_stop = false;
        Host.RunSeconds(3f);
        Assert.Empty(Alive(paused));
        Assert.Empty(World.errors);
    }

    [Fact]
    public void AutoStretchSpriteFitsTheScreenFromItsChildrensBounds()
    {
        Lay.Scene("main1");
        GameObject camera = Lay.Obj("Main Camera");
        camera.tag = "MainCamera";
        // An orthographic size of 5 makes the view 10 units high, so bar edges at y = ±4 sit
        // exactly distanceY (1 unit) inside the screen edges at ±5.
        camera.AddComponent<Camera>().orthographicSize = 5f;
        camera.transform.position = new Vector3(0, 0, -10);
        // The screen is 1080x1920: 9:16, so a 16:9 design keeps its size and a 3:4 one shrinks. Each
        // bar is measured at its new scale, so Start alone places it, even with ExecuteOnUpdate off.
        GameObject low = Lay.Obj("bottom_bar/nen");
        low.AddComponent<SpriteRenderer>();
        low.transform.localPosition = new Vector3(0, -1, 0);
        // bottom_bar keeps the default design ratio and is expected to scale to 0.75; top_bar, set
        // to 16:9, stays at 1.
        AutoStretchSprite bottom = Lay.Script<AutoStretchSprite>("bottom_bar", s => s.distanceY = 1f);
        GameObject high = Lay.Obj("top_bar/nen");
        high.AddComponent<SpriteRenderer>();
        high.transform.localPosition = new Vector3(0, 1, 0);
        AutoStretchSprite top = Lay.Script<AutoStretchSprite>("top_bar", s =>
        {
            s.rate_16_9 = true;
            s.top = true;
            s.distanceY = 1f;
            s.ExecuteOnUpdate = false;
        });
        GameObject still = Lay.Obj("still_bar/nen");
        still.AddComponent<SpriteRenderer>();
        still.transform.localPosition = new Vector3(0, -1, 0);
        Lay.Script<AutoStretchSprite>("still_bar", s => { s.distanceY = 1f; s.ExecuteOnUpdate = false; });

        Host.Frame();

        Assert.Equal(0.75f, bottom.transform.localScale.x, 3);
        Assert.Equal(1f, top.transform.localScale.x, 3);
        Bounds lowBounds = low.GetComponent<Renderer>().bounds;
        Bounds highBounds = high.GetComponent<Renderer>().bounds;
        Assert.Equal(-4f, lowBounds.center.y - lowBounds.size.y / 2, 3);
        Assert.Equal(4f, highBounds.center.y + highBounds.size.y / 2, 3);
        Bounds stillBounds = still.GetComponent<Renderer>().bounds;
        Assert.Equal(-4f, stillBounds.center.y - stillBounds.size.y / 2, 3);

        // With ExecuteOnUpdate left on, a scale reset to 1 is put back to 0.75 on the next frame.
        bottom.transform.localScale = new Vector3(1, 1, 1);
        Host.Frame();
        Assert.Equal(0.75f, bottom.transform.localScale.y, 3);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void UiTextsRevealTheirTextACharacterAtATime()
    {
        Lay.Scene("main1");
        Text title = TypedText<uiTextRun>("title", "Hello world");
        // score is static and is what uiNumRun is expected to show in score_main_1; the level text
        // takes aaa = 7 instead.
        socre_timdiem.score = 1234;
        Text score = TypedText<uiNumRun>("score_main_1", "");
        Text level = TypedText<uiNumRun>("level", "", s => s.aaa = 7);

        Host.Frame();
        // After one frame only the first character shows, upper-cased; 60 more frames finish all
        // three texts.
        Assert.Single(title.text);
        Assert.InRange(title.text[0], 'A', 'Z');
        Assert.Single(score.text);
        Host.RunFrames(60);
        Assert.Equal(new[] { "HELLO WORLD", "1234", "7" }, new[] { title.text, score.text, level.text });

        // Elsewhere the text waits to be started, and stopCo puts the text back as it was.
        Lay.Scene("main_map");
        // In main_map the text is expected to stay as set until goilai_chaychu starts it.
        Text goal = TypedText<uiTextRun>("so_dk", "Kill 30");
        Host.RunFrames(5);
        Assert.Equal("Kill 30", goal.text);
        uiTextRun run = goal.GetComponent<uiTextRun>();
        run.goilai_chaychu();
        Host.RunFrames(5);
        Assert.StartsWith("K", goal.text);
        Assert.NotEqual("Kill 30", goal.text);
        // stopCo halts the run and restores the original text, which holds through 40 frames;
        // restarting then finishes the text upper-cased.
        run.stopCo();
        Host.RunFrames(40);
        Assert.Equal("Kill 30", goal.text);
        run.goilai_chaychu();
        Host.RunFrames(40);
        Assert.Equal("KILL 30", goal.text);
        Assert.Empty(World.errors);
    }

    static Renderer Particle<TScript, TRenderer>(GameObject go) where TScript : MonoBehaviour, new() where TRenderer : Renderer, new()
    {
        go.AddComponent<ParticleSystem>();
        TRenderer renderer = go.AddComponent<TRenderer>();
        Lay.Script<TScript>(go);
        return renderer;
    }

    /// <summary>A clone of a prefab carrying the script (and a particle renderer), as a spawner makes it.</summary>
    static GameObject Spawn<T>(string prefab, GameObject parent = null) where T : MonoBehaviour, new()
    {
        GameObject asset = Lay.Prefab(prefab);
        asset.AddComponent<ParticleSystem>();
        asset.AddComponent<ParticleRenderer>();
        asset.AddComponent<T>();
        // The clone is returned rather than the asset, so names carry (Clone), as in the expected
        // lists.
        GameObject clone = (GameObject)Object.Instantiate(asset);
        // Reparenting puts the clone under an existing scene object, whose survival the test then
        // checks.
        if (parent != null) clone.transform.parent = parent.transform;
        return clone;
    }

    static string[] Alive(params GameObject[] objects)
    {
        // Objects that compare equal to null are dropped, so the result lists the names of the
        // objects still present, in input order.
        return objects.Where(go => go != null).Select(go => go.name).ToArray();
    }

    static Text TypedText<T>(string name, string text, System.Action<T> inspector = null) where T : MonoBehaviour, new()
    {
        GameObject go = Lay.Obj(name);
        go.AddComponent<Text>().text = text;
        // inspector is optional; when given, it sets fields on the newly added script.
        Lay.Script(go, inspector);
        return go.GetComponent<Text>();
    }
}
