// Stand-in for EZ GUI's SpriteText (a text label): it keeps its text, colour and hidden state, nothing is drawn.
using UnityEngine;

public class SpriteText : MonoBehaviour {
	[SerializeField] protected string text = "";
	public Color color = Color.white;
	[SerializeField] protected bool m_hidden;

	public string Text {
		get { return text; }
		set { text = value; }
	}

	public Color Color {
		get { return color; }
		set { SetColor(value); }
	}

	public void SetColor(Color c) {
		color = c;
	}

	public void Hide(bool tf) {
		m_hidden = tf;
	}

	public bool IsHidden() {
		return m_hidden;
	}
}
