using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Старт игры: команды игрока по строке со стандартного ввода, после каждой - картина экрана.
/// Конец ввода или quit - выход; сохранения записываются при выходе, как в Unity.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.Write(Pult.Zapusk());
        string stroka;
        while ((stroka = Console.ReadLine()) != null && stroka.Trim() != "quit")
        {
            Console.WriteLine("> " + stroka);
            Console.Write(Pult.Vypolnit(stroka));
        }
        PlayerPrefs.Save();
    }
}
