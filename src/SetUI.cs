/*
 * Places a UI object once on Awake, then removes this component. It uses either Tf_Pos's position
 * or an anchor measured from the screen centre, in pixels. For example, Anchor (1, 0) on an
 * 800×600 screen gives x 400 and y −300. ZPosition always sets z. The scale is then multiplied by
 * AManager.instance.ScreenRate.
 */
using UnityEngine;

public class SetUI : MonoBehaviour
{
    public int ZPosition = 0;

    public Transform Tf_Pos;

    public bool SetPosition = true;
    public Vector2 Anchor = new Vector2(0.5f, 0.5f);

    void Awake()
    {
        if (SetPosition == true)
            SetPos();
        SetSize();

        // Removing only this component makes the layout run once and leaves the game object in
        // place.
        Destroy(this); 
    }

    private void SetPos()
    {
        Vector3 pos;

        if (Tf_Pos != null)
        {
            pos = Tf_Pos.position;
            
        }
        else
        {
            pos.x = (Anchor.x - 0.5f) * Screen.width;
            pos.y = (Anchor.y - 0.5f) * Screen.height;
        }
        pos.z = ZPosition;
        transform.position = pos;
    }

    private void SetSize()
    {
        transform.localScale *= AManager.instance.ScreenRate;
    }
}
