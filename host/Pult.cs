/*
 * Runs the game from text commands. Zapusk points the engine host at the scene builders, resets
 * it, loads the Start scene and returns a report. Vypolnit parses each later command, acts on the
 * engine, runs a fixed number of frames and reports again. Ekran builds the report: IMGUI controls
 * numbered in draw order, visible UI texts, PNG files that appeared since the last report, and the
 * drained engine log. The static faily snapshot is what Ekran compares against, so it must be
 * taken before the first scene loads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Пульт игрока: команда строкой, потом несколько кадров и текстовая картина экрана - имя сцены,
/// элементы IMGUI последнего кадра, видимые надписи интерфейса и журнал движка.
/// </summary>
public static class Pult
{
    /// <summary>
    /// Frames run after each command except wait and look, which return before the common frame
    /// step.
    /// </summary>
    const int KadrovNaKomandu = 30;
    static HashSet<string> faily = new HashSet<string>();

    /// <summary>Запуск с первой сцены "Start"; сохранения читаются из persistentDataPath.</summary>
    public static string Zapusk()
    {
        EngineHost.Scenes = Sceny.Nayti;
        EngineHost.Reset();
        // Taken after Reset and before the first scene loads, so files left from earlier runs are
        // not reported as saved.
        faily = Faily();
        EngineHost.LoadScene("Start");
        EngineHost.RunFrames(KadrovNaKomandu);
        return Ekran();
    }

    /// <summary>click TEXT | click #N | tap NAME | swipe left|right | move X Y | wait S | look</summary>
    public static string Vypolnit(string komanda)
    {
        // The line is split at the first space only, so "click New Game" keeps "New Game" whole.
        // An empty line gives an empty verb and falls through to the help text.
        string[] chasti = komanda.Trim().Split(' ', 2);
        string arg = chasti.Length > 1 ? chasti[1].Trim() : "";
        string otvet = "";
        switch (chasti[0])
        {
            case "click":
                otvet = Nazhat(arg);
                break;
            case "tap":
                GameObject cel = GameObject.Find(arg);
                otvet = cel == null ? "no object " + arg + "\n" : EngineHost.Tap(cel) ? "" : arg + " takes no taps\n";
                break;
            case "swipe":
                // Both points sit at mid height, at 80% and 20% of the width. On an 800-wide
                // screen, a left swipe drags from x 640 to x 160.
                Vector2 sprava = new Vector2(Screen.width * 0.8f, Screen.height / 2f), sleva = new Vector2(Screen.width * 0.2f, Screen.height / 2f);
                if (arg == "left") EngineHost.Drag(sprava, sleva);
                else if (arg == "right") EngineHost.Drag(sleva, sprava);
                else otvet = "swipe left or swipe right\n";
                break;
            case "move":
                // Needs at least two numbers in invariant format, such as "move -1 0.5"; any
                // numbers after the second are ignored.
                float[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                GameObject rycar = GameObject.Find(Sceny.Rycar);
                if (rycar != null)
                {
                    rycar.GetComponent<CharController>().directionInput = xy[0];
                    rycar.GetComponent<CharController>().directionInput1 = xy[1];
                }
                EngineHost.SetAxis("Horizontal", xy[0]);
                EngineHost.SetAxis("Vertical", xy[1]);
                break;
            case "wait":
                EngineHost.RunSeconds(float.Parse(arg, CultureInfo.InvariantCulture));
                return Ekran();
            case "look":
                // Returns without running frames or calling Ekran, so log lines and new files wait
                // for the next report.
                return Osmotr();
            default:
                otvet = "commands: click TEXT, click #N, tap NAME, swipe left|right, move X Y, wait S, look, quit\n";
                break;
        }
        EngineHost.RunFrames(KadrovNaKomandu);
        return otvet + Ekran();
    }

    /// <summary>Жмет кнопку в точке, которую не закрывают кнопки, нарисованные раньше нее.</summary>
    static string Nazhat(string arg)
    {
        List<GuiControl> elementy = EngineHost.Controls.ToList();
        // #N indexes all controls, matching the numbers Ekran prints, not only buttons. Otherwise
        // the target is the first button whose text contains arg, ignoring case; an empty arg
        // matches the first button.
        int nomer = arg.StartsWith("#") && int.TryParse(arg.Substring(1), out int n) ? n
            : elementy.FindIndex(c => c.Kind == "button" && c.Text.Contains(arg, StringComparison.OrdinalIgnoreCase));
        if (nomer < 0 || nomer >= elementy.Count) return "no such button: " + arg + "\n";
        Rect r = elementy[nomer].Rect;
        // Tries a 7 by 7 grid inside the rectangle at fractions 0.125 to 0.875, in steps of 0.125,
        // starting from the corner at r.x, r.y. For example, i = 24 gives the centre because 24 %
        // 7 and 24 / 7 are both 3.
        for (int i = 0; i < 49; i++)
        {
            Vector2 tochka = new Vector2(r.x + r.width * (0.5f + (i % 7 - 3) / 8f), r.y + r.height * (0.5f + (i / 7 - 3) / 8f));
            // Only buttons drawn before the target count as covering it.
            if (!elementy.Take(nomer).Any(c => c.Kind == "button" && c.Rect.Contains(tochka)))
            {
                EngineHost.Click(tochka);
                return "";
            }
        }
        return "button #" + nomer + " is covered by others\n";
    }

    /// <summary>Картина экрана и журнал со времени прошлой картины.</summary>
    public static string Ekran()
    {
        StringBuilder s = new StringBuilder("== scene " + EngineHost.SceneName + " ==\n");
        IReadOnlyList<GuiControl> elementy = EngineHost.Controls;
        for (int i = 0; i < elementy.Count; i++)
            s.Append("#" + i + " " + elementy[i].Kind + " \"" + elementy[i].Text.Replace("\n", "\\n") + "\" [" + elementy[i].Look + "] " + elementy[i].Rect.width.ToString("0") + "x" + elementy[i].Rect.height.ToString("0") + "\n");
        foreach (GameObject o in EngineHost.Objects)
        {
            Text t = o.GetComponent<Text>();
            Canvas kholst = o.GetComponentInParent<Canvas>();
            // A text is listed only if its component is enabled and non-empty, and its nearest
            // Canvas, if there is one, is enabled.
            if (t != null && t.enabled && t.text != "" && (kholst == null || kholst.enabled))
                s.Append("text " + o.name + ": " + t.text + "\n");
        }
        HashSet<string> teper = Faily();
        foreach (string f in teper.Except(faily)) s.Append("saved file: " + f + "\n");
        faily = teper;
        foreach (string zapis in EngineHost.TakeLog()) s.Append("log: " + zapis + "\n");
        return s.ToString();
    }

    static HashSet<string> Faily()
    {
        // No search option is given, so only the top directory is listed and PNGs in subfolders
        // never appear.
        return new HashSet<string>(Directory.GetFiles(Application.persistentDataPath, "*.png"));
    }

    /// <summary>Объекты сцены с их положением, свет, звук, изображения и размеры кнопок.</summary>
    static string Osmotr()
    {
        StringBuilder s = new StringBuilder("== look " + EngineHost.SceneName + " ==\n");
        foreach (GameObject o in EngineHost.Objects)
        {
            s.Append(o.name + " at " + o.transform.position);
            // Each component adds at most one part, taken from the first type in the chain that
            // matches it.
            foreach (Component c in o.GetComponents<Component>())
            {
                if (c is Light l) s.Append(" | light range " + l.range + " intensity " + l.intensity);
                else if (c is AudioSource a) s.Append(" | audio volume " + a.volume + " pitch " + a.pitch + (a.mute ? " muted" : ""));
                else if (c is Image i) s.Append(" | image " + (i.enabled ? "on " : "off ") + (i.overrideSprite ?? i.sprite)?.name);
                else if (c is Renderer r) s.Append(" | renderer " + (r.enabled ? "on" : "off"));
                else if (c is Rigidbody2D b) s.Append(" | velocity " + b.velocity);
                else if (c is Canvas k) s.Append(" | canvas " + (k.enabled ? "on" : "off"));
                else if (c is RectTransform rt) s.Append(" | size " + rt.sizeDelta + " anchors " + rt.anchorMin + "-" + rt.anchorMax + " at " + rt.anchoredPosition);
            }
            s.Append("\n");
        }
        return s.ToString();
    }
}
