// Stand-in for EZ GUI's controls (AutoSpriteControlBase, UIButton, UIProgressBar, UIStateToggleBtn, UIRadioBtn, UITextField): they keep their text, state and delegates, nothing is drawn.
using System;
using UnityEngine;

public class AutoSpriteControlBase : AutoSpriteBase, IUIObject {
	[SerializeField] protected string text = "";
	// The delegates the game gave; the input and value changes that would call them come from the host.
	[NonSerialized] public EZInputDelegate inputDelegate;
	[NonSerialized] public EZValueChangedDelegate changeDelegate;
	// The script and its method that a tap invokes, as the scene wires them.
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	public virtual string Text {
		get { return text; }
		set { text = value; }
	}

	public void AddInputDelegate(EZInputDelegate del) {
		inputDelegate += del;
	}

	public void AddValueChangedDelegate(EZValueChangedDelegate del) {
		changeDelegate += del;
	}
}

public class UIButton : AutoSpriteControlBase {
	public enum CONTROL_STATE {
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	[SerializeField] protected CONTROL_STATE m_ctrlState;

	public CONTROL_STATE controlState {
		get { return m_ctrlState; }
	}

	public void SetControlState(CONTROL_STATE s) {
		m_ctrlState = s;
		SetState((int)s);
	}
}

public class UIProgressBar : AutoSpriteControlBase {
	[SerializeField] protected float m_value;

	// The filled part, 0 to 1.
	public float Value {
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}

public class UIStateToggleBtn : AutoSpriteControlBase {
	[SerializeField] protected int curStateIndex;

	public int StateNum {
		get { return curStateIndex; }
	}

	public void SetToggleState(int s) {
		curStateIndex = s;
		SetState(s);
	}
}

public class UIRadioBtn : AutoSpriteControlBase, IRadioButton {
	[SerializeField] protected bool btnValue;

	public bool Value {
		get { return btnValue; }
		set { btnValue = value; }
	}
}

// A text box: the player's typing ends up in Text.
public class UITextField : AutoSpriteControlBase, IKeyFocusable {
	public string Content {
		get { return Text; }
	}
}
