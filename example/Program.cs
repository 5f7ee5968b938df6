// The start: plays the engine's part. It loads the first scene and reads a player's commands
// from standard input, running one frame after each (see the README).
using System;
using System.Globalization;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        if (!Host.quit) Application.Quit();
    }

    /// <summary>Carries out one command, then runs a frame.</summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim(), last = words[words.Length - 1];
        // The name before a last argument, or the whole rest of the line.
        string head = words.Length > 2 ? rest.Substring(0, rest.Length - last.Length).Trim() : rest;
        switch (words[0])
        {
            case "click":
                Button button = Part<Button>(rest);
                EventSystem.current.SetSelectedGameObject(button.gameObject);
                button.onClick.Invoke();
                break;
            case "slide":
                Part<Slider>(head).value = float.Parse(last, CultureInfo.InvariantCulture);
                break;
            case "key":
                Host.Key(Enum.Parse<KeyCode>(rest));
                break;
            case "press":
                Part<IPointerDownHandler>(rest).OnPointerDown(new PointerEventData());
                break;
            case "release":
                Part<IPointerUpHandler>(rest).OnPointerUp(new PointerEventData());
                break;
            case "enter":
                Host.Enter(Named(words[1]), Named(last));
                break;
            case "exit":
                Host.Exit(Named(words[1]), Named(last));
                break;
            case "send":
                Named(head).SendMessage(last);
                break;
            case "hit":
                int damage = words.Length > 2 ? int.Parse(last) : UnityEngine.Object.FindObjectOfType<vMeleeWeapon>().damage.damageValue;
                Part<vCharacter>(head).TakeDamage(new vDamage { damageValue = damage });
                break;
            case "wait":
                Host.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                Host.Show(rest == "" ? null : Named(rest));
                break;
            case "quit":
                Application.Quit();
                return;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        Host.Frame();
    }

    static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) throw new ArgumentException("no active object " + name);
        return found;
    }

    static T Part<T>(string name)
    {
        T part = Named(name).GetComponent<T>();
        if (part == null) throw new ArgumentException(name + " has no " + typeof(T).Name);
        return part;
    }
}
