// Stand-in for EZ GUI / SpriteManager 2's SpriteRoot: the sprite's colour, size, hidden state and visual state, nothing drawn.
using UnityEngine;

public class SpriteRoot : MonoBehaviour {
	public enum ANCHOR_METHOD {
		UPPER_LEFT,
		UPPER_CENTER,
		UPPER_RIGHT,
		MIDDLE_LEFT,
		MIDDLE_CENTER,
		MIDDLE_RIGHT,
		BOTTOM_LEFT,
		BOTTOM_CENTER,
		BOTTOM_RIGHT,
		TEXTURE_OFFSET
	}

	public Color color = Color.white;
	public float width;
	public float height;
	// The visual state index that SetState chose.
	public int stateIndex;
	// The texture and UV rectangle last given; nothing is drawn with them.
	public Texture2D texture;
	public Rect uvRect = new Rect(0, 0, 1, 1);
	[SerializeField] protected bool m_hidden;

	public Color Color {
		get { return color; }
		set { SetColor(value); }
	}

	public virtual void SetColor(Color c) {
		color = c;
	}

	public virtual void Hide(bool tf) {
		m_hidden = tf;
	}

	public bool IsHidden() {
		return m_hidden;
	}

	public virtual void SetState(int index) {
		stateIndex = index;
	}

	public void SetTexture(Texture2D tex) {
		texture = tex;
	}

	public void SetUVs(Rect uv) {
		uvRect = uv;
	}
}
