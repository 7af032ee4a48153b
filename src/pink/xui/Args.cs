/*
 * Defines four EventArgs payloads: a pen, an eraser, a bare checked flag, and a command string
 * paired with a boolean state. All values are public fields, so any code holding the args can read
 * or change them.
 */
using System;

namespace pink.xui
{
    public class PenEventArgs : System.EventArgs
    {
        public pink.ink.InkPen Pen;
        public bool Checked;

        public PenEventArgs(pink.ink.InkPen pen)
        {
            Pen = pen;
            // A new pen payload always starts unchecked.
            Checked = false;
        }
    }

    public class EraserEventArgs : System.EventArgs
    {
        public pink.ink.Eraser Eraser;
        public bool Checked;

        public EraserEventArgs(pink.ink.Eraser eraser)
        {
            Eraser = eraser;
            Checked = false;
        }
    }

    public class StateEventArgs : System.EventArgs
    {
        public bool Checked;

        public StateEventArgs(bool check)
        {
            // Unlike the pen and eraser payloads, the caller supplies the initial value.
            Checked = check;
        }
    }

    public class AssistantEventArgs : System.EventArgs
    {
        public string Command;
        public bool State;

        public AssistantEventArgs(string command, bool state)
        {
            Command = command;
            State = state;
        }
    }
}
