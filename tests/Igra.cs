using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Запуск игры с чистыми сохранениями и команды игрока через пульт старта.</summary>
static class Igra
{
    /// <summary>Чистый старт со сцены "Start"; prefs - сохранения до запуска.</summary>
    public static string Nachat(params (string kluch, object znach)[] prefs)
    {
        string papka = Path.Combine(Path.GetTempPath(), "knight-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", papka);
        StoreStandIn.Reset();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        EngineHost.Reset();
        foreach ((string kluch, object znach) in prefs)
        {
            if (znach is int i) PlayerPrefs.SetInt(kluch, i);
            else if (znach is float f) PlayerPrefs.SetFloat(kluch, f);
            else PlayerPrefs.SetString(kluch, (string)znach);
        }
        PlayerPrefs.Save();
        return Pult.Zapusk();
    }

    /// <summary>Команда игрока; ошибка скрипта в журнале движка валит тест.</summary>
    public static string Komanda(string komanda)
    {
        string ekran = Pult.Vypolnit(komanda);
        Assert.DoesNotContain("log: error:", ekran);
        return ekran;
    }

    /// <summary>С первой сцены в меню и открывает книгу; отдает экран со списком глав.</summary>
    public static string Kniga(params (string, object)[] prefs)
    {
        Nachat(prefs);
        Komanda("click #0");
        Komanda("wait 1");
        return Komanda("tap KnigaOtkr");
    }

    /// <summary>Уровень главы, как его открывает книга меню (глава и номер уже сохранены).</summary>
    public static string Uroven(int glava, int nomer, params (string, object)[] prefs)
    {
        Nachat(prefs.Concat(new (string, object)[] { ("NumGlava", glava), ("NomLevel", nomer), ("MaxNumLevel", 20) }).ToArray());
        EngineHost.LoadScene("Stage" + glava + nomer);
        return Komanda("wait 0.5");
    }

    /// <summary>Жмет кнопку IMGUI по ее скину (у многих кнопок нет текста).</summary>
    public static string Nazhat(string skin)
    {
        return Komanda("click #" + EngineHost.Controls.ToList().FindIndex(c => c.Kind == "button" && c.Look == skin));
    }

    /// <summary>Держит направление столько секунд (рыцарь проходит 2 единицы в секунду) и отпускает.</summary>
    public static string Idti(int x, int y, float sekund)
    {
        return Komanda("move " + x + " " + y) + Komanda("wait " + (sekund - 0.5f).ToString(CultureInfo.InvariantCulture)) + Komanda("move 0 0");
    }

    public static GameObject Obekt(string imya) { return GameObject.Find(imya); }

    public static T Komponent<T>(string imya) where T : class { return Obekt(imya).GetComponent<T>(); }

    public static GameObject Rycar { get { return Obekt(Sceny.Rycar); } }
}
