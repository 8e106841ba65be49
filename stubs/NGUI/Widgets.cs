// Stand-in for the game's UI library, which no registry serves: the components U3DControl reads by
// class name, with the members it reads.
using UnityEngine;

/// <summary>
/// Base of everything the UI draws.
/// </summary>
public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

/// <summary>
/// Takes input while the script and its collider are enabled.
/// </summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled
    {
        get
        {
            Collider collider = (Collider)GetComponent(typeof(Collider));
            return enabled && collider != null && collider.enabled;
        }
    }
}

public class UIToggle : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
}
