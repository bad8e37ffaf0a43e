// The start: launches the game on the engine stand-in and reads typed commands, one a line.
//   wait <seconds> | send <Class> <Method> [arg] | tap <[Parent/]Button> | touch <x> <y> | release |
//   key <KeyCode> | type <text> | show | quit
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Launch(args.Length > 0 ? args[0] : "save", args.Length > 1 ? args[1] : System.IO.Path.Combine(AppContext.BaseDirectory, "ranks.json"), Environment.TickCount);
		Host.Step();

		string Line;
		while(!Host.QuitRequested && (Line = Console.ReadLine()) != null)
		{
			string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(Words.Length == 0)
				continue;
			try
			{
				if(!Run(Words))
					break;
			}
			catch(Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// Runs one command; false to quit.
	/// </summary>
	public static bool Run(string[] Words)
	{
		switch(Words[0])
		{
		case "wait":
			Host.Run(float.Parse(Words[1]));
			return true;
		case "send":
			Send(Words[1], Words[2], Words.Length > 3 ? Words[3] : null);
			break;
		case "tap":
			Tap(Words[1]);
			break;
		case "touch":
			Host.SetTouch(new Vector2(float.Parse(Words[1]), float.Parse(Words[2])));
			break;
		case "release":
			Host.ReleaseTouch();
			break;
		case "key":
			Host.PressKey(Enum.Parse<KeyCode>(Words[1]));
			break;
		case "type":
			UITextField TmpField = UnityEngine.Object.FindObjectOfType(typeof(UITextField)) as UITextField ?? throw new Exception("no text field on the screen");
			TmpField.Text = string.Join(" ", Words, 1, Words.Length - 1);
			break;
		case "show":
			Console.Write(Show());
			return true;
		case "quit":
			Application.Quit();
			return false;
		default:
			Console.WriteLine("unknown command: " + Words[0]);
			return true;
		}
		Host.Step();
		return true;
	}

	/// <summary>
	/// A tap on a button on the screen that the scene wired to that method of a live object of that
	/// class; the argument, where given, goes with the method. A button behind an open box takes no tap.
	/// </summary>
	public static void Send(string ClassName, string Method, string Arg)
	{
		AutoSpriteControlBase[] Controls = Host.Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<AutoSpriteControlBase>())
			.Where(c => c.scriptWithMethodToInvoke != null && c.scriptWithMethodToInvoke.GetType().Name == ClassName && c.methodToInvoke == Method).ToArray();
		if(Controls.Length == 0)
			throw new Exception("no button on the screen wired to " + ClassName + " " + Method);
		Transform Front = FrontBox();
		Press(Controls.FirstOrDefault(c => !IsCovered(c, Front)) ?? throw new Exception("a box covers the button wired to " + ClassName + " " + Method), Arg);
	}

	/// <summary>
	/// A tap on an EZ GUI control (named "Name" or "Parent/Name") that the game handles through the
	/// delegates it gave the control; a disabled control, or one behind an open box, takes no tap.
	/// </summary>
	public static void Tap(string Path)
	{
		AutoSpriteControlBase Control = Host.Objects().Where(o => o.activeInHierarchy && (o.name == Path || (o.transform.parent != null && o.transform.parent.name + "/" + o.name == Path)))
			.Select(o => o.GetComponent<AutoSpriteControlBase>()).FirstOrDefault(c => c != null) ?? throw new Exception("no control " + Path);
		if(IsCovered(Control, FrontBox()))
			throw new Exception("a box covers " + Path);
		Press(Control, null);
	}

	/// <summary>
	/// A tap on the control: its delegates, then the method it is wired to. A hidden or disabled
	/// control takes no tap.
	/// </summary>
	static void Press(AutoSpriteControlBase Control, string Arg)
	{
		if(Control.IsHidden() || IsDisabled(Control))
			return;
		POINTER_INFO Pointer = new POINTER_INFO();
		Pointer.evt = POINTER_INFO.INPUT_EVENT.TAP;
		Control.inputDelegate?.Invoke(ref Pointer);
		Control.changeDelegate?.Invoke(Control);
		if(Control.scriptWithMethodToInvoke == null)
			return;
		if(Arg == null)
			Control.scriptWithMethodToInvoke.SendMessage(Control.methodToInvoke);
		else if(int.TryParse(Arg, out int TmpInt))
			Control.scriptWithMethodToInvoke.SendMessage(Control.methodToInvoke, TmpInt);
		else
			Control.scriptWithMethodToInvoke.SendMessage(Control.methodToInvoke, Arg);
	}

	/// <summary>
	/// The box in front: of the open boxes and popups that carry a BtnBlock, the one opened last; null
	/// when none is open.
	/// </summary>
	static Transform FrontBox()
	{
		return Host.Objects().Where(o => o.activeInHierarchy && o.GetComponent<BtnBlock>() != null).OrderBy(Host.ShownAt).LastOrDefault()?.transform.parent;
	}

	/// <summary>
	/// Whether the box in front covers the control: a tap lands on its block unless the control is inside
	/// it, or the game has taken it out to the top of the scene, over the screen (the zoomed screenshot).
	/// </summary>
	static bool IsCovered(AutoSpriteControlBase Control, Transform Front)
	{
		return Front != null && Control.transform.parent != null && !Control.transform.IsChildOf(Front);
	}

	static bool IsDisabled(AutoSpriteControlBase Control)
	{
		return Control is UIButton Button && Button.controlState == UIButton.CONTROL_STATE.DISABLED;
	}

	/// <summary>
	/// What the screen would show: the open popups and boxes, then the text of every visible label and
	/// button, each wired button that no box covers with the send that taps it.
	/// </summary>
	public static string Show()
	{
		System.Text.StringBuilder Sb = new System.Text.StringBuilder();
		Transform Front = FrontBox();
		foreach(GameObject Go in Host.Objects().Where(o => o.activeInHierarchy))
		{
			foreach(MonoBehaviour Mb in Go.GetComponents<MonoBehaviour>())
			{
				string Name = Mb.GetType().Name;
				if((Name.StartsWith("Popup_") && !(Mb is Popup_CharactersInfo || Mb is Popup_VehiclesInfo)) || Name.StartsWith("MessageBox") || Name == "Cartoon")
					Sb.AppendLine("[" + Name + "]");
				else if(Mb is SpriteText Label && !Label.IsHidden() && !string.IsNullOrEmpty(Label.Text))
					Sb.AppendLine(Go.name + ": " + Label.Text);
				else if(Mb is AutoSpriteControlBase Button && !Button.IsHidden() && Button.scriptWithMethodToInvoke != null && !IsCovered(Button, Front))
					Sb.AppendLine(Go.name + " (send " + Button.scriptWithMethodToInvoke.GetType().Name + " " + Button.methodToInvoke
						+ (IsDisabled(Button) ? ", disabled" : "") + ")" + (string.IsNullOrEmpty(Button.Text) ? "" : ": " + Button.Text));
				else if(Mb is AutoSpriteControlBase Control && !Control.IsHidden() && !string.IsNullOrEmpty(Control.Text))
					Sb.AppendLine(Go.name + (Control is UIButton ? " (button): " : ": ") + Control.Text);
			}
		}
		return Sb.ToString();
	}
}
