// Stand-in of the Unity player: the player's input and what the screen would show. The input is
// read from standard input, one command a line, and taken in order as the frames run: each line
// takes one frame, `wait N` N frames, `drag` six. When it ends, the frames run on without input.
//   wait N                  N frames with no input
//   tap PATH [HANDLER]      a touch on the active object at PATH (GameObject.Find): with HANDLER,
//                           the message its UIButtonMessage sends; without, NGUI's OnClick
//   key NAME                that KeyCode down for one frame (Escape is the Back key)
//   tilt X                  the accelerometer's x from now on
//   drag X1 Y1 X2 Y2        mouse button 0 pressed at X1,Y1, moved to X2,Y2 and lifted
//   gui TEXT                a click on the IMGUI button (or grid cell) drawn with that text
//   field N TEXT            the N-th IMGUI text field of the frame's GUI pass returns TEXT
// The screen's switches, notices and tips that the game raises are printed as [screen], [notice]
// and [tip] lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static partial class Player
{
    private static readonly Queue<string> s_lines = new Queue<string>();
    private static readonly Queue<Action> s_steps = new Queue<Action>();

    /// <summary>Piped or redirected input is read whole at the start; a terminal gives none.</summary>
    private static void ReadInput()
    {
        if (Console.IsInputRedirected)
        {
            foreach (string line in Console.In.ReadToEnd().Split('\n'))
            {
                s_lines.Enqueue(line.Trim());
            }
        }
    }

    /// <summary>A line for each screen switch, notice and tip that the game raises.</summary>
    private static void ShowScreen()
    {
        NotifyManager.AddEventHandler(NotifyEventTypes.UIChangeState.ToString(), e =>
        {
            UIChangeStateArgs change = (UIChangeStateArgs)e;
            Console.WriteLine("[screen] " + change.UIState + " "
                + (change.UIState == UIStatus.GameOver ? (object)change.UIGameOverSubStatu : change.SubUIState));
        });
        NotifyManager.AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), e => Console.WriteLine(("[notice] " + ((MessageAgrs)e).NoticeState
            + " " + ((e as UINoticePopOutArgs)?.NoticeText ?? (e as RMBPayPopOutArgs)?.NoticeText ?? (e as ToastArgs)?.ContentText)).TrimEnd()));
        NotifyManager.AddEventHandler(NotifyEventTypes.UITipsPopEvent.ToString(), e => Console.WriteLine("[tip] " + ((UITipsPopArgs)e).Text));
    }

    /// <summary>Before each frame: the next step of the input, reading lines until one gives steps.</summary>
    private static void TakeInput()
    {
        while (s_steps.Count == 0 && s_lines.Count > 0)
        {
            Parse(s_lines.Dequeue());
        }
        if (s_steps.Count > 0)
        {
            s_steps.Dequeue()();
        }
    }

    private static void Parse(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "":
                break;
            case "wait":
                for (int i = int.Parse(rest); i > 0; i--)
                {
                    s_steps.Enqueue(() => { });
                }
                break;
            case "tap":
                s_steps.Enqueue(() => Tap(words[1], words.Length > 2 ? words[2] : null));
                break;
            case "key":
                s_steps.Enqueue(() => EngineHost.KeysDownThisFrame.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest)));
                break;
            case "tilt":
                s_steps.Enqueue(() => EngineHost.Acceleration.x = float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "drag":
                float[] p = Array.ConvertAll(rest.Split(' '), w => float.Parse(w, CultureInfo.InvariantCulture));
                Drag(new Vector3(p[0], p[1], 0), new Vector3(p[2], p[3], 0));
                break;
            case "gui":
                s_steps.Enqueue(() => EngineHost.GuiClicksThisFrame.Add(rest));
                break;
            case "field":
                s_steps.Enqueue(() => EngineHost.GuiFieldsThisFrame[int.Parse(words[1])] = rest.Substring(words[1].Length).Trim());
                break;
            default:
                Console.WriteLine("[input] unknown command: " + line);
                break;
        }
    }

    /// <summary>A touch: the button's message to its view, or NGUI's click on the object itself.</summary>
    private static void Tap(string path, string handler)
    {
        GameObject go = GameObject.Find(path);
        if (go == null)
        {
            Console.WriteLine("[tap] no active object " + path);
        }
        else if (handler != null)
        {
            go.SendMessage(handler, go);
        }
        else
        {
            go.SendMessage("OnClick");
        }
    }

    /// <summary>The press, four moves and the release, a frame each.</summary>
    private static void Drag(Vector3 from, Vector3 to)
    {
        s_steps.Enqueue(() =>
        {
            EngineHost.MousePosition = from;
            EngineHost.MouseButtonsDownThisFrame.Add(0);
            EngineHost.MouseButtonsHeld.Add(0);
        });
        for (int i = 1; i <= 4; i++)
        {
            float t = i / 4f;
            s_steps.Enqueue(() => EngineHost.MousePosition = from + (to - from) * t);
        }
        s_steps.Enqueue(() =>
        {
            EngineHost.MouseButtonsHeld.Remove(0);
            EngineHost.MouseButtonsUpThisFrame.Add(0);
        });
    }
}
